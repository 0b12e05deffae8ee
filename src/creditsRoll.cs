using UnityEngine;

/// <summary>
/// Shows the credits and plays their roll animation once startCredits is set.
/// </summary>
public class creditsRoll : MonoBehaviour {

	public bool startCredits;
	public GameObject credits;

	// Update is called once per frame
	void Update () {

		if(startCredits){
			credits.SetActive(true);
			credits.GetComponent<Animator>().Play("roll");
			startCredits = false;
		}
	}
}
