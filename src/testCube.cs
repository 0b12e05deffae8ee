/*
 * Once isTriggered has passed true, swaps this object's material to focusMaterial and disables its
 * BoxCollider on every frame.
 */
using UnityEngine;

public class testCube : MonoBehaviour {

    public Material focusMaterial;
    private bool timeIsUp;

    void Start () {
		
	}
	

	// Update is called once per frame
	void Update () {
	    // A later false leaves the swapped material and disabled collider as they are.
	    if (timeIsUp) {
            gameObject.GetComponent<Renderer>().material = focusMaterial;
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
	}
    void isTriggered(bool triggered)
    {
        timeIsUp = triggered;
    }
}
