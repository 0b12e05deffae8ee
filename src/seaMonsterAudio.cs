/*
 * When triggered, plays one of two sea-monster clips, picking the happy one if the credits counter
 * reports that all credits are collected.
 */
using UnityEngine;

public class seaMonsterAudio : MonoBehaviour {	

	bool timeIsUp;
	public creditsCount gotCredits;
	AudioSource seaMonsterAS;
	public AudioClip seaMonsterHappyAudioClip;
	public AudioClip seaMonsterAudioClip;


	// Use this for initialization
	void Start () {

		seaMonsterAS = this.gameObject.GetComponent<AudioSource>();
	}


	// Update is called once per frame
	void Update () {
		
		if(timeIsUp){
			if (gotCredits.hasAllCredits) {
				seaMonsterAS.PlayOneShot (seaMonsterHappyAudioClip);
			} else {
				seaMonsterAS.PlayOneShot (seaMonsterAudioClip);
			}
			// Clearing the flag makes each trigger play one clip.
			timeIsUp = false;
			
		}
		
	}
	
	public void isTriggered(bool triggered){
		timeIsUp = triggered;
	}
}
