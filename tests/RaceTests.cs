/*
 * Loads race scenes through scripted Play steps and clicks handlers on the Dialogues object. The
 * tests then check music and sound playback, Time.timeScale, AudioListener state, scene loads,
 * saved prefs and the interstitials recorded in MelrovikAds.interstitialsAsked. Some tests set
 * static hurdle counters before playing, so they can see whether later steps reset them. The
 * nested Rider component is added to Player to record, in order, the messages the race start sends
 * it.
 */
using System.Collections.Generic;
using SelteMex;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// heard keeps arrival order, so the test can check that startGame comes before the music flag.
	/// </summary>
	class Rider : MonoBehaviour
	{
		public List<object> heard = new List<object> ();

		void startGame ()
		{
			heard.Add ("startGame");
		}

		void setBoolean (bool music)
		{
			heard.Add (music);
		}
	}

	[Fact]
	public void RaceStartsWithTheMusicThenTheGunAndTellsThePlayer ()
	{
		// TotalCalculation 9 and GameOver 1 are seeded so the test can see startGame reset them to
		// 0 and false; music 1 makes the music play and reach setBoolean as true.
		Play ("pref TotalCalculation 9", "pref GameOver 1", "pref music 1", "load scene1");
		Assert.True (Script<AudioSource> ("Music").isPlaying);
		Assert.False (Shown ("PauseMenu"));
		var rider = GameObject.Find ("Player").AddComponent<Rider> ();
		Play ("click Dialogues startGame");
		Assert.True (Script<AudioSource> ("GunSound").isPlaying);
		Assert.Equal (new object[] { "startGame", true }, rider.heard);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCalculation"));
		Assert.False (PlayerPrefsX.GetBool ("GameOver"));
		Play ("click Dialogues playTimeSound");
		Assert.True (Script<AudioSource> ("TimeSound").isPlaying);
	}

	[Fact]
	public void PauseStopsTheRaceOnceForRepeatedTapsAndResumeGoesOn ()
	{
		// A repeated pause tap must not ask for a second interstitial. After a resume, the next
		// pause asks for the PauseAlternate placement instead.
		Play ("load scene3", "click Dialogues pauseClicked", "click Dialogues pauseClicked");
		Assert.Equal (new[] { "Pause" }, MelrovikAds.interstitialsAsked);
		Assert.True (Time.timeScale == 0 && AudioListener.pause && Shown ("PauseMenu"));
		Play ("click Dialogues resumeClicked");
		Assert.True (Time.timeScale == 1 && !AudioListener.pause && !Shown ("PauseMenu"));
		Play ("click Dialogues pauseClicked");
		Assert.Equal (new[] { "Pause", "PauseAlternate" }, MelrovikAds.interstitialsAsked);
	}

	[Fact]
	public void NextSavesAndLoadsTheFollowingRaceASecondLater ()
	{
		// With two races saved, next asks for the LevelSelection interstitial. After 0.9 seconds
		// scene3 is still loaded; at 1.0 seconds scene4 is loaded and saved as Scene.
		Play ("pref raceHourse1 2", "pref Scene scene3", "load scene3", "click Dialogues nextClicked", "wait 0.9");
		Assert.Equal (new[] { "LevelSelection" }, MelrovikAds.interstitialsAsked);
		Assert.Equal ("scene3", LoadedScene ());
		Play ("wait 0.1");
		Assert.Equal ("scene4", LoadedScene ());
		Assert.Equal ("scene4", PlayerPrefs.GetString ("Scene"));
	}

	[Fact]
	public void NextWaitsWhilePausedRepeatsTheLastRaceAndNeedsRaces ()
	{
		// Pausing holds a pending next: the same Dialogues object survives three seconds. After
		// resume, scene30 is reloaded rather than advanced, and with no races left the popup
		// appears instead.
		Play ("pref raceHourse1 2", "pref Scene scene30", "load scene30");
		var race = GameObject.Find ("Dialogues");
		Play ("click Dialogues pauseClicked", "click Dialogues nextClicked", "wait 3");
		Assert.Same (race, GameObject.Find ("Dialogues"));
		Play ("click Dialogues resumeClicked", "wait 1");
		Assert.NotSame (race, GameObject.Find ("Dialogues"));
		Assert.Equal ("scene30", LoadedScene ());
		Play ("pref raceHourse1 0", "click Dialogues nextClicked", "wait 2");
		Assert.True (Shown ("DontHaveRacesPopup"));
	}

	[Fact]
	public void HomeAndRestartClearTheRaceAndRestartNeedsRaces ()
	{
		// Both counters start at 4 so the test can see that home resets them to 0, along with time
		// scale, audio and CoinsCount.
		HurdleCrossCheck.counter = HurldeCollision.counter = 4;
		Play ("pref CoinsCount 7", "load scene5", "click Dialogues pauseClicked", "click Dialogues homeClicked");
		Assert.Equal ("MainMenu", LoadedScene ());
		Assert.True (Time.timeScale == 1 && HurdleCrossCheck.counter == 0 && HurldeCollision.counter == 0);
		Assert.True (AudioListener.volume == 1 && !AudioListener.pause);
		Assert.Equal (0, PlayerPrefs.GetInt ("CoinsCount"));
		HurdleCrossCheck.counter = 4;
		// Restart with no races only shows the popup and leaves the counter at 4; with one race it
		// reloads scene5 and resets the counter.
		Play ("load scene5", "click Dialogues restartClicked");
		Assert.True (Shown ("DontHaveRacesPopup"));
		Assert.Equal (4, HurdleCrossCheck.counter);
		var race = GameObject.Find ("Dialogues");
		Play ("pref raceHourse1 1", "click Dialogues pauseClicked", "click Dialogues restartClicked");
		Assert.NotSame (race, GameObject.Find ("Dialogues"));
		Assert.Equal ("scene5", LoadedScene ());
		Assert.True (Time.timeScale == 1 && HurdleCrossCheck.counter == 0);
		// From the popup, backToMainMenuOnSelect goes to HorseStable with time scale and audio
		// restored.
		Play ("pref raceHourse1 0", "click Dialogues pauseClicked", "click Dialogues restartClicked", "click Dialogues backToMainMenuOnSelect");
		Assert.Equal ("HorseStable", LoadedScene ());
		Assert.True (Time.timeScale == 1 && AudioListener.volume == 1 && !AudioListener.pause);
	}
}
