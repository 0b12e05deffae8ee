using UnityEngine;

/// <summary>
/// Shows collected/total flowers and fires the rainbow once every tagged flower is counted.
/// </summary>
public class flowerCount : MonoBehaviour {
	
	int score, numFlowers;
	public GameObject rainbow;
	public bool hasAllFlowers = false;
	
	
	// Use this for initialization
	void Start () {

		// The total is fixed at Start, so flowers tagged "flowers" and spawned later are not
		// counted.
		GameObject[] flowers = GameObject.FindGameObjectsWithTag("flowers");
		numFlowers = flowers.Length;
		updateScore();
	}
	
	// Update is called once per frame
	void Update () {

		if(!hasAllFlowers){
			// Uses an exact equality test. With zero tagged flowers, this completes on the first
			// frame.
			if(score == numFlowers){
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
				analyticsController.instance.logCollection("flower");
			}
		}

		// update count
		score += points;
		updateScore();
		return score;
	}
	
	void updateScore(){
		this.gameObject.GetComponent<TextMesh>().text = score.ToString() + "/" + numFlowers.ToString();
	}

	void complete(){
		rainbow.SetActive(true);
		rainbow.GetComponent<Animator>().Play("rainbow");
		hasAllFlowers = true;
		if(null != analyticsController.instance){
			// if analytics enabled
			analyticsController.instance.logRainbow();
		}
	}

}
