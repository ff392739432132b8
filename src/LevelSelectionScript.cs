/*
 * Runs a level-select screen whose levels are grouped 1–10, 11–20 and 21–30 into three leagues,
 * with progress read from PlayerPrefs. Awake loads the unlocked count, Start gates the league
 * buttons on the main board, and showLeague opens one league through showLevelSelection, which
 * clears locks, picks a card and shows it with arrows. The arrows step levelCards and redraw,
 * while LevelButtonClick checks the chosen horse and the unlock count, records the level and shows
 * the loading object after a second. showLeague writes both the leagueNumber field and the
 * "leagueNumber" key; unCheckAll reads the key and the other helpers read the field.
 */
using UnityEngine;
using System.Collections;
using ProgressBar;
using SelteMex;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour
{
		/// <summary>
		/// Unlocked level count, read once in Awake and not refreshed while the scene runs; 11 or
		/// more opens league 2 and 21 or more opens league 3.
		/// </summary>
		int totalUnlockedLevels;

		public GameObject leftButton;
		public GameObject rightButton;
		public GameObject dontHaveRaces;
		public GameObject[] League1;
		public GameObject[] League2;
		public GameObject[] League3;
		public GameObject[] Locks;
		public GameObject[] LocksLeague2;
		public GameObject[] LocksLeague3;
		public GameObject loading;
		public GameObject loadingMM;
		/// <summary>
		/// Card index 1–5 within the current league, each card being a pair of level objects; the
		/// arrows move it with no bounds, and a value outside 1–5 shows no pair.
		/// </summary>
		int levelCards;
		/// <summary>
		/// Stays 0 until showLeague sets it, so the helpers that branch on it do nothing before a
		/// league is chosen.
		/// </summary>
		int leagueNumber;
		public GameObject league1;
		public GameObject league2;
		public GameObject league3;
		public GameObject mainLeague;
		public Text boardText;
		public GameObject HomeButton;
		public GameObject StableButton;
		public GameObject LeaguesButton;
		public tutorialScript tutorialScriptHandler;

		/// <summary>
		/// Returns to the main board by hiding the arrows and all league panels.
		/// </summary>
		public void showLeagueScreen ()
		{
				leftButton.SetActive (false);
				rightButton.SetActive (false);
				league1.SetActive (false);
				league2.SetActive (false);
				league3.SetActive (false);
				mainLeague.SetActive (true);
				boardText.text = "Leagues Selection";
				LeaguesButton.SetActive (false);
		}

		void Start ()
		{
				boardText.text = "Leagues Selection";
				LeaguesButton.SetActive (false);	
				leftButton.SetActive (false);
				rightButton.SetActive (false);
				// These two grandchildren of mainLeague block leagues 2 and 3, since showLeague
				// reads their activeInHierarchy. Awake has already run, so with 11 unlocked the
				// league 2 blocker hides and the league 3 one stays.
				mainLeague.transform.GetChild (0).GetChild (1).GetChild (0).gameObject.SetActive (totalUnlockedLevels < 11);
				mainLeague.transform.GetChild (0).GetChild (2).GetChild (0).gameObject.SetActive (totalUnlockedLevels < 21);
		}

		public void showLeague (int leagueNum)
		{
				leagueNumber = leagueNum;
				// Stored so unCheckAll and the arrow logs see the same league as the field.
				PlayerPrefs.SetInt ("leagueNumber", leagueNum);
				if (leagueNum == 1) {
						league1.SetActive (true);
						league2.SetActive (false);
						league3.SetActive (false);
						mainLeague.SetActive (false);
						showLevelSelection ();
						// The tutorial runs only while TutorialGuide is 0; LevelButtonClick sets
						// it to 1 when level 1 is picked.
						if (PlayerPrefs.GetInt ("TutorialGuide", 0) == 0) {
								tutorialScriptHandler.levelTextAndSound ();
						}
				} else if (leagueNum == 2 && !mainLeague.transform.GetChild (0).GetChild (1).GetChild (0).gameObject.activeInHierarchy) {
						print ("jjkhjkhjh");
						league1.SetActive (false);
						league2.SetActive (true);
						league3.SetActive (false);
						mainLeague.SetActive (false);
						showLevelSelection ();
				} else if (leagueNum == 3 && !mainLeague.transform.GetChild (0).GetChild (2).GetChild (0).gameObject.activeInHierarchy) {
						league1.SetActive (false);
						league2.SetActive (false);
						league3.SetActive (true);
						mainLeague.SetActive (false);
						showLevelSelection ();
				}
		}

		/// <summary>
		/// Shared by all three leagues. The locks are refreshed before the card is chosen and shown
		/// with the arrows.
		/// </summary>
		void showLevelSelection ()
		{
				// setLevelCards must run before showUnlockedLevel, which reads levelCards to
				// choose the pair.
				CheckUnlockedLevels ();
				setLevelCards ();
				showUnlockedLevel ();
				leftButton.SetActive (true);
				rightButton.SetActive (true);
				boardText.text = "Level Selection";
				LeaguesButton.SetActive (true);
		}

		void Awake ()
		{
				totalUnlockedLevels = PlayerPrefs.GetInt ("Levels Unlocked", 1);
				print ("league number is  :" + leagueNumber);

				MelrovikAds.logScreen ("Level Selection Scene");
		}

		void Update ()
		{
		}

		/// <summary>
		/// Maps the unlocked count to the card holding it, two levels per card: in league 2 with 15
		/// unlocked, 15 gives card 3, so League2[4] and [5] show. A count outside the league's
		/// range leaves levelCards unchanged, so it keeps the previous card or, on first use, falls
		/// to 1 below.
		/// </summary>
		void setLevelCards ()
		{
				if (leagueNumber == 1) {
						if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 1 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 2) {
								levelCards = 1;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 3 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 4) {
								levelCards = 2;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 5 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 6) {
								levelCards = 3;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 7 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 8) {
								levelCards = 4;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 9 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 10) {
								levelCards = 5;
						}
				} else if (leagueNumber == 2) {
						if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 11 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 12) {
								levelCards = 1;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 13 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 14) {
								levelCards = 2;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 15 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 16) {
								levelCards = 3;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 17 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 18) {
								levelCards = 4;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 19 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 20) {
								levelCards = 5;
						}

				} else if (leagueNumber == 3) {
						if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 21 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 22) {
								levelCards = 1;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 23 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 24) {
								levelCards = 2;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 25 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 26) {
								levelCards = 3;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 27 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 28) {
								levelCards = 4;}
						else if (PlayerPrefs.GetInt ("Levels Unlocked", 1) == 29 || PlayerPrefs.GetInt ("Levels Unlocked", 1) == 30) {
								levelCards = 5;
						}
				}

				if (levelCards == 0) {
						levelCards = 1;
				}
		}

		private void showUnlockedLevel ()
		{
				// Hides the whole league array first so only one pair is visible at a time.
				unCheckAll ();
				if (leagueNumber == 1) {
						if (levelCards == 1) {
								League1 [0].SetActive (true);
								League1 [1].SetActive (true);
						} else if (levelCards == 2) {
								League1 [2].SetActive (true);
								League1 [3].SetActive (true);
						} else if (levelCards == 3) {
								League1 [4].SetActive (true);
								League1 [5].SetActive (true);
						} else if (levelCards == 4) {
								League1 [6].SetActive (true);
								League1 [7].SetActive (true);
						} else if (levelCards == 5) {
								League1 [8].SetActive (true);
								League1 [9].SetActive (true);
						}
				} else if (leagueNumber == 2) {
						if (levelCards == 1) {
								League2 [0].SetActive (true);
								League2 [1].SetActive (true);
						} else if (levelCards == 2) {
								League2 [2].SetActive (true);
								League2 [3].SetActive (true);
						} else if (levelCards == 3) {
								League2 [4].SetActive (true);
								League2 [5].SetActive (true);
						} else if (levelCards == 4) {
								League2 [6].SetActive (true);
								League2 [7].SetActive (true);
						} else if (levelCards == 5) {
								League2 [8].SetActive (true);
								League2 [9].SetActive (true);
						}
				} else if (leagueNumber == 3) {
						if (levelCards == 1) {
								League3 [0].SetActive (true);
								League3 [1].SetActive (true);
						} else if (levelCards == 2) {
								League3 [2].SetActive (true);
								League3 [3].SetActive (true);
						} else if (levelCards == 3) {
								League3 [4].SetActive (true);
								League3 [5].SetActive (true);
						} else if (levelCards == 4) {
								League3 [6].SetActive (true);
								League3 [7].SetActive (true);
						} else if (levelCards == 5) {
								League3 [8].SetActive (true);
								League3 [9].SetActive (true);
						}
				}
		}

		public void leftButtonClicked ()
		{
				// Read only for the log line.
				int LeagueNumber = PlayerPrefs.GetInt ("leagueNumber", 1);

				CheckUnlockedLevels ();
				// audio is the Component shorthand for the AudioSource on this object.
				audio.Play ();
				// Not clamped: from card 1 this gives 0, and showUnlockedLevel then leaves every
				// pair hidden.
				levelCards--;
				showUnlockedLevel ();
				Debug.Log ("League Number = " + LeagueNumber + " Level Cards = " + levelCards);
		}

		public void rightButtonClicked ()
		{
				int LeagueNumber = PlayerPrefs.GetInt ("leagueNumber", 1);

				CheckUnlockedLevels ();
				audio.Play ();
				levelCards++;
				showUnlockedLevel ();
				Debug.Log ("League Number = " + LeagueNumber + " Level Cards = " + levelCards);
		}

		//Remove Unlocked from All
		void unCheckAll ()
		{
				// Reads the stored key, defaulting to 1, rather than the field.
				int LeagueNumber = PlayerPrefs.GetInt ("leagueNumber", 1);
				print ("league number is " + LeagueNumber);
				if (LeagueNumber == 1) {
						foreach (var v in League1) {
								v.SetActive (false);
						}
				} else if (LeagueNumber == 2) {
						foreach (var v in League2) {
								v.SetActive (false);
						}
				} else if (LeagueNumber == 3) {
						foreach (var v in League3) {
								v.SetActive (false);
						}
				}
		}

		/// <summary>
		/// Locks are only ever switched off. League 1 uses i + 1 &lt; total, so 4 unlocked hides
		/// Locks[0..2]; leagues 2 and 3 use &lt;= with offsets 11 and 21, so 13 unlocked hides
		/// LocksLeague2[0..2].
		/// </summary>
		private void CheckUnlockedLevels ()
		{
				if (leagueNumber == 1) {
						for (var i = 0; i < 9; i++) {
								if ((i + 1) < totalUnlockedLevels) {
										Locks [i].SetActive (false);
								}
						}
				} else if (leagueNumber == 2) {
						for (var i = 0; i < 10; i++) {
								if ((i + 11) <= totalUnlockedLevels) {
										LocksLeague2 [i].SetActive (false);
								}
						}
				} else if (leagueNumber == 3) {
						for (var i = 0; i < 10; i++) {
								if ((i + 21) <= totalUnlockedLevels) {
										print ("league3 : " + i);
										LocksLeague3 [i].SetActive (false);
								}
						}
				}
		}

		public void BackButtonClick (int destination)
		{
				audio.Play ();

				// 0 goes to HorseStable and any other value to MainMenu; the Scene key is written
				// before the load.
				if (destination == 0) {
						PlayerPrefs.SetString ("Scene", "HorseStable");
						loadingMM.SetActive (true);
						Application.LoadLevel ("HorseStable");
				} else {
						PlayerPrefs.SetString ("Scene", "MainMenu");
						loadingMM.SetActive (true);
						Application.LoadLevel ("MainMenu");
				}
		}

		public void LevelButtonClick (int levelNum)
		{
				print ("Level#" + levelNum + " " + totalUnlockedLevels);
				audio.Play ();
				// Selected horse index (default 1) picks a per-horse key, whose value also
				// defaults to 1, so a horse with no saved entry passes the check below.
				int index = PlayerPrefs.GetInt ("Horse", 1);
				string horseKey = "raceHourse" + index;
				print (horseKey);
				int val = PlayerPrefs.GetInt (horseKey, 1);
				print (val);
				// A positive value with index 0 still fails and shows the dontHaveRaces panel.
				if (val > 0 && index != 0) {
						print ("can have this racing ");

						// Returning here also skips the tutorial flag at the end of the method;
						// e.g. levelNum 5 with 3 unlocked stops here.
						if (levelNum > totalUnlockedLevels)
								return;
                       
						string levelName = "scene" + levelNum;

						GameConstants.level = "Level" + levelNum;

						PlayerPrefs.SetInt ("CurrentLevel", levelNum);
						PlayerPrefs.SetString ("Scene", levelName);

						MelrovikAds.getInterestitial ("Loading");

						// The scene is not loaded here; the coroutine only shows the loading
						// object after a delay.
						StartCoroutine (wait ());
				} else {
						dontHaveRaces.SetActive (true);
				}
				// Runs after either branch, so picking level 1 clears the tutorial even when the
				// horse check fails.
				if (levelNum == 1 && PlayerPrefs.GetInt ("TutorialGuide", 0) == 0) {
						PlayerPrefs.SetInt ("TutorialGuide", 1);
				}
		}

		IEnumerator wait ()
		{
				// WaitForSeconds counts scaled time, so a timeScale of 0 would hold the loading
				// object back.
				yield return new WaitForSeconds (1f);

				loading.SetActive (true);
		}

		public void backToMainMenuOnSelect ()
		{
				dontHaveRaces.SetActive (false);
				// Hides the panel and goes to HorseStable, recording it as the Scene key first.
				PlayerPrefs.SetString ("Scene", "HorseStable");
				loadingMM.SetActive (true);
				Application.LoadLevel ("HorseStable");
		}

		public void incentivizeUsers ()
		{
		}

		void OnApplicationQuit ()
		{
				Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");

				MelrovikAds.onApplicationQuit ();  
		}

		void OnApplicationPause (bool isPaused)
		{
				MelrovikAds.onApplicationPause (isPaused);

		}

		void OnApplicationResume (bool isPaused)
		{
				// Forwards only when isPaused is true; a false value is dropped.
				if (isPaused) {
						MelrovikAds.onApplicationPause (isPaused);
				}
		}
}
