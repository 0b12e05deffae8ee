using UnityEngine;

/// <summary>
/// Reports the session and its events. It reports only while a session is started, which saveGame
/// does when analytics is allowed; the log is where the reports go.
/// </summary>
public class analyticsController : MonoBehaviour {

	public static analyticsController instance;
	int session;		// 0 while no session is started

	// Use this for initialization
	void Awake () {
		instance = this;
	}

	public void startSession(int sessionCount){
		session = sessionCount;
		report("session start");
	}

	public void endSession(){
		report("session end");
		session = 0;
	}

	public void logCollection(string item){
		report("collected " + item);
	}

	public void logPortal(){
		report("portal");
	}

	public void logResults(){
		report("results");
	}

	public void logRainbow(){
		report("rainbow");
	}

	public void logReplay(){
		report("replay");
	}

	public void logCredits(){
		report("credits");
	}

	public void logQuit(){
		report("quit");
	}

	void report(string analyticsEvent){
		if(session > 0){
			Debug.Log("analytics: session " + session + ": " + analyticsEvent);
		}
	}
}
