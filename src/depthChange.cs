/*
 * Raises this object while Fire1 is held, ramping a per-frame speed toward maxPlayerSpeed, and
 * decays that speed over time once Fire1 is released.
 */
using UnityEngine;

public class depthChange : MonoBehaviour {
	
	public float depthSpeed;
	float playerSpeed;
	public float maxPlayerSpeed;
	public float playerAcceleration;
	public float playerDeceleration;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetAxis ("Fire1") != 0) {
			if(playerSpeed < maxPlayerSpeed){
				playerSpeed += playerAcceleration;
			}else{
				playerSpeed = maxPlayerSpeed;
			}
		}else if(playerSpeed > 0){
			playerSpeed -= Time.deltaTime*playerDeceleration;
		}else if(playerSpeed < 0){
			playerSpeed = 0;
		}
		// The axis value multiplies the step, so movement halts on release even while speed is
		// still decaying.
		transform.Translate (Vector3.up * Input.GetAxis ("Fire1") * playerSpeed * Time.deltaTime);
	}
}
