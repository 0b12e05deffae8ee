using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Forwards a gaze trigger to the parent resultsController's OK handler.
/// </summary>
public class okayButton : MonoBehaviour {

	private PointerEventData    pointerData;
	public bool m_triggered;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	private void isTriggered(bool triggered)
	{
		// m_triggered is never set here, so every trigger calls through.
		if(!m_triggered){
			this.gameObject.GetComponentInParent<resultsController>().OkayActivated();
		}
	}
}
