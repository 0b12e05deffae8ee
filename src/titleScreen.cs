using System.Collections;
using UnityEngine;

public class titleScreen : MonoBehaviour {

	[Tooltip("The object with the cardboard scripts attached")]
	public GameObject player;               //The object with the cardboard scripts attached
	[Tooltip("The object that has mouselook or similar attached")]
	public GameObject instructions;         //The object that has mouselook or similar attached
	[Tooltip("The black background plane")]
	public GameObject blackBG;              //The black background plane
	[Tooltip("The title screen plane")]
	public GameObject title;                //The title screen plane
	public TextMesh versionText;            //The text to display the demo version

	private AsyncOperation asyncLevelLoad;  //Used to load the next level in the background

	private enum TitleScreenState {
		State_Start = 0,
		State_TitleCard,
		State_Instructions,
		State_BlackOut
	};

	[Tooltip("Time in seconds for the fadein/fadeout transitions")]
	public float fadeDuration = 0.7f;

	public float titleDelay = 4f;
	public float instructionsDelay = 4f;
	
	private Texture2D progressBarFull;
	private Vector2 progressBarPos = new Vector2(20, 560);
	private Vector2 progressBarSize = new Vector2(780, 10);

	private TitleScreenState screenState;
	private float screenStateTime;

	void Start () {
		//Set master volume to zero to avoid hearing Unity barf during setup
		AudioListener.volume = 0.0f;
        //Load the name of the current game version and display on the title screen
        TextAsset versionInfo = Resources.Load(VersionUpdaterConstants.VERSION_INFO_FILE_NAME) as TextAsset;
        // Splits the version file into lines and shows the value after the delimiter on the first
        // line holding the bundle version tag. If the delimiter is missing, IndexOf gives -1, so
        // the whole line is shown.
        string[] versionTagLines = versionInfo.text.Split(VersionUpdaterConstants.LINE_DELIMETER);
        foreach (string versionTagLine in versionTagLines) {
            if (versionTagLine.Contains(VersionUpdaterConstants.BUNDLE_VERSION_TAG)) {
                versionText.text = "Version " + versionTagLine.Substring(versionTagLine.IndexOf(VersionUpdaterConstants.VALUE_DELIMETER) + 1);
                break;
            }
        }
        
		//Set screen alpha transparency to zero to start with black and fade in
		setScreenAlpha (title, 0);
		// All three planes start transparent so the first frames show only the black background
		// before the fade-in.
		setScreenAlpha (instructions, 0);
		setScreenAlpha (gameObject, 0);
	}

	IEnumerator loadLevel() {
		// Activation is held back so the level loads behind the instructions card and only
		// switches in during BlackOut.
		asyncLevelLoad = Application.LoadLevelAsync (1);
		asyncLevelLoad.allowSceneActivation = false;
		yield return asyncLevelLoad;
    }

	private void setScreenAlpha(GameObject screenObject, float alpha) {
		Color color = new Color (1, 1, 1, alpha);
		screenObject.GetComponent<Renderer>().material.color = color;
	}
		
	/*
	 * updateScreenFade returns true when enough time has expired on the current screen
	 * to modify the state
	 */
	private bool updateScreenFade(float screenDelay, GameObject screenObject) {
		float actualScreenDelay = fadeDuration + screenDelay;
		float screenEndTime = actualScreenDelay + fadeDuration;

        float t = 1.0f;
        float a = 1.0f;
		if ((screenStateTime >= fadeDuration) && (screenStateTime <= actualScreenDelay)) {
			//stay in current state during output delay time
        } else {
            if( screenStateTime < fadeDuration ) {
                t = screenStateTime / fadeDuration;
            } else {
                float actualScreenStateTime = Mathf.Min(screenStateTime - actualScreenDelay, screenEndTime);
                t = 1.0f - actualScreenStateTime / fadeDuration;
            }
            // The sine curve eases the alpha. Halfway through the fade-in t is 0.5, so the alpha
            // is sin(pi/4), about 0.71.
            a = Mathf.Sin( t * Mathf.PI * 0.5f );
        }
		//update alpha
		setScreenAlpha (screenObject, a);
		//update state if enough time has passed
		return (screenStateTime >= screenEndTime);
	}

	// Update is called once per frame
	void Update () {
        //Don't advance screenStates if the options menu is up
        Canvas[] canvases = FindObjectsOfType(typeof(Canvas)) as Canvas[];
	    // Returning before the time is advanced freezes both the fades and the state timer while
	    // the options menu is shown.
	    foreach( Canvas canvas in canvases ) {
			if (canvas.name == "optionsCanvas" && canvas.isActiveAndEnabled) {
	            return;
	        }	            
	    }

		switch (screenState) {
		
		//Set the state machine to begin displaying the startup title screen card
		case TitleScreenState.State_Start:
			// Start lasts exactly one frame and only resets the timer before the title card.
			screenState = TitleScreenState.State_TitleCard;
			screenStateTime = 0;
			break;

        //Fade in to the startup title screen card, display for a while, then
        //fade out and transition to the next state automatically
		case TitleScreenState.State_TitleCard:
			if (updateScreenFade (titleDelay, title)) {

                //Turn off the title card's UI support
                Canvas[] titleCanvases = FindObjectsOfType(typeof(Canvas)) as Canvas[];
                foreach( Canvas canvas in titleCanvases ) {
                    if (canvas.name == "uiCanvas") {
                        canvas.gameObject.SetActive(false);
                    }
                }

                screenState = TitleScreenState.State_Instructions;
				screenStateTime = 0;
			}
			// The version text copies the title plane's colour every frame, so it fades together
			// with the title.
			Color versionColor = title.GetComponent<Renderer> ().material.color;
			versionText.GetComponent<Renderer> ().material.color = versionColor;
			break;

        //Fade in the instructions card and after a time delay, fade out to transition
        //to the next state (BlackOut) automatically.
		case TitleScreenState.State_Instructions:
			// Loading begins only once the instructions card is fully faded in. The null check
			// keeps the coroutine from being started again on later frames.
			if( (screenStateTime>fadeDuration) && (asyncLevelLoad==null)) {
				StartCoroutine ("loadLevel");
			}
			if (updateScreenFade (instructionsDelay, instructions)) {
                screenState = TitleScreenState.State_BlackOut;
				screenStateTime = 0;
			}
            break;

        //Finish background thread loading of the next level and then transition to the next level
		case TitleScreenState.State_BlackOut:
			if(asyncLevelLoad!=null) {
				// This is set on every BlackOut frame. The scene switches once the background load
				// completes.
				asyncLevelLoad.allowSceneActivation = true;
			}
			break;
		}
		// The timer is advanced after the switch, so each new state sees zero on its first frame.
		screenStateTime += Time.deltaTime;
	}
}
