// The game's scenes as the Unity editor would have saved them: their objects, scripts and the
// values set in the inspector. The order of the names is the build settings' order.
using System.Collections.Generic;
using System.Linq;
using TorlaRa;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Install ()
	{
		// Scene indexes follow this array, so MainMenu is 0, LevelSelection 1, HorseStable 2 and
		// scene1 to scene30 are 3 to 32; scene7, for example, sits at index 9.
		Engine.scenes = new[] { "MainMenu", "LevelSelection", "HorseStable" }.Concat (Enumerable.Range (1, 30).Select (n => "scene" + n)).ToArray ();
		// Engine.Load calls this after it has cleared the previous scene's objects and before it
		// sends Awake, OnEnable and Start.
		Engine.buildScene = Build;
	}

	static void Build (string scene)
	{
		// Any name other than the first three builds the race screen, so scene1 to scene30 all get
		// the same objects. HorseStable gets only an empty "Stable" object.
		if (scene == "MainMenu")
			MainMenu ();
		else if (scene == "LevelSelection")
			LevelSelection ();
		else if (scene == "HorseStable")
			Make ("Stable");
		else
			Race ();
	}

	/// <summary>
	/// The new object registers itself with the loaded scene when it is constructed. Setting the
	/// parent before SetActive means an object built inactive is hidden together with its children.
	/// Its scripts then get no OnEnable at load, and GameObject.Find does not see it.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		var made = new GameObject (name);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.SetActive (active);
		return made;
	}

	static void MainMenu ()
	{
		var ads = Make ("SelteMex").AddComponent<SelteMexInitializer> ();
		ads.appPackage = "com.example.horseracing";
		ads.appName = "Horse Racing";
		ads.AppVersion = "1.0";
		ads.ScreenOrientation = SelteMexInitializer.MyEnumeratedType.LandScape;
		ads.EnableLocalNotification = true;
		ads.NotificationText = "Your horses are rested and ready to race!";
		ads.HoursDelay = 24;
		var promo = Make ("CrossPromo").AddComponent<CrossPromoIcon> ();
		// The icon object is a child of CrossPromo. Its image starts disabled, so the "show"
		// command lists no image until something enables it.
		promo.crossPromoIconImage = Make ("CrossPromoIcon", promo.gameObject).AddComponent<RawImage> ();
		promo.crossPromoIconImage.enabled = false;
		var purchases = Make ("InAppPurchases").AddComponent<AndroidInAppPurchases> ();
		purchases.SKUs = new[] { "coins_1000", "coins_5000" };
		purchases.googlePublicKey = "GOOGLE_PLAY_LICENSE_KEY";
	}

	static void LevelSelection ()
	{
		var screen = Make ("LevelSelection").AddComponent<LevelSelectionScript> ();
		// LevelSelectionScript's audio property finds this AudioSource on its own object, and the
		// arrow test checks that it is playing.
		screen.gameObject.AddComponent<AudioSource> ();
		screen.boardText = Make ("Board").AddComponent<Text> ();
		screen.HomeButton = Make ("HomeButton");
		screen.StableButton = Make ("StableButton");
		screen.LeaguesButton = Make ("LeaguesButton");
		screen.leftButton = Make ("LeftArrow");
		screen.rightButton = Make ("RightArrow");
		screen.mainLeague = Make ("Leagues");
		var buttons = Make ("LeagueButtons", screen.mainLeague);
		Make ("League1Button", buttons);
		// Each lock is a child of its league button, so hiding the button also hides the lock.
		Make ("League2Lock", Make ("League2Button", buttons));
		Make ("League3Lock", Make ("League3Button", buttons));
		// The assignment inside the argument keeps the panel in league1 and its ten cards in
		// League1. Levels 1, 11 and 21 start the three leagues, so the cards are Level1 to
		// Level30.
		screen.League1 = Cards (screen.league1 = Make ("League1", null, false), 1);
		screen.League2 = Cards (screen.league2 = Make ("League2", null, false), 11);
		screen.League3 = Cards (screen.league3 = Make ("League3", null, false), 21);
		// League one skips Level1, so it has nine locks (Level2Lock to Level10Lock). The other two
		// leagues have ten locks each.
		screen.Locks = Locks (screen.League1.Skip (1));
		screen.LocksLeague2 = Locks (screen.League2);
		screen.LocksLeague3 = Locks (screen.League3);
		var tutorial = Make ("Tutorial").AddComponent<tutorialScript> ();
		tutorial.gameObject.AddComponent<AudioSource> ();
		tutorial.levelText = Make ("TutorialText", tutorial.gameObject, false);
		tutorial.levelText.AddComponent<Text> ().text = "Tap a level to race it";
		screen.tutorialScriptHandler = tutorial;
		screen.dontHaveRaces = Make ("DontHaveRacesPopup", null, false);
		screen.loading = Make ("Loading", null, false);
		// SceneLoader's OnEnable loads the scene saved under "Scene" as soon as this overlay is
		// shown.
		screen.loading.AddComponent<SceneLoader> ();
		screen.loadingMM = Make ("LoadingMainMenu", null, false);
	}

	/// <summary>
	/// The ten level buttons of a league's panel, hidden until a card shows two of them.
	/// </summary>
	static GameObject[] Cards (GameObject league, int firstLevel)
	{
		return Enumerable.Range (firstLevel, 10).Select (level => Make ("Level" + level, league, false)).ToArray ();
	}

	static GameObject[] Locks (IEnumerable<GameObject> levels)
	{
		// Each lock is named after its level, such as "Level2Lock". It is created active, so it
		// shows whenever its card does.
		return levels.Select (level => Make (level.name + "Lock", level)).ToArray ();
	}

	/// <summary>
	/// The race screen; the race itself (Player's script) is not part of these scripts.
	/// </summary>
	static void Race ()
	{
		var dialogues = Make ("Dialogues").AddComponent<DialoguesEventListener> ();
		dialogues.pauseMenu = Make ("PauseMenu");
		dialogues.dontHaveRaces = Make ("DontHaveRacesPopup", null, false);
		// Each sound gets its own object, so Music.playSound can start it by handing in that
		// object.
		foreach (var sound in new[] { "Music", "Crowd", "Click", "GunSound", "TimeSound" })
			Make (sound).AddComponent<AudioSource> ();
		Make ("Player");
	}
}
