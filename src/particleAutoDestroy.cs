using UnityEngine;

/// <summary>
/// Destroys its own GameObject once the particle system, including child systems, has finished.
/// </summary>
public class particleAutoDestroy : MonoBehaviour {
	
	private ParticleSystem ps;
	
	// Use this for initialization
	void Start () {
		ps = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		if (ps)
		{
			if (!ps.IsAlive())
			{
				Destroy(this.gameObject);
			}
		}
	}
}
