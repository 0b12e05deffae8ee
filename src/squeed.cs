/*
 * Turns a goop-covered squeed into a cured one on its first gaze trigger. Child parts tagged
 * squeedSkin or squeedAntenna switch to clean materials, goop emission stops, a clean particle
 * burst spawns, a sound plays and squeedCount is credited. It then switches off the event
 * trigger's inspector-set callbacks and adds a pointer-enter listener, so later gazes only play
 * the twirl.
 */
using UnityEngine;

public class squeed : MonoBehaviour {

	// global 
	bool timeIsUp;
	public bool isCured;
	float particleStartSize;
	Vector3 particleScaleSize;
	public UnityEngine.ParticleSystem goopParticles;
	public UnityEngine.ParticleSystem cleanParticles;
	UnityEngine.Transform[] _children;
	UnityEngine.GameObject[] goopySkin;
	UnityEngine.GameObject[] goopyAntenna;
	public UnityEngine.Material goopMaterial;
	public UnityEngine.Material cleanSkinMat;
	public UnityEngine.Material cleanAntennaMat;
	public squeedCount counter;
	public AudioClip collectSFX;
	int squeedValue = 1; // how many points a squeed is worth
	Camera cam;
	UnityEngine.EventSystems.PointerEventData pointerData;

	// Use this for initialization
	void Start () {

		// locates camera
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		// GetComponentsInChildren includes this object's own Transform, so a tag on the root is
		// handled as well.
		_children = GetComponentsInChildren<Transform>();

		foreach (Transform childObject in _children){
			if (childObject.CompareTag ("squeedSkin")) {
				squeedColor (childObject.gameObject, goopMaterial);
			}
			if (childObject.CompareTag ("squeedAntenna")) {
				squeedColor (childObject.gameObject, goopMaterial);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(timeIsUp){

			// ^^^^^^^^^^^ squeed cured ^^^^^^^^^^^ 
			if (!isCured)
			{
				// Squeed cured just now

				//Change color of this squeed
				foreach (Transform childObject in _children){
					if (childObject.CompareTag ("squeedSkin")) {
						squeedColor (childObject.gameObject, cleanSkinMat);
					}
					if (childObject.CompareTag ("squeedAntenna")) {
						squeedColor (childObject.gameObject, cleanAntennaMat);
					}
				}

				// turn off the goop particles
				goopParticles.enableEmission = false;

				// figure out how far the camera is from this object
				float distanceToCamera = Vector3.Distance( cam.transform.position, this.transform.position );
				
				// remember the particle system startSize and localScale
				particleStartSize = cleanParticles.startSize;
				// These values are read just before Instantiate and written straight back, so the
				// cleanParticles object keeps the same size and scale.
				particleScaleSize = cleanParticles.transform.localScale;
				
				// Spawn the cleanParticles Burst
				Instantiate( cleanParticles, this.transform.position, this.transform.rotation );
				
				cleanParticles.startSize =particleStartSize;
				cleanParticles.transform.localScale = particleScaleSize;
				
				this.gameObject.GetComponent<AudioSource>().PlayOneShot(collectSFX);
				// update progress
				this.counter.tallyScore(this.squeedValue);
				
				// Setting isCured here means a later trigger skips straight to the twirl.
				this.isCured = true;
				turnOffEventTriggers();
				addTwirlEventListener();
			}
			// This runs on every trigger, cured or not, so the first cure also twirls.
			this.gameObject.GetComponent<Animator>().Play("twirl");
			timeIsUp = false;
		}

	}

	// Function to create new squeed color material change 
	void squeedColor (GameObject _skin, Material _mat){
		_skin.GetComponent<Renderer>().material = _mat;
	}

	/// <summary>
	/// Called through SendMessage from focus.cs and startGame.cs, so it can stay private.
	/// </summary>
	void isTriggered(bool triggered){
		timeIsUp = triggered;
	}

	void turnOffEventTriggers()
	{
		// Both helpers do nothing when the object has no EventTrigger.
		if(this.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>())
		{
			for (int i = 0; i < this.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>().triggers.Count; ++i)
			{
				UnityEngine.EventSystems.EventTrigger.Entry entryEvent = this.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>().triggers[i];
				UnityEngine.EventSystems.EventTrigger.TriggerEvent callBackEvent = entryEvent.callback;
				// Only persistent listeners, the ones set in the inspector, are switched off;
				// runtime listeners, such as the twirl listener added next, keep working.
				for (int x = 0; x < callBackEvent.GetPersistentEventCount(); ++x) 
				{
					callBackEvent.SetPersistentListenerState(x, UnityEngine.Events.UnityEventCallState.Off);
				}
			}
		}
	}

	void addTwirlEventListener()
	{
		if(this.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>())
		{
			UnityEngine.EventSystems.EventTrigger.Entry entry = new UnityEngine.EventSystems.EventTrigger.Entry();
			// The new entry calls twirlSqueed directly on pointer enter, bypassing the focus
			// timer's isTriggered path.
			entry.eventID = UnityEngine.EventSystems.EventTriggerType.PointerEnter;
			UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> callback = new UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>(twirlSqueed);
			entry.callback = new UnityEngine.EventSystems.EventTrigger.TriggerEvent();
			entry.callback.AddListener(callback);
			this.gameObject.GetComponent<UnityEngine.EventSystems.EventTrigger>().triggers.Add(entry);
		}
	}

	void twirlSqueed(UnityEngine.EventSystems.BaseEventData eventData){
		this.gameObject.GetComponent<Animator>().Play("twirl");
	}
}
