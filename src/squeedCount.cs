using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Tracks saved squeeds. It spawns the portal at numNeededToExitLevel and starts the fireworks when
/// all are saved.
/// </summary>
public class squeedCount : MonoBehaviour {
	
	public int score;
	int numSqueeds;
	bool hasSpawnedPortal = false;
	public int numNeededToExitLevel;
	public bool hasAllSqueeds = false;
	
	public GameObject fireworks, portal;
	public Transform portalPosition;
	
	// Use this for initialization
	void Start () {
		
		// The total is fixed at Start from the "squeeds" tag; with zero tagged, completion fires
		// on the first frame.
		GameObject[] squeeds = GameObject.FindGameObjectsWithTag("squeeds");
		numSqueeds = squeeds.Length;
		updateScore();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!hasAllSqueeds){
			// Equality check: more points than there are squeeds would never complete.
			if(score == numSqueeds){
				complete();
			}
		}
	}
	
	// increment the progress count by the points
	public int tallyScore(int points){
		// if value returned is 0, dont trigger an analytic - just a trigger
		if(points > 0){
			if(null != analyticsController.instance){
				// if analytics enabled
				analyticsController.instance.logCollection("squeed");
			}
		}
		
		// update count
		score += points;
		updateScore();
		
		// spawn portal when enough squeeds are saved
		if(!hasSpawnedPortal){
			if(score >= numNeededToExitLevel){
				spawnPortal();
			}
		}
		return score;
	}
	
	void updateScore(){
		this.gameObject.GetComponent<TextMesh>().text = score.ToString() + "/" + numSqueeds.ToString();
	}
	
	void spawnPortal(){
		this.portal.SetActive(true);
		this.portal.GetComponent<SphereCollider>().enabled = true;
		this.portal.GetComponent<EventTrigger>().enabled = true;
		if(null != analyticsController.instance){
			// if analytics enabled
			analyticsController.instance.logPortal();
		}
	}
	
	void complete(){
		fireworks.SetActive(true);
		fireworks.GetComponent<AudioSource>().Play();
		hasAllSqueeds = true;
	}
}
