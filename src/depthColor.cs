/*
 * Tints this object's material from colorStart toward colorEnd as it moves from its starting
 * height toward y = 0, recomputing the blend every frame.
 */
using UnityEngine;

public class depthColor : MonoBehaviour {

	public Color colorStart = new Color(.45490196f, .81960785f, 1 , 1);
	public Color colorEnd = Color.red;
	public float depth, depthStart, lerp;


	// Use this for initialization
	void Start () {

		depth = this.gameObject.transform.position.y;
		depthStart = depth;

	}
	
	// Update is called once per frame
	void Update () {

		depth = this.gameObject.transform.position.y;

		// Example: a start of -10 and a current height of -5 give 0.5.
		lerp = Mathf.InverseLerp (depthStart, 0, depth);

		this.gameObject.GetComponent<Renderer> ().material.color = Color.Lerp (colorStart, colorEnd, lerp);
	
	}
}
