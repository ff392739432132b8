/*
 * Handles the in-race buttons: pause, resume, restart, home, next race and race start.
 * StopGameState and ResumeGameState set the global audio listener volume, its pause flag and
 * Time.timeScale together, so any path leaving a paused scene must restore them. Next and restart
 * first check a stored per-horse race count and show the dontHaveRaces panel instead when it is
 * zero. Several actions reset shared PlayerPrefs keys and the static hurdle counters before
 * loading a scene. Pause and next request alternating interstitials through AlternateAdCall.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialoguesEventListener  : MonoBehaviour {

	public GameObject pauseMenu;
	public GameObject dontHaveRaces;
	/// <summary>
	/// Set while the pause menu is open, so repeated taps neither request another ad nor freeze the
	/// game again. Resume, home and restart clear it.
	/// </summary>
	bool isPauseClicked;

	GameObject musicInGame;
	GameObject clickSound;
	GameObject gunSound;
	GameObject timeSound;
	GameObject crowdInGame;
	// Use this for initialization
	void Awake () {
		// AudioListener settings are global and persist across scene loads, so a scene entered
		// after StopGameState would otherwise start muted and paused.
		AudioListener.volume = 1;
		AudioListener.pause = false;
		// Find returns only active objects with these exact names, and null when none exists, so
		// the sound helpers receive null if a scene lacks one.
		musicInGame = GameObject.Find("Music");
		crowdInGame = GameObject.Find ("Crowd");
		clickSound = GameObject.Find("Click");
		gunSound = GameObject.Find("GunSound");
		timeSound = GameObject.Find("TimeSound");
		Music.playBackgroundMusic(musicInGame);
		// The pause menu starts hidden whatever its saved state in the scene.
		pauseMenu.SetActive(false);
	}
	
	public void pauseClicked()
	{
		Music.playButtonSound(clickSound);
		if(!isPauseClicked){
			AlternateAdCall.CallInterstitialAd("Pause");
			StopGameState();
			isPauseClicked = true;
			pauseMenu.SetActive(true);
		}

	}

	public void StopGameState(){
		Debug.Log("Audio Listener disabled");
		AudioListener.volume = 0;
		AudioListener.pause = true;
		// At timeScale 0, scaled time stops, so physics and WaitForSeconds halt while Update and
		// UI input keep running.
		Time.timeScale = 0;
	}

	public void ResumeGameState(){
		Debug.Log("Audio Listener enabled");
		AudioListener.volume = 1;
		AudioListener.pause = false;
		Time.timeScale = 1;
	}

	public void nextClicked()
	{
		Music.playButtonSound(clickSound);
		string sceneName = PlayerPrefs.GetString("Scene");
		// The horse index defaults to 1; with index 3 the key read is "raceHourse3". A missing key
		// reads as 0, which shows the dontHaveRaces panel instead of advancing.
		int index = PlayerPrefs.GetInt("Horse", 1);
		
		string horseKey = "raceHourse"+index;
		print (horseKey);
		int val = PlayerPrefs.GetInt(horseKey);
		if (val>0){
			print ("can have this racing ");
			AlternateAdCall.CallInterstitialAd("LevelSelection");
		// The one-second wait uses scaled time, so it completes only while timeScale is above
		// zero.
		StartCoroutine(wait(sceneName));
		}
		else{
		dontHaveRaces.SetActive(true);
		}
	}

	/// <summary>
	/// Advances the stored "Scene" key to the following level and loads it after one second, so
	/// "scene7" becomes "scene8". The key is written before the load, so the saved progress already
	/// names the level being entered. Any name outside scene1 to scene30, including an empty
	/// string, loads nothing.
	/// </summary>
	IEnumerator wait(string sceneName)

	{

		yield return new WaitForSeconds(1);



		if(sceneName  == "scene1"){

			PlayerPrefs.SetString("Scene", "scene2");

			Application.LoadLevel("scene2");

		}

		// scene 2

		else if(sceneName  == "scene2"){

			PlayerPrefs.SetString("Scene", "scene3");

			Application.LoadLevel("scene3");

		}

		//scene 3

		else if(sceneName  == "scene3"){

			PlayerPrefs.SetString("Scene", "scene4");

			Application.LoadLevel("scene4");

		}

		// scene 4

		else if(sceneName  == "scene4")

		{

			PlayerPrefs.SetString("Scene", "scene5");

			Application.LoadLevel("scene5");

		}

		else if(sceneName  == "scene5")

		{

			PlayerPrefs.SetString("Scene", "scene6");

			Application.LoadLevel("scene6");

		}

		else if(sceneName == "scene6")

		{

			

			PlayerPrefs.SetString("Scene", "scene7");

			Application.LoadLevel("scene7");

			

		}

		else if(sceneName  == "scene7")

		{

			PlayerPrefs.SetString("Scene", "scene8");

			Application.LoadLevel("scene8");

			

		}

		else if(sceneName == "scene8")

		{

			PlayerPrefs.SetString("Scene", "scene9");

			Application.LoadLevel("scene9");

			

		}

		else if(sceneName == "scene9")

		{

			PlayerPrefs.SetString("Scene", "scene10");

			Application.LoadLevel("scene10");

			

		}

		else if(sceneName == "scene10")

		{

			PlayerPrefs.SetString("Scene", "scene11");

			Application.LoadLevel("scene11");

		}

		else if(sceneName == "scene11")

		{

			PlayerPrefs.SetString("Scene", "scene12");

			Application.LoadLevel("scene12");

		}

		else if(sceneName == "scene12")

		{

			PlayerPrefs.SetString("Scene", "scene13");

			Application.LoadLevel("scene13");

		}

		else if(sceneName == "scene13")

		{

			PlayerPrefs.SetString("Scene", "scene14");

			Application.LoadLevel("scene14");

		}

		else if(sceneName == "scene14")

		{

			PlayerPrefs.SetString("Scene", "scene15");

			Application.LoadLevel("scene15");

		}
		
		else if(sceneName == "scene15")

		{

			PlayerPrefs.SetString("Scene", "scene16");

			Application.LoadLevel("scene16");

		}

		else if(sceneName == "scene16")

		{

			PlayerPrefs.SetString("Scene", "scene17");

			Application.LoadLevel("scene17");

		}

		else if(sceneName == "scene17")

		{

			PlayerPrefs.SetString("Scene", "scene18");

			Application.LoadLevel("scene18");

		}

		else if(sceneName == "scene18")

		{

			PlayerPrefs.SetString("Scene", "scene19");

			Application.LoadLevel("scene19");

		}

		else if(sceneName == "scene19")

		{

			PlayerPrefs.SetString("Scene", "scene20");

			Application.LoadLevel("scene20");

		}

		else if(sceneName == "scene20")

		{

			PlayerPrefs.SetString("Scene", "scene21");

			Application.LoadLevel("scene21");

		}

		else if(sceneName == "scene21")

		{

			PlayerPrefs.SetString("Scene", "scene22");

			Application.LoadLevel("scene22");

		}

		else if(sceneName == "scene22")

		{

			PlayerPrefs.SetString("Scene", "scene23");

			Application.LoadLevel("scene23");

		}

		else if(sceneName == "scene23")

		{

			PlayerPrefs.SetString("Scene", "scene24");

			Application.LoadLevel("scene24");

		}

		else if(sceneName == "scene24")

		{

			PlayerPrefs.SetString("Scene", "scene25");

			Application.LoadLevel("scene25");

		}

		else if(sceneName == "scene25")

		{

			PlayerPrefs.SetString("Scene", "scene26");

			Application.LoadLevel("scene26");

		}

		else if(sceneName == "scene26")

		{

			PlayerPrefs.SetString("Scene", "scene27");

			Application.LoadLevel("scene27");

		}

		else if(sceneName == "scene27")

		{

			PlayerPrefs.SetString("Scene", "scene28");

			Application.LoadLevel("scene28");

		}

		else if(sceneName == "scene28")

		{

			PlayerPrefs.SetString("Scene", "scene29");

			Application.LoadLevel("scene29");

		}

		else if(sceneName == "scene29")

		{

			PlayerPrefs.SetString("Scene", "scene30");

			Application.LoadLevel("scene30");

		}

		else if(sceneName == "scene30")

		{

			// The last level has no successor, so it stores and reloads itself.
			PlayerPrefs.SetString("Scene", "scene30");

			Application.LoadLevel("scene30");

		}




	}

	public void backToMainMenuOnSelect()
	{
		dontHaveRaces.SetActive(false);
		// Time and audio are global, so they are restored before leaving or the stable scene would
		// start frozen and silent.
		ResumeGameState();
		PlayerPrefs.SetString("Scene", "HorseStable");
		Application.LoadLevel("HorseStable");

	}
	public void resumeClicked()
	{
		Music.playButtonSound(clickSound);
		// Undoes StopGameState and clears isPauseClicked so the next pause tap is handled again.
		ResumeGameState();
		pauseMenu.SetActive(false);
		isPauseClicked = false;
		
	}

	/// <summary>
	/// Per-race coin and total counts and both static hurdle counters are cleared because statics
	/// survive a scene load. timeScale and the audio listener must be restored here or the main menu
	/// would start frozen and silent.
	/// </summary>
	public void homeClicked()
	{
		PlayerPrefs.SetInt("TotalCalculation", 0);
		PlayerPrefs.SetInt("CoinsCount", 0);
		Music.playButtonSound(clickSound);
		isPauseClicked = false;
		ResumeGameState();
		HurdleCrossCheck.counter = 0;
		HurldeCollision.counter = 0;
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Reloads the current level after the same per-horse race check as nextClicked. It resets race
	/// totals and the static hurdle counters first, because statics survive the reload. Only
	/// timeScale is restored here, and the reloaded scene's Awake resets the listener volume and
	/// pause flag.
	/// </summary>
	public void restartClicked()
	{
		int index = PlayerPrefs.GetInt("Horse", 1);
		
		string horseKey = "raceHourse"+index;
		print (horseKey);
		int val = PlayerPrefs.GetInt(horseKey);
		if (val>0){
			print ("can have this racing ");
			PlayerPrefs.SetInt("TotalCalculation", 0);
			PlayerPrefs.SetInt("CoinsCount", 0);
			Music.playButtonSound(clickSound);
			isPauseClicked = false;
			Debug.Log("Audio Listener enabled");
			Time.timeScale = 1;
			HurdleCrossCheck.counter = 0;
			HurldeCollision.counter = 0;
			// Application.loadedLevel is the build index of the running scene, so this restarts
			// the same level.
			Application.LoadLevel(Application.loadedLevel);
		}
		else{
			dontHaveRaces.SetActive(true);
		}
	}

	/// <summary>
	/// Resets the per-race keys and the GameOver flag and plays the start sound. It then messages
	/// the object named Player to begin and to apply the stored music flag. An active object with
	/// that name must exist, since Find returns null otherwise.
	/// </summary>
	public void startGame()
	{
		PlayerPrefs.SetInt("TotalCalculation", 0);
		PlayerPrefsX.SetBool("GameOver",false);
		PlayerPrefs.SetInt("CoinsCount", 0);
		Music.playSound(gunSound);
		GameObject player = GameObject.Find("Player");
		player.SendMessage("startGame");
		player.SendMessage("setBoolean", PlayerPrefsX.GetBool("music"));
	}

	public void playTimeSound()
	{
		// Uses the object found by the name TimeSound in Awake.
		Music.playSound(timeSound);

	}

}
