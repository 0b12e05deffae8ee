/*
 * Runs the intro in timed stages. With sound muted and input hidden, a black plane fades out. Then
 * the fog thins, the player moves from playerStartYPos to playerEndYPos, this object's material
 * fades and volume ramps up. After that, VR mode, the event system, the reticle and the tutorial
 * dialog are switched on, and this object destroys itself. Coroutines set the flags that gate each
 * Update stage, and each stage's finishing branch starts the next coroutine.
 */
using UnityEngine;
using System.Collections;

public class splashScreen : MonoBehaviour {
	
	[Tooltip("The object with the cardboard scripts attached")]
	public GameObject player;
	[Tooltip("The game Event System")]
    public GameObject EventSys;
	public GameObject reticle;

    [Tooltip("The black background plane")]
	public GameObject blackBG;
	
	public float playerStartYPos;
	public float playerEndYPos;

	public float fogStartDensity = 1.0f;
	public float fogFinalDensity = 0.001f;

	
	[Tooltip("Time in seconds for the fog to disappate")]
	public float startDuration = 5.0f;

    public GameObject tutorialDialog;

	[Tooltip("Time in seconds for the fadein/fadeout transitions")]
	public float fadeDuration = 1.0f;
	
	/// <summary>
	/// Delays before each stage: 1 s before the black fade, 3 s before the fog stage and 3 s before
	/// play is enabled.
	/// </summary>
	float blackBGDelaySeconds = 1.0f;
	float splashDelaySeconds = 3.0f;
	float startDelaySeconds = 3.0f;
	
	bool splashTimerStart;
	bool blackBGTimerStart;
	
	float currentTime;
	float blackBGTime;
	
	float playerYPos;

	// Use this for initialization
	void Start () {

        AudioListener.volume = 0;  

		// only auto-switch into VR mode on mobile after the intro
		if (!GameSettings.playedIntroSequence)
		{
		    // startDelay turns VR mode on once the intro is over.
		    player.GetComponent<Cardboard>().VRModeEnabled = false;
		}
		else
		{
		    // On a repeat run, after a finished black fade has set
		    // GameSettings.playedIntroSequence, VR mode is entered at once.
		    player.GetComponent<Cardboard>().VRModeEnabled = true;
		}

        EventSys.SetActive(false);
		reticle.SetActive(false);
		
		RenderSettings.fogDensity = fogStartDensity;

		splashTimerStart = false;
        currentTime = 0.0f;
		
        player.transform.localPosition = new Vector3(player.transform.localPosition.x, playerStartYPos, player.transform.localPosition.z);
		
		if(null != tutorialDialog){
			tutorialDialog.SetActive(false);
		}
		
		StartCoroutine(blackBGDelay());
	}
	
	// Update is called once per frame
	void Update () {
		
		if(blackBGTimerStart && (blackBGTime < fadeDuration)){
			float t = blackBGTime / fadeDuration;
			// Sine easing turns a t of 0.5 into about 0.71, so the fade moves quickly at first and
			// slows toward the end.
			t = Mathf.Sin(t * Mathf.PI * 0.5f);
			blackBG.GetComponent<Renderer>().material.color = new Color(1, 1, 1, Mathf.Lerp(1, 0, t));
			
			blackBGTime += Time.deltaTime;
		}
		else if (blackBGTime > fadeDuration)
		{
			// Clamping to fadeDuration makes both branches false on later frames, so splashDelay
			// is started only once.
			blackBGTime = fadeDuration;
			StartCoroutine(splashDelay());
            GameSettings.playedIntroSequence = true;
		}
		
		if(splashTimerStart && (currentTime < startDuration)){
			
			float t = currentTime / startDuration;
			t = Mathf.Sin(t * Mathf.PI * 0.5f);
			
			RenderSettings.fogDensity = Mathf.Lerp(fogStartDensity, fogFinalDensity, t);
			playerYPos = Mathf.Lerp(playerStartYPos, playerEndYPos, t);

            player.transform.localPosition = new Vector3(player.transform.localPosition.x, playerYPos, player.transform.localPosition.z);
			GetComponent<Renderer>().material.color = new Color(1, 1, 1, Mathf.Lerp(1, 0, t));

            AudioListener.volume = Mathf.Lerp(0, 1, t);
				
			currentTime += Time.deltaTime;
		}
		else if (currentTime > startDuration)
		{
			// The same clamp keeps startDelay from being started again on later frames.
			currentTime = startDuration;
			StartCoroutine(startDelay());
			Destroy(blackBG);
		}
	}
	
	IEnumerator blackBGDelay()
	{
		yield return new WaitForSeconds(blackBGDelaySeconds);
		blackBGTimerStart = true;
	}
	
	IEnumerator splashDelay()
	{
		yield return new WaitForSeconds(splashDelaySeconds);
		splashTimerStart = true;
	}
	
	IEnumerator startDelay()
	{
		yield return new WaitForSeconds(startDelaySeconds);
		player.GetComponent<Cardboard>().VRModeEnabled = true;
        EventSys.SetActive(true);
		reticle.SetActive(true);
		if(null != tutorialDialog){
			tutorialDialog.SetActive(true);
		}
		// Destroying this object ends the sequence; none of its stages run again.
		Destroy(this.gameObject);
	}
}
