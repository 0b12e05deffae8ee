using UnityEngine;

/// <summary>
/// Turns this transform at a set speed, in degrees per second, every frame while enabled.
/// </summary>
public class Rotate : MonoBehaviour {

	public Vector3 speed = new Vector3(0, 10, 0);

	// Update is called once per frame
	void Update () {
		transform.Rotate(speed * Time.deltaTime);
	}
}
