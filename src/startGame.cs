/*
 * Starts the intro once triggered. It cures the intro squeed via SendMessage and detaches
 * introSqueedGrp from its parent while keeping its world position. It plays the jump and swim
 * animations with splash and ripple effects, enables the book's collider, disables its own and
 * stops its audio. Two seconds later it starts the boat rotating and makes it collidable.
 */
using UnityEngine;
using System.Collections;

public class startGame : MonoBehaviour {
	
	public GameObject _boatPivot;
	public GameObject _boat;

	public GameObject _squeed_boat;
	public GameObject _squeed;
	public GameObject _book;

	
	public ParticleSystem _splashParticles;
	public ParticleSystem _rippleParticles;
	public AudioClip _splashAudio;
	
	bool timeIsUp;
	
	IEnumerator boatStart() {
		yield return new WaitForSeconds(2.0f);
		_boatPivot.GetComponent<Rotate>().enabled = true;
		_boat.GetComponent<BoxCollider>().enabled = true;
	}
	
	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	void Update () {

		if(timeIsUp){
			_squeed.GetComponent<squeed>().SendMessage("isTriggered", true);

			GameObject introSqueedGrp = GameObject.Find ("introSqueedGrp");
			introSqueedGrp.transform.SetParent(null,true);

			_squeed_boat.GetComponent<Animator>().Play("squeedJump");
			_squeed.GetComponent<Animator>().Play("swim02");
			
			_splashParticles.Play();
			_rippleParticles.Play();
			_book.GetComponent<BoxCollider>().enabled = true;
			// Disabling its own collider keeps this object from being gazed at and triggered
			// again.
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine(boatStart());
			this.gameObject.GetComponent<AudioSource>().Stop();
			timeIsUp = false;
		}
		
	}
	
	void isTriggered(bool triggered){
		timeIsUp = triggered;
	}
}
