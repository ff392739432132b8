/*
 * Gives each xUnit test a shared start and helpers. The constructor resets the static state that
 * scripts and stubs keep across tests, then installs the scenes. Play feeds lines to
 * UnityPlayer.Execute while Log captures console output. The other helpers look up active objects
 * and the loaded scene.
 */
using System;
using System.IO;
using System.Linq;
using SelteMex;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a freshly installed game, as at launch; the lines played are the example's.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		// Unset, so the ad stub's request fails as offline unless a test sets a reply.
		Environment.SetEnvironmentVariable ("SELTEMEX_SERVER_REPLY", null);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Screen.sleepTimeout = 0;
		MelrovikAds.melrovikAdsSdk_initialized = false;
		MelrovikAds.CrossPromoPackages = null;
		MelrovikAds.interstitialsAsked.Clear ();
		OnePF.OpenIAB.paysInTests = false;
		AlternateAdCall.Pause = AlternateAdCall.MainMenu = AlternateAdCall.LevelSelection = true;
		Scenes.Install ();
	}

	/// <summary>
	/// Plays the lines and returns what was logged meanwhile.
	/// </summary>
	protected static string Play (params string[] lines)
	{
		// Exceptions from Execute propagate here, unlike in Main.
		return Log (() => Array.ForEach (lines, line => UnityPlayer.Execute (line)));
	}

	protected static string Log (Action action)
	{
		var was = Console.Out;
		var log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			// Restored in finally so a throwing action leaves console output as it was.
			Console.SetOut (was);
		}
		return log.ToString ();
	}

	protected static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	protected static T Script<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static string LoadedScene ()
	{
		return Engine.scenes [Application.loadedLevel];
	}

	protected static string[] ShownCards ()
	{
		// Checks only levels 1 to 30.
		return Enumerable.Range (1, 30).Select (level => "Level" + level).Where (Shown).ToArray ();
	}
}
