// Stand-in for Unity's Object, Component, Transform, MonoBehaviour and GameObject: the members
// that the scripts, the start and the tests call. Engine.cs runs their lifecycle.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object tests false.
		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}

		public static void Destroy (Object obj) {
			Engine.Destroy ((GameObject) obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			(target as GameObject ?? ((Component) target).gameObject).kept = true;
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {

		public Transform parent;
	}

	public class MonoBehaviour : Component {

		internal bool awake, active, started;
	}

	public class GameObject : Object {

		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) {
			if (activeSelf != value) {
				activeSelf = value;
				Engine.Sync ();
			}
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			Engine.Sync ();
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Unity finds active objects only.
		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		// Unlike Unity, a value is converted to the parameter's type, so that the start can pass typed words.
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ()) {
				MethodInfo method = behaviour.GetType ().GetMethod (methodName, Engine.methods);
				if (method != null) {
					received = true;
					Engine.Invoke (behaviour, method, value);
				}
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
