/*
 * Drives the results panel. Each frame it reads the squeedCount object's text and score to show
 * the saved count and a rank. Its button handlers either reload the scene, start the credits, or
 * hide the panel and the portal group so that play continues.
 */
using UnityEngine;
using UnityEngine.UI;

public class resultsController : MonoBehaviour {
	
	public Text squeedsText;
	public Text rankText;
	public GameObject portal;
	string[] rankStrings = new string[]{
		"Baby Squeed",
		"Squeed Friend!",
		"SQUEED-TASTIC!",
	};
	
	// Use this for initialization
	void Start () {
		updateText();
	}
	
	public void updateText(){
		GameObject g = GameObject.Find("squeedCount");
		string squeedCountText = g.GetComponent<TextMesh>().text;
		
		squeedsText.text = "You saved " + squeedCountText + " Squeeds";
		
		int rankIndex = 0;
		int squeedCount = g.GetComponent<squeedCount>().score;
		
		// A score of 13 or more gives index 2, 11–12 gives index 1, and anything lower gives index
		// 0; for example, 12 yields "Squeed Friend!".
		if(squeedCount >= 13)
		{
			rankIndex = 2;
		}
		else if(squeedCount >= 11)
		{
			rankIndex = 1;
		}
		
		string rankString = rankStrings[rankIndex];
		rankText.text = rankString;
	}
	
	// Update is called once per frame
	void Update () {
		updateText();
	}
	
	public void ReplayActivated(){
		if(null != analyticsController.instance){
			analyticsController.instance.logReplay();
			analyticsController.instance.endSession();
		}
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void CreditsActivated(){
		var creditsControl = GameObject.Find("creditsControl");
		creditsControl.GetComponent<creditsRoll>().startCredits = true;
		OkayActivated();
		if(null != analyticsController.instance){
			analyticsController.instance.logCredits();
		}
	}
	
	public void OkayActivated(){
		GameObject findSqueedCount = GameObject.Find("squeedCount");
		// Once every squeed is saved, Okay acts like Replay and reloads the level.
		if(findSqueedCount.GetComponent<squeedCount>().hasAllSqueeds)
		{
			ReplayActivated();
		}
		else
		{
		this.gameObject.SetActive(false);
		GameObject findPortalGrp = GameObject.Find("portalGrp");
		findPortalGrp.SetActive(false);
		// Clearing the flag lets the portal open the panel again the next time it is gazed at.
		findPortalGrp.GetComponent<portal>().m_triggered = false;
		}
	}
}
