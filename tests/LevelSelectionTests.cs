/*
 * Drives the level selection screen with the same command lines the example player reads. Each
 * "pref" line sets a saved value, "load" rebuilds the scene from scratch, and "click" sends a
 * method with an optional number. The checks then read which objects are active, the board's text,
 * the lock flags and the loaded scene. MelrovikAds' list of asked placements survives reloads,
 * which is why an empty list proves that no ad was asked for.
 */
using System.Linq;
using SelteMex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	static LevelSelectionScript Selection ()
	{
		return Script<LevelSelectionScript> ("LevelSelection");
	}

	static string Board ()
	{
		return Script<Text> ("Board").text;
	}

	static bool[] Locked (GameObject[] locks)
	{
		// The check uses activeSelf, not activeInHierarchy. A lock therefore counts as on even
		// while its hidden card keeps it out of view.
		return locks.Select (lockIcon => lockIcon.activeSelf).ToArray ();
	}

	[Fact]
	public void LeagueOneOpensOnTheNewestCardWithArrowsAndTheTutorialAndGoesBackToThePicker ()
	{
		// The key is every word between "pref" and the last one, so this line stores the int 7
		// under "Levels Unlocked".
		Play ("pref Levels Unlocked 7", "load LevelSelection", "click LevelSelection showLeague 2");
		Assert.Equal ("Leagues Selection", Board ());
		Assert.True (Shown ("League2Lock") && Shown ("League3Lock") && Shown ("Leagues"));
		Play ("click LevelSelection showLeague 1");
		Assert.True (Shown ("League1") && Shown ("LeaguesButton") && !Shown ("Leagues"));
		Assert.Equal ("Level Selection", Board ());
		Assert.Equal (new[] { "Level7", "Level8" }, ShownCards ());
		Assert.True (Shown ("LeftArrow") && Shown ("RightArrow"));
		// The nine locks cover Level2 to Level10. With 7 unlocked, Level2 to Level7 are open (six
		// false) and Level8 to Level10 are locked (three true).
		Assert.Equal (new[] { false, false, false, false, false, false, true, true, true }, Locked (Selection ().Locks));
		Assert.True (Shown ("TutorialText") && Script<AudioSource> ("Tutorial").isPlaying);
		Play ("click LevelSelection showLeagueScreen");
		Assert.True (Shown ("Leagues") && !Shown ("League1") && !Shown ("LeftArrow"));
		Assert.Equal ("Leagues Selection", Board ());
	}

	[Fact]
	public void LeagueOneWithoutItsNewestLevelShowsItsFirstCardAndTheTutorialOnlyOnce ()
	{
		// Level 15 lies outside league one, so the first card is shown. A TutorialGuide of 1 keeps
		// the tutorial hidden.
		Play ("pref Levels Unlocked 15", "pref TutorialGuide 1", "load LevelSelection", "click LevelSelection showLeague 1");
		Assert.Equal (new[] { "Level1", "Level2" }, ShownCards ());
		Assert.False (Shown ("TutorialText"));
	}

	[Fact]
	public void LeagueTwoOpensFromLevelElevenOnItsNewestCard ()
	{
		// Ten unlocked levels still leave league two locked; level 11 is its first.
		Play ("pref Levels Unlocked 10", "load LevelSelection", "click LevelSelection showLeague 2");
		Assert.True (Shown ("League2Lock") && Shown ("Leagues"));
		Play ("pref Levels Unlocked 14", "load LevelSelection", "click LevelSelection showLeague 2");
		Assert.True (Shown ("League2") && !Shown ("Leagues"));
		Assert.Equal (new[] { "Level13", "Level14" }, ShownCards ());
		// The ten locks cover Level11 to Level20. With 14 unlocked, four are open and six locked.
		Assert.Equal (new[] { false, false, false, false, true, true, true, true, true, true }, Locked (Selection ().LocksLeague2));
	}

	[Fact]
	public void LeagueThreeOpensFromLevelTwentyOne ()
	{
		Play ("pref Levels Unlocked 20", "load LevelSelection", "click LevelSelection showLeague 3");
		// At 20 unlocked, league two's lock is gone but league three's remains.
		Assert.True (Shown ("League3Lock") && !Shown ("League2Lock") && Shown ("Leagues"));
		Play ("pref Levels Unlocked 21", "load LevelSelection", "click LevelSelection showLeague 3");
		Assert.True (Shown ("League3") && !Shown ("Leagues"));
		Assert.Equal (new[] { "Level21", "Level22" }, ShownCards ());
		Assert.False (Shown ("Level21Lock"));
		Assert.True (Shown ("Level22Lock"));
	}

	[Fact]
	public void ArrowsStepOneCard ()
	{
		// Cards hold two levels, so one step right moves from 7 and 8 to 9 and 10. Two steps left
		// then reach 5 and 6.
		Play ("pref Levels Unlocked 7", "load LevelSelection", "click LevelSelection showLeague 1", "click LevelSelection rightButtonClicked");
		Assert.True (Script<AudioSource> ("LevelSelection").isPlaying);
		Assert.Equal (new[] { "Level9", "Level10" }, ShownCards ());
		Play ("click LevelSelection leftButtonClicked", "click LevelSelection leftButtonClicked");
		Assert.Equal (new[] { "Level5", "Level6" }, ShownCards ());
	}

	[Fact]
	public void LevelButtonSavesTheRaceAsksForTheAdAndTheLoaderLoadsItASecondLater ()
	{
		// Level 7 is unlocked and its card is shown, so the click saves the race and asks for the
		// "Loading" ad.
		Play ("pref Levels Unlocked 7", "load LevelSelection", "click LevelSelection showLeague 1", "click LevelSelection LevelButtonClick 7");
		Assert.Equal ("Level7", GameConstants.level);
		Assert.Equal (7, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal ("scene7", PlayerPrefs.GetString ("Scene"));
		Assert.Equal (new[] { "Loading" }, MelrovikAds.interstitialsAsked);
		// Wait runs 100 ms frames, so 0.9 s is nine frames and the scene has not changed yet. The
		// tenth frame completes the second and brings scene7.
		Play ("wait 0.9");
		Assert.Equal ("LevelSelection", LoadedScene ());
		Play ("wait 0.1");
		Assert.Equal ("scene7", LoadedScene ());
	}

	[Fact]
	public void LevelButtonIgnoresALockedLevelAndNeedsAHorseWithRaces ()
	{
		// Level 8 is past the 7 unlocked, so even after two seconds nothing is saved under Scene
		// and no ad is asked for.
		Play ("pref Levels Unlocked 7", "load LevelSelection", "click LevelSelection LevelButtonClick 8", "wait 2");
		Assert.Equal ("", PlayerPrefs.GetString ("Scene"));
		Assert.Empty (MelrovikAds.interstitialsAsked);
		Play ("pref Horse 0", "click LevelSelection LevelButtonClick 1");
		Assert.True (Shown ("DontHaveRacesPopup"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TutorialGuide"));
		// Horse 2 with 0 under raceHourse2 also brings up the popup, and no ad is asked for.
		Play ("load LevelSelection", "pref Horse 2", "pref raceHourse2 0", "click LevelSelection LevelButtonClick 2");
		Assert.True (Shown ("DontHaveRacesPopup"));
		Assert.Empty (MelrovikAds.interstitialsAsked);
	}

	[Fact]
	public void BackGoesToTheStableOrTheMainMenuAndThePopupToTheStable ()
	{
		Play ("load LevelSelection", "click LevelSelection BackButtonClick 0");
		Assert.Equal ("HorseStable", LoadedScene ());
		Play ("load LevelSelection", "click LevelSelection BackButtonClick 1");
		Assert.Equal ("MainMenu", LoadedScene ());
		// Despite its name, backToMainMenuOnSelect is expected to lead to HorseStable.
		Play ("load LevelSelection", "click LevelSelection backToMainMenuOnSelect");
		Assert.Equal ("HorseStable", LoadedScene ());
	}
}
