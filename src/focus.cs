using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gaze dwell timer: it fills the radial image over focusTimeAmt seconds, then sends "isTriggered"
/// to the object being looked at.
/// </summary>
public class focus : MonoBehaviour {

	//starts timer 
	bool timerStarted = false;
	Image timerImage;
	GameObject inFocus;
	float currentTime = 0.0f;

	// sets focus amt -- time it takes before activation 
	public float focusTimeAmt =  2.0f;

	// Use this for initialization
	void Start () {

		// gets my clone image 
		timerImage =  this.gameObject.GetComponent<Image>();
		// set timer to empty
		timerImage.fillAmount = 0;


	}
	
	// Update is called once per frame
	void Update () {

		//checks to see if the image is full - if not do logic
		if(timerImage.fillAmount < 1) {
			//checks to see if the timer is on - if it is start logic 
			if(timerStarted){
				 // charges fill of timer appears to expand by dividing when the timer started 
				 timerImage.fillAmount = (currentTime + Time.deltaTime ) / focusTimeAmt;  
				 // With focusTimeAmt 2 at 60 fps, each frame adds about 0.0083 of fill, so the
				 // image is full after about 2 s.
				 currentTime += Time.deltaTime;
			// the timer is off - 	
			}else{
				// make sure timers off
				timerImage.fillAmount = 0;
				//current time is back to zero - nothing is happening
				currentTime = 0;
			}
		}else  if(timerImage.fillAmount == 1){
			// reset timer to empty
			timerImage.fillAmount = 0;
			// set current time back to zero
			currentTime = 0;
			// if there are items in focus 
			if(inFocus != null){
				// SendMessage goes to every component with isTriggered; the receivers are private
				// or public methods on targets.
				inFocus.SendMessage("isTriggered", true);
			}
			// timer is started no longer, ready for new item
			timerStarted = false;

		}

	}

	// this is called from gaze button timer class
	// focused on object will start the timer
	public void startTimer(GameObject focusedOn){

		// start timer
		timerStarted = true;
		//grabs focued on current gameobject
		inFocus = focusedOn;
	}

	//gazed button scripts will call this function to reset and stop the timer
	// this acts like a reset button when watcher is done 
	public void stopTimer(){

		// Clearing inFocus means a fill that finishes after looking away triggers nothing.
		timerStarted =  false;
		inFocus = null;
 
	}

}
