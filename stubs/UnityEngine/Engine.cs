// Stand-in for the Unity player's loop, which has no public face in Unity: loads a scene, wakes,
// enables, starts and updates the behaviours as Unity does, and runs frames of a fixed step.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public const float step = 0.02f;
		internal const BindingFlags methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static bool loading;

		public static IEnumerable<GameObject> Objects {
			get { return objects.ToArray (); }
		}

		// Ends the old scene but for the objects kept by DontDestroyOnLoad; the new scene's objects
		// wake once Loaded is called, with their fields set, as Unity loads a scene.
		public static void NewScene (string name) {
			foreach (GameObject obj in objects.Where (o => !o.kept).ToArray ()) {
				Destroy (obj);
			}
			Application.loadedLevelName = name;
			loading = true;
		}

		public static void Loaded () {
			loading = false;
			Sync ();
		}

		internal static void Destroy (GameObject obj) {
			obj.destroyed = true;
			obj.components.ForEach (c => c.destroyed = true);
			Sync ();
			objects.Remove (obj);
		}

		// Awake once, then OnEnable or OnDisable on each change of a behaviour's state.
		internal static void Sync () {
			if (loading) {
				return;
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (Live (behaviour) && !behaviour.awake) {
					behaviour.awake = true;
					Call (behaviour, "Awake");
				}
				if (Live (behaviour) != behaviour.active) {
					behaviour.active = !behaviour.active;
					Call (behaviour, behaviour.active ? "OnEnable" : "OnDisable");
				}
			}
		}

		public static void Frame () {
			Time.unscaledTime += step;
			MonoBehaviour[] behaviours = Behaviours ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.active && !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.active && b.started)) {
				Call (behaviour, "Update");
			}
		}

		public static void Run (float seconds) {
			for (int i = (int) Math.Round (seconds / step); i > 0; i--) {
				Frame ();
			}
		}

		static MonoBehaviour[] Behaviours () {
			return objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToArray ();
		}

		static bool Live (MonoBehaviour behaviour) {
			return !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		static void Call (MonoBehaviour behaviour, string message) {
			MethodInfo method = behaviour.GetType ().GetMethod (message, methods, Type.EmptyTypes);
			if (method != null) {
				Invoke (behaviour, method, null);
			}
		}

		// As in Unity, a script's exception is logged and the frame goes on.
		internal static void Invoke (MonoBehaviour behaviour, MethodInfo method, object value) {
			try {
				method.Invoke (behaviour, method.GetParameters ().Select (p => Convert.ChangeType (value, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
			} catch (Exception e) {
				Exception error = e.InnerException ?? e;
				Debug.LogError (error.GetType ().Name + ": " + error.Message);
			}
		}
	}
}
