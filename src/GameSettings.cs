/// <summary>
/// Settings that outlast a level load; statics keep their values when a scene is reloaded.
/// </summary>
public class GameSettings {

	// set by splashScreen once the intro has played
	public static bool playedIntroSequence = false;
}
