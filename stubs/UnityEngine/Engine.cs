// Stand-in for the Unity player's loop (Unity is not on this machine). The host (the example or a
// test) hands in the scenes of the build settings and builds their objects; loading a scene ends
// the objects before it and sends Awake, OnEnable and Start to the scripts of the active objects.
// Time passes only when the host calls Wait. A load asked for during an event happens at the end
// of that event's frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static string[] scenes = new string[0];
		public static Action<string> buildScene;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static int loadedLevel = -1;
		internal static string pending;
		static List<Routine> routines = new List<Routine> ();
		static long scaledMs;

		class Routine
		{
			public IEnumerator body;
			public long wakeMs;
		}

		public static void Load (string scene)
		{
			pending = null;
			int index = Array.IndexOf (scenes, scene);
			if (index < 0) {
				Debug.Log ("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (var script in Scripts (null))
				if (script.awake)
					Call (script, "OnDisable");
			objects.Clear ();
			routines.Clear ();
			loadedLevel = index;
			buildScene (scene);
			var loaded = Scripts (null);
			foreach (var script in loaded)
				if (script.gameObject.activeInHierarchy)
					Enable (script);
			foreach (var script in loaded)
				if (script.gameObject.activeInHierarchy)
					Call (script, "Start");
		}

		/// <summary>
		/// Runs frames of a tenth of a second each, in which the coroutines that are due go on.
		/// </summary>
		public static void Wait (float seconds)
		{
			for (int frame = (int)Math.Round (seconds * 10); frame > 0; frame--) {
				scaledMs += (long)(100 * Time.timeScale);
				foreach (var routine in routines.ToArray ()) {
					if (routine.wakeMs <= scaledMs) {
						routines.Remove (routine);
						Step (routine);
					}
				}
				EndOfFrame ();
			}
		}

		/// <summary>
		/// Sends an application message, such as OnApplicationPause, to every active script.
		/// </summary>
		public static void Send (string message, params object[] args)
		{
			foreach (var script in Scripts (null))
				Call (script, message, args);
			EndOfFrame ();
		}

		public static void EndOfFrame ()
		{
			while (pending != null)
				Load (pending);
		}

		internal static void StartRoutine (IEnumerator body)
		{
			Step (new Routine { body = body });
		}

		static void Step (Routine routine)
		{
			if (!routine.body.MoveNext ())
				return;
			var delay = routine.body.Current as WaitForSeconds;
			routine.wakeMs = scaledMs + (delay == null ? 0 : (long)(delay.seconds * 1000));
			routines.Add (routine);
		}

		internal static List<MonoBehaviour> Scripts (GameObject root)
		{
			return objects.Where (o => o.activeInHierarchy && (root == null || o.IsUnder (root)))
				.SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (script => script.enabled).ToList ();
		}

		internal static void Enable (MonoBehaviour script)
		{
			if (!script.awake) {
				script.awake = true;
				Call (script, "Awake");
			}
			Call (script, "OnEnable");
		}

		/// <summary>
		/// Calls the named method, public or not, as Unity does; an exception is logged, not thrown.
		/// </summary>
		internal static bool Call (MonoBehaviour script, string method, params object[] args)
		{
			var found = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null)
				return false;
			try {
				found.Invoke (script, found.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}
	}
}
