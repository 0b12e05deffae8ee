/*
 * When focus.cs sends isTriggered, plays the named fish animation with a splash burst and sound,
 * unless that animation is already running.
 */
using UnityEngine;

public class fish : MonoBehaviour {

	public GameObject fishBase;
	public string _animState;
	public ParticleSystem _splashParticles;
	public AudioClip _splashAudio;
	
	bool timeIsUp;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		Animator _fishAnim = fishBase.GetComponent<Animator>();

		if(timeIsUp){

			// If the fish is already in that state, the trigger is dropped so that a repeated gaze
			// does not restart the animation.
			if(_fishAnim.GetCurrentAnimatorStateInfo(0).IsName(_animState)){
				timeIsUp = false;
			}else{

				_fishAnim.Play (_animState);
				_splashParticles.Play();

				this.gameObject.GetComponent<AudioSource>().PlayOneShot(_splashAudio);

				timeIsUp = false;
			}
		}

	}
	public void isTriggered(bool triggered){
		timeIsUp = triggered;
	}

}
