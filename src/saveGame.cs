/*
 * Counts sessions in PlayerPrefs. When the analyticsOn preference is nonzero (default 1), it
 * starts an analytics session on this object's analyticsController and ends it at quit.
 */
using UnityEngine;

public class saveGame : MonoBehaviour {

	public bool analyticsAllowed {get; private set;}
	
	void Start () {

		int sessionCount = PlayerPrefs.GetInt("sessionCount", 0);
		// The count is incremented and saved before use, so the first launch reports session 1.
		sessionCount++;
		PlayerPrefs.SetInt("sessionCount", sessionCount);

		// grab analytics setting from the save file
		analyticsAllowed = (PlayerPrefs.GetInt("analyticsOn", 1) != 0);
		Debug.LogWarning("saveGame Start: analyticsAllowed = " + analyticsAllowed);

		if(analyticsAllowed){
			// start new session and init
			analyticsController aController = this.GetComponent("analyticsController") as analyticsController;
			if(null != aController){
				aController.startSession(sessionCount);
			}
		}
		
	}
	
	void OnApplicationQuit(){
		if(analyticsAllowed){
			analyticsController aController = this.GetComponent("analyticsController") as analyticsController;
			if(null != aController){
				aController.logQuit();
				aController.endSession();
			}
		}
	}

	// Update is called once per frame
	void Update () {

	}

}
