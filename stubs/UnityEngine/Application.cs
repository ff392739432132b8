// Stand-in for Unity's application, time, sound, screen and Android classes (none is on this
// machine): sounds, addresses and Android calls are logged, saved values kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// The index of the loaded scene in the build settings.
		/// </summary>
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		public static void LoadLevel (string name)
		{
			Engine.pending = name;
		}

		public static void LoadLevel (int index)
		{
			LoadLevel (Engine.scenes [index]);
		}

		/// <summary>
		/// Only logs the address. Unity opens it in the device's browser.
		/// </summary>
		public static void OpenURL (string url)
		{
			Debug.Log ("Application.OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Saved values live only in this dictionary for as long as the process runs. Unity writes
		/// them to persistent storage.
		/// </summary>
		static Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return saved.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			saved [key] = value;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object value;
			return saved.TryGetValue (key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			saved [key] = value;
		}

		public static void DeleteAll ()
		{
			saved.Clear ();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		/// <summary>
		/// No sound is played. isPlaying is a settable field that stays true once set, whereas
		/// Unity's is read-only and turns false when the clip ends.
		/// </summary>
		public void Play ()
		{
			isPlaying = true;
			Debug.Log ("AudioSource " + name + " plays");
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class AndroidJavaClass : IDisposable
	{
		string className;

		public AndroidJavaClass (string className)
		{
			this.className = className;
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Debug.Log ("AndroidJavaClass " + className + "." + methodName + " (" + string.Join (", ", args) + ")");
		}

		/// <summary>
		/// No Android here, so no native reference to release.
		/// </summary>
		public void Dispose ()
		{
		}
	}
}
