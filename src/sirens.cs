/*
 * On a trigger, sends the three sirens into their out animations and plays the song, unless the
 * first siren is already in out2, sing2 or in2.
 */
using UnityEngine;

public class sirens : MonoBehaviour {

	bool timeIsUp;
	public GameObject siren1;
	public GameObject siren2;
	public GameObject siren3;
	public AudioClip sirenSong;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		Animator _siren1 = siren1.GetComponent<Animator>();

		if(timeIsUp){

			if(_siren1.GetCurrentAnimatorStateInfo(0).IsName("out2") || _siren1.GetCurrentAnimatorStateInfo(0).IsName("sing2") || _siren1.GetCurrentAnimatorStateInfo(0).IsName("in2")){
				timeIsUp = false;
			}else{

				_siren1.Play("out2");

				siren2.GetComponent<Animator>().Play("out3");

				siren3.GetComponent<Animator>().Play("out1");

				// The flag is not cleared here; it is cleared on a later frame, once the state
				// check finds one of those states.
				this.gameObject.GetComponent<AudioSource>().PlayOneShot(sirenSong);
			}
		}

	}
	
	public void isTriggered(bool triggered){
		timeIsUp = triggered;
	}
}
