using UnityEngine;

/// <summary>
/// On gaze, swaps to focusMaterial and turns off its collider.
/// </summary>
public class testSphere : MonoBehaviour {

	public Material focusMaterial;

	bool timeIsUp;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// timeIsUp is never cleared, so both assignments repeat every frame.
		if(timeIsUp){
			this.gameObject.GetComponent<Renderer>().material = focusMaterial;
			this.gameObject.GetComponent<SphereCollider>().enabled = false;
		}
	}

	void isTriggered(bool triggered){
		timeIsUp = triggered;
	}
}
