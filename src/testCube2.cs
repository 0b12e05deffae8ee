using UnityEngine;

/// <summary>
/// Swaps material and disables its collider once timeIsUp is set.
/// </summary>
public class testCube2 : MonoBehaviour {

	public Material focusMaterial;

	bool timeIsUp;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if(timeIsUp){
			this.gameObject.GetComponent<Renderer>().material = focusMaterial;
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}

	void isTriggered(bool triggered){
		timeIsUp = triggered;
	}

}
