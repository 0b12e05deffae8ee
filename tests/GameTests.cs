/*
 * End-to-end tests of the game. Each test starts a scene with Host.Start, plays it with the typed
 * commands that Commands.Run accepts (look, wait, click, hold, release), and checks either the
 * text that "show" returns or the lines the game writes to standard error. Host, PlayerPrefs,
 * GameSettings and the analytics instance are static and shared, so test parallelization is turned
 * off for the assembly, and the constructor resets the shared state before each test. Gaze and
 * Save build the common inputs: one full dwell on an object, and a run of squeed cures.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs, played through the start's scenes with the commands a user types.</summary>
public class GameTests
{
	/// <summary>
	/// Gets everything written to standard error, so tests can search it for lines such as "session
	/// 1: portal".
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		// Removes any PlayerPrefs file left by an earlier test, because Host.Start loads that file
		// and a stored choice, such as analyticsOn=0, would otherwise reach the next test.
		File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Console.SetError(log);
		// This static flag outlives a level load, and the intro test shows that once it is set, VR
		// mode is on from the start. Clearing it makes every test play the intro again.
		GameSettings.playedIntroSequence = false;
		Scenes.Register();
	}

	static void Play(params string[] commands)
	{
		// A non-null result fails the test at the first command that returned one. "show" is not
		// sent through here because its text is the result.
		foreach (string command in commands) Assert.Null(Commands.Run(command));
	}

	static string Show(string name) { return Commands.Run("show " + name); }
	/// <summary>
	/// A dwell completes after 2 seconds. The timer is half full after 1 second, so 2.1 seconds
	/// leaves a margin of a few frames.
	/// </summary>
	static void Gaze(string name) { Play("look " + name, "wait 2.1"); }

	// the level, after its intro
	static void Level()
	{
		Host.Start(1);
		// The intro lasts about 14 seconds. After that the player is at depth -10 and the event
		// system and reticle are active.
		Play("wait 14");
	}

	// the boat squeed and then squeed01 up to squeed(n - 1): n saved
	static void Save(int n, int from = 1)
	{
		// Example: Save(5) gazes introBoat, then squeed01 to squeed04, giving 5 saved. Save(6, 6)
		// skips the boat and gazes only squeed05.
		if (from == 1) Gaze("introBoat");
		for (int i = Math.Max(from, 2); i <= n; i++) Gaze("squeed" + (i - 1).ToString("00"));
	}

	[Fact]
	public void TitleShowsVersionFadesAndLoadsTheLevelButWaitsForOptions()
	{
		Host.Start(0);
		// After 0.2 seconds the version text is set and the title card is not yet fully opaque.
		Play("wait 0.2");
		Assert.Contains("text \"Version 1.0\"", Show("versionText"));
		Assert.DoesNotContain("1, 1, 1, 1)", Show("titleCard"));
		// While the options are open the title does not move on: after 20 seconds the card is
		// still partly transparent.
		Play("click optionsButton", "wait 20");
		Assert.Contains("titleCard active at (0, 0, 5) material titleCard RGBA(1, 1, 1, 0.", Show("titleCard"));
		// About 11.5 seconds after closing, level 1 loads. At 6.5 seconds the canvas is hidden and
		// the instructions are opaque, but level 0 is still loaded.
		Play("click closeButton", "wait 6.5");
		Assert.Contains("inactive", Show("uiCanvas"));
		Assert.Contains("RGBA(1, 1, 1, 1)", Show("instructionsCard"));
		Assert.Equal(0, Application.loadedLevel);
		Play("wait 5");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void OptionsShowAndSaveTheAnalyticsChoice()
	{
		Host.Start(0);
		Play("click optionsButton");
		Assert.Contains("toggle on", Show("analyticsToggle"));
		Play("click analyticsToggle");
		// The file is read without calling Host.Quit, which shows that the click writes the choice
		// to disk at once.
		Assert.Contains("analyticsOn=0", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt")));
		Play("click closeButton");
		Assert.Contains("inactive", Show("optionsCanvas"));
	}

	[Fact]
	public void EveryLevelStartCountsASessionThatQuitEnds()
	{
		Host.Start(1);
		Play("wait 0.1");
		// Quit and a second Start make a second session, and the log shows that the first one was
		// ended.
		Host.Quit();
		Host.Start(1);
		Play("wait 0.1");
		Assert.Contains("session 1: session start", log.ToString());
		// Removing carriage returns lets this check, which spans two lines, pass on either line
		// ending.
		Assert.Contains("session 1: quit\nanalytics: session 1: session end\n", log.ToString().Replace("\r", ""));
		Assert.Contains("session 2: session start", log.ToString());
	}

	[Fact]
	public void AnalyticsTurnedOffInTheOptionsReportsNothingInTheNextLevel()
	{
		Host.Start(0);
		// 26 seconds gives the title time to load level 1 and the level's intro time to finish.
		Play("click optionsButton", "click analyticsToggle", "click closeButton", "wait 26");
		Save(5);
		Gaze("portalGrp");
		Gaze("okayButton");
		Gaze("flower1");
		Gaze("flower2");
		Gaze("flowerPlantGuy");
		Host.Quit();
		// Turning analytics off stops only the reporting: every "analytics:" line is missing, yet
		// the rainbow still appears.
		Assert.Contains("analyticsAllowed = False", log.ToString());
		Assert.DoesNotContain("analytics:", log.ToString());
		Assert.Contains("active", Show("rainbow"));
	}

	[Fact]
	public void WithoutTheAnalyticsObjectNoCallFails()
	{
		Level();
		// With the analytics object gone, the flowers, portal, credits and replay must still work
		// without throwing.
		analyticsController.instance = null;
		Gaze("flower1");
		Gaze("flower2");
		Gaze("flowerPlantGuy");
		Assert.Contains("rainbow active", Show("rainbow"));
		Save(5);
		Gaze("portalGrp");
		Play("click creditsButton", "wait 0.1");
		// squeed05 is cured after the credits, which reopens the portal for the replay.
		Save(6, 6);
		Gaze("portalGrp");
		Gaze("replayButton");
		Assert.Contains("text \"0/14\"", Show("squeedCount"));
	}

	[Fact]
	public void IntroClearsTheFogDescendsAndThenTurnsGazeOn()
	{
		Host.Start(1);
		Play("wait 0.1");
		Assert.Contains("VR off", Show("player"));
		Assert.Equal(1f, RenderSettings.fogDensity);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Contains("player active at (0, -2, 0)", Show("player"));
		Assert.Contains("inactive", Show("EventSystem"));
		Assert.Contains("inactive", Show("tutorial"));
		Play("wait 14");
		Assert.Contains("player active at (0, -10, 0)", Show("player"));
		// Compared to 4 decimal places, because the fog fades down over time and does not reach
		// the value exactly.
		Assert.Equal(0.001f, RenderSettings.fogDensity, 4);
		Assert.Equal(1f, AudioListener.volume, 3);
		Assert.Contains("EventSystem active", Show("EventSystem"));
		Assert.Contains("reticle active", Show("reticle"));
		Assert.Contains("tutorial active", Show("tutorial"));
		// The splash object is destroyed, not only hidden, once the intro is over.
		Assert.Null(Host.Find("splash"));
		Assert.Contains("VR on", Show("player"));
		// once the intro is played, VR mode is on from the start
		Host.Start(1);
		Play("wait 0.1");
		Assert.Contains("VR on", Show("player"));
	}

	[Fact]
	public void DwellFillsTheRingOnTheCursorAndTriggersOnce()
	{
		Level();
		Play("look testCube", "wait 1");
		// After 1 second of the 2-second dwell the ring is half full and sits at the gaze point.
		// Looking at nothing moves it away again.
		Assert.Contains("timer active at (-6, -8, 4) fill 0.5", Show("timer"));
		Play("wait 1.1");
		Assert.Contains("material focused", Show("testCube"));
		Assert.Contains("fill 0", Show("timer"));
		Play("look", "wait 0.1");
		Assert.Contains("timer active at (0, -9, 2)", Show("timer"));
	}

	[Fact]
	public void LookingAwayBeforeTheDwellEndsTriggersNothing()
	{
		Level();
		// 1.9 seconds falls just short of the 2-second dwell, so looking away must leave the
		// sphere's material unchanged and empty the ring.
		Play("look testSphere", "wait 1.9", "look", "wait 2");
		Assert.Contains("material sphere", Show("testSphere"));
		Assert.Contains("fill 0", Show("timer"));
	}

	[Fact]
	public void IntroBoatCuresItsSqueedAndStartsTurning()
	{
		Level();
		Gaze("introBoat");
		Assert.Contains("text \"1/14\"", Show("squeedCount"));
		Assert.Contains("state squeedJump", Show("squeed_boat"));
		Assert.Contains("particles playing", Show("boatSplash"));
		Assert.Contains("particles playing", Show("boatRipples"));
		Assert.Contains("collider on", Show("book"));
		Assert.Contains("collider off", Show("introBoat"));
		// The boat starts turning only after a delay: it has not turned when the cure lands, and
		// has turned 2 seconds later.
		Assert.DoesNotContain("turned", Show("boatPivot"));
		Play("wait 2");
		Assert.Contains("turned", Show("boatPivot"));
		Assert.Contains("collider on", Show("boat"));
	}

	[Fact]
	public void TutorialGoesOnceItsTriggerSqueedIsCured()
	{
		Level();
		Gaze("squeed01");
		Assert.NotNull(Host.Find("tutorial"));
		Gaze("introBoat");
		Assert.Null(Host.Find("tutorial"));
	}

	[Fact]
	public void CuredSqueedTurnsCleanAndTwirlsWhenLookedAt()
	{
		Level();
		Gaze("squeed01");
		Assert.Contains("material cleanSkin", Show("squeed01Skin"));
		Assert.Contains("material cleanAntenna", Show("squeed01Antenna"));
		Assert.Contains("emission off", Show("squeed01Goop"));
		Assert.Contains("cleanBurst(Clone) active at (-18, -9, 5)", Show("cleanBurst(Clone)"));
		Assert.Contains("played squeedSaved", Show("squeed01"));
		Assert.Contains("text \"1/14\"", Show("squeedCount"));
		Assert.Contains("session 1: collected squeed", log.ToString());
		// The animator is forced back to swim so that the twirl below comes from the new look. The
		// empty "look" first clears the current gaze target.
		Host.Find("squeed01").GetComponent<Animator>().Play("swim");
		Play("look", "look squeed01", "wait 1");
		Assert.Contains("state twirl", Show("squeed01"));
		Assert.Contains("fill 0", Show("timer"));
	}

	[Fact]
	public void SavedSqueedsOpenThePortalAndAllOfThemTheFireworks()
	{
		Level();
		Save(4);
		Assert.Contains("inactive", Show("portalGrp"));
		Save(5, 5);
		Assert.Contains("portalGrp active", Show("portalGrp"));
		Assert.Contains("session 1: portal", log.ToString());
		// Cures squeed05 to squeed13, bringing the total to all 14.
		Save(14, 6);
		Assert.Contains("fireworks active", Show("fireworks"));
		Assert.Contains("played fireworks", Show("fireworks"));
		// The rocket exists by 3.35 seconds and is destroyed within 1.1 seconds after that. The
		// kept reference still gives its AudioSource, so the explosion sound can be checked after
		// the destroy.
		Play("wait 3.35");
		GameObject rocket = Host.Find("rocket(Clone)");
		Assert.True(rocket);
		Play("wait 1.1");
		Assert.False(rocket);
		Assert.Equal("explosion", rocket.GetComponent<AudioSource>().lastPlayed.name);
	}

	[Fact]
	public void PortalShowsResultsAndOkayClosesThemUntilTheNextCure()
	{
		Level();
		Save(5);
		Gaze("portalGrp");
		Assert.Contains("resultsCanvas active", Show("resultsCanvas"));
		Assert.Contains("You saved 5/14 Squeeds", Show("squeedsText"));
		Assert.Contains("Baby Squeed", Show("rankText"));
		Assert.Contains("session 1: results", log.ToString());
		Gaze("okayButton");
		Assert.Contains("inactive", Show("resultsCanvas"));
		Assert.Contains("inactive", Show("portalGrp"));
		Save(6, 6);
		Assert.Contains("portalGrp active", Show("portalGrp"));
		Gaze("portalGrp");
		Gaze("replayButton");
		Assert.Contains("text \"0/14\"", Show("squeedCount"));
		// Replaying also ends the analytics session.
		Assert.Contains("session 1: replay\nanalytics: session 1: session end", log.ToString().Replace("\r", ""));
	}

	[Fact]
	public void RankFollowsTheSavedCount()
	{
		Level();
		Save(10);
		Gaze("portalGrp");
		// Worked thresholds: 10 saved gives "Baby Squeed", 11 and 12 give "Squeed Friend!", and 13
		// gives "SQUEED-TASTIC!". The rank text updates after each further cure without another
		// gaze at the portal.
		Assert.Contains("\"Baby Squeed\"", Show("rankText"));
		Save(11, 11);
		Assert.Contains("\"Squeed Friend!\"", Show("rankText"));
		Save(12, 12);
		Assert.Contains("\"Squeed Friend!\"", Show("rankText"));
		Save(13, 13);
		Assert.Contains("\"SQUEED-TASTIC!\"", Show("rankText"));
	}

	[Fact]
	public void OkayWithEverySqueedSavedReplays()
	{
		Level();
		Save(14);
		Gaze("portalGrp");
		Gaze("okayButton");
		// With all 14 saved, okay acts like replay and resets the counter, instead of only closing
		// the results.
		Assert.Contains("text \"0/14\"", Show("squeedCount"));
	}

	[Fact]
	public void CreditsButtonRollsTheCreditsAndClosesTheResults()
	{
		Level();
		Save(5);
		Gaze("portalGrp");
		Play("click creditsButton", "wait 0.1");
		Assert.Contains("credits active at (0, 0, 0) state roll", Show("credits"));
		Assert.Contains("inactive", Show("resultsCanvas"));
		Assert.Contains("session 1: credits", log.ToString());
	}

	[Fact]
	public void FlowersOpenCountOnceAndBringTheRainbow()
	{
		Level();
		Gaze("flower1");
		Assert.Contains("state open", Show("flower1"));
		Assert.Contains("particles playing", Show("flower1Burst"));
		// A second gaze at an open flower turns its collider off and leaves the count at 1/3.
		Gaze("flower1");
		Assert.Contains("played flowerOpen collider off", Show("flower1"));
		Assert.Contains("text \"1/3\"", Show("flowerCount"));
		Gaze("flowerPlantGuy");
		Assert.Contains("state up", Show("plantGuy"));
		Assert.Contains("played plantGuy", Show("flowerPlantGuy"));
		Assert.Contains("inactive", Show("rainbow"));
		Gaze("flower2");
		Assert.Contains("rainbow active at (0, 0, 0) state rainbow", Show("rainbow"));
		Assert.Contains("session 1: collected flower", log.ToString());
		Assert.Contains("session 1: rainbow", log.ToString());
	}

	[Fact]
	public void HoldingFire1RisesAtTopSpeedAndTintsTowardRed()
	{
		Level();
		Transform player = Host.Find("player").transform;
		Color start = Host.Find("depthTint").GetComponent<Renderer>().material.color;
		Play("hold", "wait 1");
		float y = player.position.y;
		Play("wait 1");
		// After a 1-second build-up the rise is 3 units per second. After release the player stays
		// at y + 3 and does not drift further.
		Assert.Equal(3f, player.position.y - y, 2);
		Play("release", "wait 1");
		Assert.Equal(y + 3, player.position.y, 2);
		Color tint = Host.Find("depthTint").GetComponent<Renderer>().material.color;
		Assert.True(tint.r > start.r && tint.g < start.g);
	}

	[Fact]
	public void CreaturesReactToTheGazeOncePerAnimation()
	{
		Level();
		Gaze("fish");
		Assert.Contains("state splash", Show("fishBase"));
		Assert.Contains("played fishSplash", Show("fish"));
		Gaze("sirens");
		Assert.Contains("state out2", Show("siren1"));
		Assert.Contains("state out3", Show("siren2"));
		Assert.Contains("state out1", Show("siren3"));
		Assert.Contains("played sirenSong", Show("sirens"));
		// while in their animation, the fish and the sirens ignore the gaze
		Host.Find("fish").GetComponent<AudioSource>().lastPlayed = null;
		Host.Find("sirens").GetComponent<AudioSource>().lastPlayed = null;
		Gaze("fish");
		Gaze("sirens");
		Assert.DoesNotContain("played", Show("fish"));
		Assert.DoesNotContain("played", Show("sirens"));
		Gaze("seaMonster");
		Assert.Contains("played seaMonster ", Show("seaMonster"));
		Host.Find("seaMonster").GetComponent<creditsCount>().tallyScore(2);
		// Clears the gaze so that the next Gaze on the sea monster counts as a new look.
		Play("look");
		Gaze("seaMonster");
		Assert.Contains("played seaMonsterHappy", Show("seaMonster"));
		// Nothing is asserted here: the test only checks that gazing at the tentacle does not
		// fail.
		Gaze("tentacle");
	}

	[Fact]
	public void LongLookCountsAndAnimatesOnceAndLookingAwayResets()
	{
		Level();
		Play("look progress", "wait 0.5");
		// The bar fills at 120% per second: 0.5 s gives 60% and 0.2 s gives 24%. A new look starts
		// the bar again from zero, and looking away sets it back to 0%.
		Assert.Contains("text \"60%\"", Show("progress"));
		Play("wait 1");
		Assert.Contains("triggered animate collider", Show("progress"));
		Play("look", "look progress", "wait 0.2");
		Assert.Contains("text \"24%\"", Show("progress"));
		Play("look", "wait 0.1");
		Assert.Contains("text \"0%\"", Show("progress"));
	}

	[Fact]
	public void TestTargetsTakeTheirFocusMaterialAndStopTakingGaze()
	{
		Level();
		Gaze("testCube2");
		Gaze("testSphere");
		Assert.Contains("material focused RGBA(1, 1, 1, 1) collider off", Show("testCube2"));
		Assert.Contains("material focused RGBA(1, 1, 1, 1) collider off", Show("testSphere"));
		// Once triggered, the sphere stops taking the gaze, so a full second of looking leaves the
		// ring empty.
		Play("look", "look testSphere", "wait 1");
		Assert.Contains("fill 0", Show("timer"));
	}
}
