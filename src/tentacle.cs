using UnityEngine;

/// <summary>
/// Records gaze triggers but takes no action on them.
/// </summary>
public class tentacle : MonoBehaviour {
	
	bool timeIsUp;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if(timeIsUp){
		}
	}
	
	void isTriggered(bool triggered){
		timeIsUp = triggered;
	}
}
