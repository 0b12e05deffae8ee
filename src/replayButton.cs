using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Forwards a gaze trigger to the parent resultsController's Replay handler.
/// </summary>
public class replayButton : MonoBehaviour {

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
			this.gameObject.GetComponentInParent<resultsController>().ReplayActivated();
		}
	}
}
