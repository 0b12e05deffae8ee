using UnityEngine;

/// <summary>
/// Spawns firework particle prefabs at this transform.
/// </summary>
public class shootFirework : MonoBehaviour {

	public GameObject FireworkParticle;
	int frameCount = 0; 
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		frameCount++;
		// launches a rocket every 200th frame
		if(frameCount % 200 == 0){
			spawnFirework();
		}
	}

	public void spawnFirework(){
		print ("SpawnFirework();");
		Instantiate(FireworkParticle, transform.position, transform.rotation);
	}

}
