// Stand-in for the Unity engine's objects and scripts (Unity is not on this machine): only the
// members that the game's scripts, the example and the tests use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		/// <summary>
		/// Runs the routine to its first yield; the engine's frames take it on from there.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartRoutine (routine);
		}
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform = value;
				value.children.Add (this);
			}
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}

	/// <summary>
	/// A new object belongs to the scene that is loaded or being built.
	/// </summary>
	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		internal bool IsUnder (GameObject root)
		{
			for (var t = transform; t != null; t = t.parent)
				if (t == root.transform)
					return true;
			return false;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var added = new T { gameObject = this, name = name };
			components.Add (added);
			return added;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Finds active objects only.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// Showing sends OnEnable (Awake first, once) to the scripts that come into view, hiding
		/// sends OnDisable to those that leave it.
		/// </summary>
		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			var shown = Engine.Scripts (this);
			activeSelf = value;
			if (value) {
				foreach (var script in Engine.Scripts (this))
					Engine.Enable (script);
			} else {
				foreach (var script in shown)
					if (script.awake)
						Engine.Call (script, "OnDisable");
			}
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null);
		}

		public void SendMessage (string methodName, object value)
		{
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ())
				received |= Engine.Call (script, methodName, value);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}
}
