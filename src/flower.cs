using UnityEngine;

/// <summary>
/// Collects the flower once; the collider is disabled right away so gaze can't retrigger it.
/// </summary>
public class flower : MonoBehaviour {
	
	bool timeIsUp;

	public flowerCount counter;
	int flowerValue = 1;		// how many points a flower is worth
	public AudioClip collectSFX;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// The flag is set by a focus SendMessage and handled here on the next frame, then cleared.
		if(timeIsUp){
			// flower opens
			this.gameObject.GetComponent<Animator> ().Play ("open");

			// no longer collidable
			this.gameObject.GetComponent<BoxCollider>().enabled = false;

			// particle burst
			this.gameObject.GetComponentInChildren<ParticleSystem>().Play ();

			// update progress
			this.counter.tallyScore(this.flowerValue);

			// play sounds
			this.gameObject.GetComponent<AudioSource>().PlayOneShot (collectSFX);

			
			// reset 
			timeIsUp = false;
		}

	}
	
	void isTriggered(bool triggered){
		timeIsUp = triggered;
	}
}
