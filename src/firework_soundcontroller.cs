/*
 * Plays the explosion clip on the first frame that the particle system has no live particles and
 * the audio source is idle.
 */
using UnityEngine;

public class firework_soundcontroller : MonoBehaviour {

	public AudioClip launchSound;
	public AudioClip explosionSound;
	
	private ParticleSystem ps;
	private AudioSource sound;
	
	
	private bool playedDeathSound =false;

	// Use this for initialization
	void Start () {
		ps = GetComponent<ParticleSystem>();
		sound = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (ps)
		{
			print (ps.particleCount);
			if (ps.particleCount == 0)
			{
				if (playedDeathSound == false)
				{
					if (!sound.isPlaying)
					{
						// The flag is set first, so the clip plays only once even though
						// particleCount stays zero afterward.
						playedDeathSound = true;
						sound.PlayOneShot(explosionSound);
					}
				}

			}
		}
	}
}
