/*
 * Keeps this object on whichever pointer is showing, copying position and scale from the cursor
 * while it is active in the hierarchy and from the reticle otherwise.
 */
using UnityEngine;

public class timerLocation : MonoBehaviour {
	public GameObject _cursor;
	public GameObject _reticle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 	if(_cursor.activeInHierarchy)
		{
			this.gameObject.transform.position = _cursor.transform.position;
			this.gameObject.transform.localScale = _cursor.transform.localScale;
		}
		else
		{
			this.gameObject.transform.position = _reticle.transform.position;
			this.gameObject.transform.localScale = _reticle.transform.localScale;
		}
	}
}
