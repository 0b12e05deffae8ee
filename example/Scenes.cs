// The start's scenes: the title (level 0) and the level (level 1), built from the game's classes and
// wired as the Inspector would wire them. Art and sound are blank placeholders: named materials and clips.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Level 0 is built by Title and level 1 by Level.
	/// </summary>
	public static void Register()
	{
		Host.Register(0, Title);
		Host.Register(1, Level);
	}

	/// <summary>
	/// A null parent leaves the object at the top level, so x, y and z are then world coordinates.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		// With worldPositionStays false the next line sets the position relative to the parent:
		// the camera at (0, 1, 0) under the player at (0, -10, 0) sits at world (0, -9, 0).
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Each call makes a new Material even when names repeat, so painted objects never share one.
	/// </summary>
	static GameObject Paint(GameObject g, string material)
	{
		g.AddComponent<Renderer>().material = new Material(material);
		return g;
	}

	/// <summary>
	/// Without a clip name the AudioSource is left with no clip.
	/// </summary>
	static AudioSource Sound(GameObject g, string clip = null)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		if (clip != null) source.clip = new AudioClip(clip);
		return source;
	}

	static Animator Animated(string name, GameObject parent = null)
	{
		return Make(name, parent).AddComponent<Animator>();
	}

	static ParticleSystem Particles(string name, GameObject parent = null)
	{
		return Make(name, parent).AddComponent<ParticleSystem>();
	}

	// a gaze target: the dwell timer runs while it is looked at
	static GameObject Gaze(GameObject g, focus timer)
	{
		// The closure hands the looked-at object to startTimer, since the event itself carries no
		// argument; PointerExit calls stopTimer directly.
		Host.Listen(g, EventTriggerType.PointerEnter, () => timer.startTimer(g));
		Host.Listen(g, EventTriggerType.PointerExit, timer.stopTimer);
		return g;
	}

	/// <summary>
	/// A top-level gaze target with a BoxCollider and a clipless AudioSource, wired to the shared
	/// focus timer.
	/// </summary>
	static GameObject Target(string name, focus timer, float x, float y, float z)
	{
		GameObject g = Make(name, null, x, y, z);
		g.AddComponent<BoxCollider>();
		Sound(g);
		return Gaze(g, timer);
	}

	/// <summary>
	/// The title's cards all sit at z 5 in front of the black plane at z 6; the options canvas is
	/// built active and switched off only at the end, after its children and listeners are
	/// attached.
	/// </summary>
	static void Title()
	{
		Make("EventSystem");
		GameObject screen = Paint(Make("titleScreen"), "black");
		GameObject version = Paint(Make("versionText", null, 0, -2, 5), "versionText");
		titleScreen title = screen.AddComponent<titleScreen>();
		title.title = Paint(Make("titleCard", null, 0, 0, 5), "titleCard");
		title.instructions = Paint(Make("instructionsCard", null, 0, 0, 5), "instructionsCard");
		title.blackBG = Paint(Make("blackPlane", null, 0, 0, 6), "black");
		title.versionText = version.AddComponent<TextMesh>();

		GameObject ui = Make("uiCanvas");
		ui.AddComponent<Canvas>();
		GameObject optionsButton = Make("optionsButton", ui);
		GameObject options = Make("optionsCanvas");
		options.AddComponent<Canvas>();
		uiHandler handler = options.AddComponent<uiHandler>();
		GameObject toggle = Make("analyticsToggle", options);
		toggle.AddComponent<Toggle>();
		GameObject close = Make("closeButton", options);
		// The three click listeners route to uiHandler on the options canvas, so "click
		// optionsButton" calls showOptions.
		Host.Listen(optionsButton, EventTriggerType.PointerClick, handler.showOptions);
		Host.Listen(toggle, EventTriggerType.PointerClick, handler.toggleAnalytics);
		Host.Listen(close, EventTriggerType.PointerClick, handler.closeOptions);
		options.SetActive(false);
	}

	/// <summary>
	/// Builds level 1; every gaze target shares the one focus timer made below, and objects that
	/// must start hidden are switched off after their components and links are set.
	/// </summary>
	static void Level()
	{
		GameObject save = Make("saveGame");
		save.AddComponent<analyticsController>();
		save.AddComponent<saveGame>();

		// the player, the gaze and the intro
		GameObject player = Make("player", null, 0, -10, 0);
		player.AddComponent<Cardboard>();
		depthChange rise = player.AddComponent<depthChange>();
		rise.maxPlayerSpeed = 3;
		rise.playerAcceleration = 0.1f;
		rise.playerDeceleration = 6;
		// The camera is tagged MainCamera and sits at world (0, -9, 0).
		GameObject cam = Make("Main Camera", player, 0, 1, 0, "MainCamera");
		cam.AddComponent<Camera>();
		Paint(Make("depthTint", player), "tint").AddComponent<depthColor>();
		GameObject events = Make("EventSystem");
		// The reticle follows the camera at world (0, -9, 2); the cursor stays top level and
		// hidden, and Commands shows it and moves it by the name "cursor" on look.
		GameObject reticle = Make("reticle", cam, 0, 0, 2);
		GameObject cursor = Make("cursor");
		cursor.SetActive(false);
		GameObject ring = Make("timer");
		ring.AddComponent<Image>();
		// This single focus on the "timer" object is what every Gaze call wires to.
		focus timer = ring.AddComponent<focus>();
		timerLocation location = ring.AddComponent<timerLocation>();
		location._cursor = cursor;
		location._reticle = reticle;

		// the intro boat
		GameObject pivot = Make("boatPivot", null, 0, -9, 6);
		// The Rotate component starts disabled, so the pivot stays still until something enables
		// it.
		pivot.AddComponent<Rotate>().enabled = false;
		GameObject boat = Gaze(Make("boat", pivot), timer);
		// The boat's and the book's colliders start off, though their gaze listeners are set all
		// the same.
		boat.AddComponent<BoxCollider>().enabled = false;
		GameObject group = Make("introSqueedGrp", boat);
		Animator squeedBoat = Animated("squeed_boat", group);
		GameObject book = Gaze(Make("book", null, 2, -9, 5), timer);
		book.AddComponent<BoxCollider>().enabled = false;

		// the squeeds, the count, the portal and the results
		GameObject fireworks = Make("fireworks", null, 0, 0, 10);
		GameObject portalGrp = Make("portalGrp", null, 0, -6, 10);
		GameObject results = Make("resultsCanvas");
		GameObject counter = Make("squeedCount", null, 0, -7, 4);
		counter.AddComponent<TextMesh>();
		squeedCount count = counter.AddComponent<squeedCount>();
		count.numNeededToExitLevel = 5;
		count.fireworks = fireworks;
		count.portal = portalGrp;
		count.portalPosition = portalGrp.transform;
		// One clean burst, played and then switched off, is shared by every squeed as its
		// cleanParticles.
		ParticleSystem burst = Particles("cleanBurst");
		burst.Play();
		burst.gameObject.SetActive(false);
		// The boat squeed sits under boatPivot, boat, introSqueedGrp and squeed_boat, all at local
		// zero, so its local (0, 0, 5) puts it at world (0, -9, 11).
		squeed boatSqueed = Squeed("boatSqueed", squeedBoat.gameObject, 0, 0, count, timer, burst);
		// x = i * 3 - 21 spaces them 3 apart from -18 for squeed01 through 0 for squeed07 to 18
		// for squeed13; with the boat squeed that makes 14 objects tagged "squeeds".
		for (int i = 1; i <= 13; i++) Squeed("squeed" + i.ToString("00"), null, i * 3 - 21, -9, count, timer, burst);

		// The intro boat's empty AudioSource gets the boatSong clip after Target makes it.
		GameObject intro = Target("introBoat", timer, 0, -8, 6);
		intro.GetComponent<AudioSource>().clip = new AudioClip("boatSong");
		startGame start = intro.AddComponent<startGame>();
		start._boatPivot = pivot;
		start._boat = boat;
		start._squeed_boat = squeedBoat.gameObject;
		start._squeed = boatSqueed.gameObject;
		start._book = book;
		start._splashParticles = Particles("boatSplash", intro);
		start._rippleParticles = Particles("boatRipples", intro);
		start._splashAudio = new AudioClip("splash");

		// This blackPlane and the splash plane both sit 1 ahead of the camera; the title's
		// blackPlane belongs to level 0 only.
		GameObject black = Paint(Make("blackPlane", cam, 0, 0, 1), "black");
		GameObject tutorial = Make("tutorial", cam, 0, 0, 3);
		tutorialController tip = tutorial.AddComponent<tutorialController>();
		tip.tutorialText = tutorial.AddComponent<Text>();
		tip.tutorialText.text = "Look at the boat";
		tip.triggerSqueed = boatSqueed.gameObject;
		splashScreen splash = Paint(Make("splash", cam, 0, 0, 1), "fog").AddComponent<splashScreen>();
		splash.player = player;
		splash.EventSys = events;
		splash.reticle = reticle;
		splash.blackBG = black;
		splash.playerStartYPos = -2;
		splash.playerEndYPos = -10;
		splash.tutorialDialog = tutorial;

		portalGrp.AddComponent<SphereCollider>();
		// The portal gets its SphereCollider and gaze wiring first and is only then switched off;
		// squeedCount holds it as both portal and portalPosition.
		Gaze(portalGrp, timer).AddComponent<portal>().resultsUI = results;
		portalGrp.SetActive(false);
		results.AddComponent<Canvas>();
		resultsController board = results.AddComponent<resultsController>();
		board.squeedsText = Make("squeedsText", results).AddComponent<Text>();
		board.rankText = Make("rankText", results).AddComponent<Text>();
		board.portal = portalGrp;
		Gaze(Make("okayButton", results), timer).AddComponent<okayButton>();
		Gaze(Make("replayButton", results), timer).AddComponent<replayButton>();
		// The credits button answers a click, not the dwell timer that the okay and replay buttons
		// use.
		Host.Listen(Make("creditsButton", results), EventTriggerType.PointerClick, board.CreditsActivated);
		results.SetActive(false);
		creditsRoll roll = Make("creditsControl").AddComponent<creditsRoll>();
		roll.credits = Animated("credits").gameObject;
		roll.credits.SetActive(false);

		// The rocket is built complete, its particles already played, and then switched off, so it
		// is only the object handed to shootFirework.
		GameObject rocket = Make("rocket");
		rocket.AddComponent<ParticleSystem>().Play();
		Sound(rocket);
		firework_soundcontroller bang = rocket.AddComponent<firework_soundcontroller>();
		bang.launchSound = new AudioClip("launch");
		bang.explosionSound = new AudioClip("explosion");
		rocket.AddComponent<particleAutoDestroy>();
		rocket.SetActive(false);
		Sound(fireworks, "fireworks");
		fireworks.AddComponent<shootFirework>().FireworkParticle = rocket;
		fireworks.SetActive(false);

		// the flowers
		GameObject flowers = Make("flowerCount", null, 3, -7, 4);
		flowers.AddComponent<TextMesh>();
		flowerCount bloom = flowers.AddComponent<flowerCount>();
		bloom.rainbow = Animated("rainbow").gameObject;
		// The rainbow, like the credits roll above, starts hidden.
		bloom.rainbow.SetActive(false);
		for (int i = 1; i <= 2; i++)
		{
			// flower1 stands at x 2 and flower2 at x 4, with the plant guy at x 6, all at y -9 and
			// z 3.
			flower plant = Flower("flower" + i, i * 2, timer).AddComponent<flower>();
			plant.counter = bloom;
			plant.collectSFX = new AudioClip("flowerOpen");
		}
		flower_plantGuy guy = Flower("flowerPlantGuy", 6, timer).AddComponent<flower_plantGuy>();
		guy.counter = bloom;
		guy.plantGuy = Animated("plantGuy").gameObject;
		guy.collectSFX = new AudioClip("flowerOpen");
		guy.plantGuySound = new AudioClip("plantGuy");

		// the creatures and the test targets
		fish swimmer = Target("fish", timer, -5, -9, 8).AddComponent<fish>();
		swimmer.fishBase = Animated("fishBase", swimmer.gameObject).gameObject;
		swimmer._animState = "splash";
		swimmer._splashParticles = Particles("fishSplash", swimmer.gameObject);
		swimmer._splashAudio = new AudioClip("fishSplash");
		sirens choir = Target("sirens", timer, 5, -9, 8).AddComponent<sirens>();
		choir.siren1 = Animated("siren1", choir.gameObject).gameObject;
		choir.siren2 = Animated("siren2", choir.gameObject).gameObject;
		choir.siren3 = Animated("siren3", choir.gameObject).gameObject;
		choir.sirenSong = new AudioClip("sirenSong");
		seaMonsterAudio monster = Target("seaMonster", timer, 0, -12, 15).AddComponent<seaMonsterAudio>();
		// The creditsCount sits on the sea monster itself; its Start counts the two objects tagged
		// "credits" below, so hasAllCredits turns true when the score reaches 2.
		monster.gotCredits = monster.gameObject.AddComponent<creditsCount>();
		monster.seaMonsterAudioClip = new AudioClip("seaMonster");
		monster.seaMonsterHappyAudioClip = new AudioClip("seaMonsterHappy");
		Make("credit1", null, -3, -11, 9, "credits");
		Make("credit2", null, 3, -11, 9, "credits");
		Target("tentacle", timer, 4, -11, 12).AddComponent<tentacle>();
		GameObject progress = Make("progress", null, -3, -8, 4);
		progress.AddComponent<BoxCollider>();
		progress.AddComponent<Animator>();
		progress.AddComponent<TextMesh>();
		progressText looking = progress.AddComponent<progressText>();
		// The progress text gets its own enter and exit listeners, not the shared focus timer, so
		// looking at it starts no dwell timer.
		Host.Listen(progress, EventTriggerType.PointerEnter, () => looking.startLooking(progress));
		Host.Listen(progress, EventTriggerType.PointerExit, looking.stopLooking);
		Paint(Target("testCube", timer, -6, -8, 4), "cube").AddComponent<testCube>().focusMaterial = new Material("focused");
		Paint(Target("testCube2", timer, -7, -8, 4), "cube").AddComponent<testCube2>().focusMaterial = new Material("focused");
		// Made through Gaze and Make rather than Target, so the sphere gets no AudioSource and
		// takes a SphereCollider.
		GameObject sphere = Paint(Gaze(Make("testSphere", null, -8, -8, 4), timer), "sphere");
		sphere.AddComponent<SphereCollider>();
		sphere.AddComponent<testSphere>().focusMaterial = new Material("focused");
	}

	/// <summary>
	/// Each squeed is tagged "squeeds" and gets skin and antenna children tagged "squeedSkin" and
	/// "squeedAntenna", its own goop particles and the shared clean burst; all squeeds sit at z 5.
	/// </summary>
	static squeed Squeed(string name, GameObject parent, float x, float y, squeedCount count, focus timer, ParticleSystem burst)
	{
		GameObject g = Gaze(Make(name, parent, x, y, 5, "squeeds"), timer);
		Paint(Make(name + "Skin", g, tag: "squeedSkin"), "skin");
		Paint(Make(name + "Antenna", g, tag: "squeedAntenna"), "antenna");
		g.AddComponent<Animator>();
		g.AddComponent<SphereCollider>();
		Sound(g);
		squeed s = g.AddComponent<squeed>();
		s.goopParticles = Particles(name + "Goop", g);
		s.cleanParticles = burst;
		s.goopMaterial = new Material("goop");
		s.cleanSkinMat = new Material("cleanSkin");
		s.cleanAntennaMat = new Material("cleanAntenna");
		s.counter = count;
		s.collectSFX = new AudioClip("squeedSaved");
		return s;
	}

	/// <summary>
	/// Flowers are tagged "flowers", stand at y -9 and z 3, and get a burst child that no field
	/// refers to.
	/// </summary>
	static GameObject Flower(string name, float x, focus timer)
	{
		GameObject g = Gaze(Make(name, null, x, -9, 3, "flowers"), timer);
		g.AddComponent<Animator>();
		g.AddComponent<BoxCollider>();
		Sound(g);
		Particles(name + "Burst", g);
		return g;
	}
}
