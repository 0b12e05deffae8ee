// The start: builds the title, steps frames of 1/60 s and passes the player's gaze and trigger to the
// game from commands read one a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>
	/// The object the last look command aimed at, or null; it is kept between commands so the next
	/// look can send it PointerExit before the new target gets PointerEnter.
	/// </summary>
	static GameObject gaze;

	public static void Main()
	{
		// The scene builders are registered before Host.Start is given level 0, which Scenes
		// registers as the title.
		Scenes.Register();
		Host.Start(0);
		string line;
		// Input also ends at end of stream, where ReadLine gives null; only the quit command calls
		// Host.Quit.
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit")
			{
				Host.Quit();
				return;
			}
			string shown = Run(line);
			if (shown != null) Console.WriteLine(shown);
		}
	}

	/// <summary>Runs one command; gives what it shows, an error, or nothing.</summary>
	public static string Run(string line)
	{
		// A count of 2 keeps everything after the first space as one argument, so names with
		// spaces work: "look Main Camera" gives "look" and "Main Camera".
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return null;
		string name = words.Length > 1 ? words[1].Trim() : null;
		GameObject target = name == null ? null : Host.Find(name);
		float seconds;
		// The argument of every command but wait must name an object that Host.Find returns, so
		// "look nobody" is an error and does not clear the gaze; a bare command skips this check.
		if (name != null && target == null && words[0] != "wait") return "error: no object named " + name;
		switch (words[0])
		{
			case "wait":
				// The invariant culture makes "0.5" parse the same on every machine; a bare "wait"
				// passes a null name, which TryParse rejects.
				if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return "error: wait takes seconds";
				Host.Run(seconds);
				return null;
			case "look":
				// A bare "look" clears the gaze: the old target gets PointerExit, the cursor is
				// hidden and no PointerEnter follows.
				if (gaze != null) Host.Send(gaze, EventTriggerType.PointerExit);
				gaze = target;
				// The cursor is moved onto the new target before PointerEnter is sent.
				GameObject cursor = Host.Find("cursor");
				if (cursor != null)
				{
					cursor.SetActive(gaze != null);
					if (gaze != null) cursor.transform.position = gaze.transform.position;
				}
				if (gaze != null) Host.Send(gaze, EventTriggerType.PointerEnter);
				return null;
			case "click":
				if (target == null) return "error: click takes an object";
				Host.Send(target, EventTriggerType.PointerClick);
				return null;
			case "hold":
			case "release":
				// Fire1 stays at 1 after hold, across any number of waits, until release sets it
				// to 0.
				Host.SetAxis("Fire1", words[0] == "hold" ? 1 : 0);
				return null;
			case "show":
				return target == null ? "error: show takes an object" : Show(target);
		}
		return "error: unknown command " + words[0];
	}

	/// <summary>
	/// Builds the line shown for the show command, adding a part only for each component the object
	/// has, e.g. "testCube active at (-6, -8, 4) material cube RGBA(1, 1, 1, 1) collider on".
	/// </summary>
	static string Show(GameObject g)
	{
		string s = g.name + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position;
		Vector3 turn = g.transform.rotation.eulerAngles;
		if (turn.x != 0 || turn.y != 0 || turn.z != 0) s += " turned " + turn;
		TextMesh mesh = g.GetComponent<TextMesh>();
		Text text = g.GetComponent<Text>();
		// When both are present, the TextMesh text is shown and the UI Text is not.
		if (mesh != null || text != null) s += " text \"" + (mesh != null ? mesh.text : text.text) + "\"";
		Image image = g.GetComponent<Image>();
		if (image != null) s += " fill " + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture);
		Toggle toggle = g.GetComponent<Toggle>();
		if (toggle != null) s += toggle.isOn ? " toggle on" : " toggle off";
		Animator animator = g.GetComponent<Animator>();
		if (animator != null) s += " state " + (animator.state ?? "none") + (animator.triggers.Count > 0 ? " triggered " + string.Join(",", animator.triggers) : "");
		AudioSource audio = g.GetComponent<AudioSource>();
		if (audio != null && audio.lastPlayed != null) s += " played " + audio.lastPlayed.name;
		ParticleSystem particles = g.GetComponent<ParticleSystem>();
		if (particles != null) s += (particles.IsAlive() ? " particles playing" : " particles still") + (particles.enableEmission ? "" : ", emission off");
		Renderer renderer = g.GetComponent<Renderer>();
		if (renderer != null) s += " material " + renderer.material.name + " " + renderer.material.color;
		Collider collider = g.GetComponent<Collider>();
		if (collider != null) s += collider.enabled ? " collider on" : " collider off";
		Cardboard cardboard = g.GetComponent<Cardboard>();
		if (cardboard != null) s += cardboard.VRModeEnabled ? " VR on" : " VR off";
		return s;
	}
}
