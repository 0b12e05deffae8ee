/*
 * Opens the results panel once when gazed at, and turns off its own collider and event trigger. It
 * cannot fire again until resultsController.OkayActivated clears m_triggered.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class portal : MonoBehaviour {

	private PointerEventData    pointerData;
	public GameObject resultsUI;
	public bool m_triggered;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void isTriggered(bool triggered)
	{
		if(!m_triggered){
			m_triggered = triggered;
			resultsUI.SetActive(true);
			this.gameObject.GetComponent<SphereCollider>().enabled = false;
			this.gameObject.GetComponent<EventTrigger>().enabled = false;

			if(null != analyticsController.instance){
				analyticsController.instance.logResults();
			}
		}
	}
}
