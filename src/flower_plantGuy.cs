using UnityEngine;

/// <summary>
/// Like flower, but it also raises plantGuy and plays its sound.
/// </summary>
public class flower_plantGuy : MonoBehaviour {
	
	bool timeIsUp;

	public flowerCount counter;
	int flowerValue = 1;		// how many points a flower is worth
	public GameObject plantGuy;
	public AudioClip collectSFX;
	public AudioClip plantGuySound;
	 
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(timeIsUp){
			// flower opens
			this.gameObject.GetComponent<Animator>().Play("open");

			// no longer collidable
			this.gameObject.GetComponent<BoxCollider>().enabled = false;

			// particle burst
			this.gameObject.GetComponentInChildren<ParticleSystem>().Play ();

			plantGuy.GetComponent<Animator>().Play("up");

			// update progress
			this.counter.tallyScore(this.flowerValue);

			// play sounds
			this.gameObject.GetComponent<AudioSource>().PlayOneShot (collectSFX);
			// PlayOneShot mixes both clips on the same source rather than replacing one with the
			// other.
			this.gameObject.GetComponent<AudioSource>().PlayOneShot (plantGuySound);
			
			// reset 
			timeIsUp = false;


		}
		
	}
	
	void isTriggered(bool triggered){
		timeIsUp = triggered;
	}
}
