using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The start: builds the scene, then turns each typed line into a tap ("OBJECT METHOD [VALUE]")
// or runs frames ("wait SECONDS"), and prints what changed on the screen after it.
public static class Program {

	static readonly Dictionary<string, string> seen = new Dictionary<string, string> ();

	public static void Main () {
		bool quit = false;
		Application.quitting += () => quit = true;
		Load ();
		for (string line; !quit && (line = Console.ReadLine ()) != null;) {
			Type (line);
		}
		PlayerPrefs.Save ();
	}

	public static void Load () {
		GameScene.Build ();
		seen.Clear ();
		Show ();
	}

	public static void Type (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			Engine.Run (seconds);
		} else if (words.Length < 2 || words.Length > 3) {
			Console.WriteLine ("say OBJECT METHOD [VALUE] or wait SECONDS");
			return;
		} else if (GameObject.Find (words[0]) is GameObject target) {
			target.SendMessage (words[1], words.Length == 3 ? words[2] : null);
			Engine.Frame ();
		} else {
			Console.WriteLine ("no object " + words[0] + " on the screen");
			return;
		}
		Show ();
	}

	static void Show () {
		foreach (GameObject obj in Engine.Objects) {
			// An object is named when it was switched itself, or is a root; a new scene names only what shows.
			bool known = seen.ContainsKey (obj.name);
			bool switched = Changed (obj.name + " self", obj.activeSelf.ToString ());
			if (Changed (obj.name, obj.activeInHierarchy ? "shown" : "hidden") && (switched || obj.transform.parent == null) && (known || obj.activeInHierarchy)) {
				Print (obj.name);
			}
			UIButton button = obj.GetComponent<UIButton> ();
			string look = obj.GetComponent<UILabel> ()?.text
				?? obj.GetComponent<UI2DSprite> ()?.sprite2D?.name
				?? (button ? (button.normalSprite + (button.isEnabled ? " enabled" : " disabled")).Trim () : null);
			if (look != null && Changed (obj.name + ":", look)) {
				Print (obj.name + ":");
			}
		}
		if (Changed ("volume", AudioListener.volume.ToString (CultureInfo.InvariantCulture))) {
			Print ("volume");
		}
		if (Changed ("time scale", Time.timeScale.ToString (CultureInfo.InvariantCulture))) {
			Print ("time scale");
		}
	}

	static bool Changed (string key, string value) {
		bool changed = !seen.TryGetValue (key, out string old) || old != value;
		seen[key] = value;
		return changed;
	}

	static void Print (string key) {
		Console.WriteLine (key + " " + seen[key]);
	}
}
