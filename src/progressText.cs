using UnityEngine;

/// <summary>
/// Counts up while the player is looking; at 100 it fires the "animate" trigger once and stops.
/// </summary>
public class progressText : MonoBehaviour {
	
	private Animator anim;
	public GameObject fruitToCollect;
	
	int timer;
	/// <summary>
	/// The count goes up per frame, so 2 per frame reaches 100 after 50 frames, whatever the frame
	/// rate.
	/// </summary>
	int timerIncrement = 2;		
	public bool isLooking ;

	void Awake ()
	{
		anim = GetComponent<Animator>();
	}

	// Use this for initialization
	void Start () {
		timer = 0;
		updateTimer();
	}
	
	// Update is called once per frame
	void Update () {
		if(isLooking == true){
			LongLook ();	
		}else{
			timer = 0;
			updateTimer();
		}
	}
	
	// this is called from gaze button timer class
	// focused on object will start the timer
	public void startLooking(GameObject fruit){
		isLooking =  true;
		fruitToCollect = fruit;
	} 
	
	//gazed button scripts will call this function to reset and stop the timer
	// this acts like a reset button when watcher is done 
	public void stopLooking(){
		isLooking = false;
		fruitToCollect =  null;
	}
	
	public void LongLook(){
		
		if(timer < 100){
			timerCount();
		}
		
		if(timer >= 100){
			anim.SetTrigger("animate");
			// Clearing isLooking makes the next Update reset timer to 0, so holding the gaze
			// doesn't fire again.
			isLooking =  false;
			
		}
	}


	private void timerCount(){
		timer = timer + timerIncrement;
		updateTimer();
	}
	
	private void updateTimer(){
		this.gameObject.GetComponent<TextMesh>().text = timer.ToString() + "%";
	}
}
