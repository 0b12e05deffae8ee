using UnityEngine;

/// <summary>
/// Counts the collected credits; hasAllCredits turns true once every tagged credit is counted.
/// </summary>
public class creditsCount : MonoBehaviour {

	int score, numCredits;
	public bool hasAllCredits = false;

	// Use this for initialization
	void Start () {

		GameObject[] credits = GameObject.FindGameObjectsWithTag("credits");
		numCredits = credits.Length;
	}

	// increment the progress count by the points
	public int tallyScore(int points){

		score += points;
		if(score == numCredits){
			hasAllCredits = true;
		}
		return score;
	}
}
