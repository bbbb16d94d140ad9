// Stand-in for the rest of the Unity player that the scripts use: PlayerPrefs (a plain file
// beside the program), Time, Application, Screen, SleepTimeout, Random, Debug, Sprite and
// RequireComponent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {

		static readonly string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs {
			get {
				return prefs ??= File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return Prefs.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Prefs[key] = value;
		}

		public static void Save () {
			File.WriteAllLines (file, Prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			Prefs.Clear ();
			Save ();
		}
	}

	public static class Time {

		public static float timeScale = 1;
		public static float unscaledTime;

		public static float deltaTime {
			// deltaTime here is Engine.step times timeScale, unlike Unity, which measures the last
			// frame.
			get { return Engine.step * timeScale; }
		}
	}

	public static class Application {

		public static string loadedLevelName;
		public static event Action quitting;

		// The browser's stand-in.
		public static void OpenURL (string url) {
			Console.WriteLine ("browser opens " + url);
		}

		public static void Quit () {
			PlayerPrefs.Save ();
			quitting?.Invoke ();
		}
	}

	public static class Screen {

		public static int sleepTimeout;
	}

	public static class SleepTimeout {

		public const int NeverSleep = -1;
	}

	public static class Random {

		static readonly System.Random random = new System.Random ();

		public static float Range (float min, float max) {
			return min + (float) random.NextDouble () * (max - min);
		}

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Debug {

		public static void LogWarning (object message) {
			Console.WriteLine ("warning: " + message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("error: " + message);
		}
	}

	public class Sprite : Object {
	}

	public class RequireComponent : Attribute {

		/// <summary>
		/// The type is ignored and nothing is added here, unlike Unity, which adds the required
		/// component along with the script.
		/// </summary>
		public RequireComponent (Type requiredComponent) {
		}
	}
}
