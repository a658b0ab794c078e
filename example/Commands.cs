// The host's typed commands, one a line: they play the player's part (taps, keys, contacts) and run
// the engine's frames at 60 a second. Each prints what it did or why it was refused.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Commands the host accepts, each dispatched from Run to a small helper that reports through Say
/// what it did or why it was refused.
/// </summary>
public static class Commands
{
	/// <summary>Registers the scenes and prefabs, reads the PlayerPrefs file if one is named, loads the first scene.</summary>
	public static void Start(string prefsFile = null, string scene = "Menu")
	{
		Host.Reset();
		Scenes.Register();
		if (prefsFile != null) Host.PrefsFile(prefsFile);
		Host.Load(scene);
	}

	/// <summary>
	/// Splits the line into words. The first picks the command and the others are its arguments,
	/// read in three shapes below: all joined, all but the last, and the last alone as a number.
	/// </summary>
	public static void Run(string line)
	{
		// Runs of spaces make no empty words, so a blank or all-space line does nothing.
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = string.Join(" ", words.Skip(1));
		// For "hold play_gui 2" this is "play_gui"; with only the command and one word it is
		// empty.
		string allButLast = string.Join(" ", words.Skip(1).Take(words.Length - 2));
		// Parsed with the invariant culture so "0.5" reads the same on every machine. A last word
		// that is not a number, or no argument at all, gives 0, so "wait" alone waits 0 seconds
		// and "hold play_gui" gets the one frame Hold always runs.
		float last = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
		switch (words[0])
		{
			case "wait": Host.Run(last); break;
			case "click": Tap(rest, 0); break;
			case "hold": Tap(allButLast, last); break;
			case "key":
				// The key is named as a KeyCode member, case and all, as in "key UpArrow 1";
				// multitouch reads UpArrow and DownArrow as accelerate and brake.
				if (!Enum.TryParse(allButLast, out KeyCode key)) { Say("no key " + allButLast); break; }
				Host.KeyDown(key);
				Hold(last);
				Host.KeyUp(key);
				break;
			case "hit": Contact(rest, true); break;
			case "touch": Contact(rest, false); break;
			case "move":
				// The object's name is every word between the command and the last three, which
				// are x, y and z, as in "move Theif0 10 0 3.5".
				var target = Named(string.Join(" ", words.Skip(1).Take(words.Length - 4)));
				if (target == null) break;
				var xyz = words.Skip(words.Length - 3).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
				target.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
				break;
			case "send":
				var receiver = Named(allButLast);
				// The last word is the method's name and the words before it the object's, found
				// as Named finds it.
				if (receiver != null) receiver.SendMessage(words[^1]);
				break;
			case "config":
				// Shape: "config share 2,4 Tell your friends". Word two picks the popup, word
				// three the comma-separated levels, and the rest the popup's text. Any second word
				// but "share" sets the rate popup, and with no third word the list is empty.
				var levels = words.Length > 2 ? words[2].Split(',').Select(int.Parse).ToList() : new System.Collections.Generic.List<int>();
				string popupText = string.Join(" ", words.Skip(3));
				if (words[1] == "share") { gameConfigs.ShareLevels_ex = levels; gameConfigs.Share_text = popupText; }
				else { gameConfigs.RateLevels_ex = levels; gameConfigs.Rate_text = popupText; }
				break;
			case "show":
				var car = GameObject.FindGameObjectWithTag("Player");
				Say("scene: " + Host.SceneName + (car != null ? ", player's car: " + car.name : ""));
				// Only objects active in the hierarchy are shown. Texts with alpha under 0.01 are
				// listed but marked faded, while textures that faint, or with their centre off
				// screen, are left out of the on-screen list.
				var active = Host.Objects.Where(g => g.activeInHierarchy).ToList();
				foreach (var text in active.Select(g => g.GetComponent<GUIText>()).Where(t => t != null && t.enabled))
					Say(text.name + ": " + text.text + (text.color.a < 0.01f ? " (faded out)" : ""));
				Say("on screen: " + string.Join(", ", active.Select(g => g.GetComponent<GUITexture>())
					.Where(t => t != null && t.enabled && t.color.a >= 0.01f && OnScreen(t)).Select(t => t.name)));
				break;
			case "prefs":
				foreach (var p in Host.Prefs.OrderBy(p => p.Key)) Say(p.Key + " = " + p.Value);
				break;
			default: Say("unknown command: " + words[0]); break;
		}
	}

	static void Say(string s) { Console.WriteLine("> " + s); }

	static GameObject Named(string name)
	{
		// The name is tried first and then the tag, both among active objects only, so an inactive
		// object cannot be reached.
		var go = GameObject.Find(name) ?? GameObject.FindGameObjectWithTag(name);
		if (go == null) Say("no active object " + name);
		return go;
	}

	/// <summary>A touch at the centre of the named GUITexture's screen rect, kept for the seconds given (one frame at least).</summary>
	static void Tap(string name, float seconds)
	{
		var gui = Named(name)?.GetComponent<GUITexture>();
		if (gui == null) { Say("nothing to tap: " + name); return; }
		// A tap needs the texture's centre on screen, so the buttons the scenes park beyond an
		// edge (x above 1, or a negative x or y) cannot be pressed until something moves them in.
		if (!OnScreen(gui)) { Say("refused: " + name + " lies off screen, at " + gui.GetScreenRect()); return; }
		Host.Press(Centre(gui));
		Hold(seconds);
		Host.Release();
	}

	static Vector2 Centre(GUITexture gui)
	{
		var r = gui.GetScreenRect();
		// Worked: play_gui at position (0.8, 0) with an unscaled 120 x 60 inset on a 1024 x 768
		// screen has its rect at x 819.2, y 0 and its centre at (879.2, 30).
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	static bool OnScreen(GUITexture gui)
	{
		var at = Centre(gui);
		// The left and bottom edges count as on screen, the right and top edges do not.
		return at.x >= 0 && at.x < Screen.width && at.y >= 0 && at.y < Screen.height;
	}

	/// <summary>Frames for the seconds given, one at least.</summary>
	static void Hold(float seconds)
	{
		// The first frame runs outright so that a press or key of 0 seconds is still seen by one
		// Update; the remaining seconds are what is left after that frame.
		Host.Frame();
		Host.Run(seconds - 1 / 60f);
	}

	static void Contact(string name, bool collision)
	{
		// The player's car is the first active object tagged Player. A missing car is passed over
		// silently, while a missing other object has already been reported by Named.
		var hero = GameObject.FindGameObjectWithTag("Player");
		var other = Named(name);
		if (hero == null || other == null) return;
		// Hit sends a collision and touch a trigger. A false answer from the host is reported with
		// both layer numbers, e.g. 8 for a hero car and 9 for traffic.
		if (!(collision ? Host.Collide(hero, other) : Host.Trigger(hero, other)))
			Say("no contact: layers " + hero.layer + " and " + other.layer + " ignore each other");
	}
}
