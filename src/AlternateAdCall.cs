/*
 * Alternates interstitial requests between two placement names per screen. CallInterstitialAd
 * matches the caller's string against a fixed set of substrings and stores a label in PLaceToShow.
 * It then requests either the primary or the alternate placement, depending on that screen's flag,
 * and flips the flag so the next call from the same screen takes the other one. The flags are
 * static, so the alternation carries across scene loads and is shared by every caller.
 */
using UnityEngine;
using  SelteMex;

public class AlternateAdCall{

	public static string PLaceToShow = string.Empty;
	/// <summary>
	/// Each flag starts true, so a screen's first request uses the primary placement. Afterwards,
	/// true means the next call picks the primary placement and false means the alternate.
	/// </summary>
	public static bool MainMenu = true;
	public static bool LevelSelection = true;
	public static bool Gameplay = true;
	public static bool Pause = true;
	public static bool LevelSuccess = true;
	public static bool LevelFail = true;
	public static bool AdFail = true;

	public static void CallInterstitialAd(string Adplace){
		// Checks run in this order and match by substring, and the first hit wins: "Pause" takes
		// the "Paus" branch and "LevelSelection" the "LevelSelect" one. Input matching none of
		// them requests nothing and leaves every flag and PLaceToShow unchanged.
		if (Adplace.Contains("MainM")) {
			if (MainMenu) {
				PLaceToShow = "MainMenu";
				MelrovikAds.getInterestitial ("MainMenu");
			} else {
				PLaceToShow = "AlternateMainMenu";
				MelrovikAds.getInterestitial ("MainMenuAlternate");
			}
			MainMenu = !MainMenu;
		} else if (Adplace.Contains("LevelSelect")) {
			if (LevelSelection) {
				PLaceToShow = "LEvelselect";
				MelrovikAds.getInterestitial ("LevelSelection");
			} else {
				PLaceToShow = "AlternateLevelselect";
				MelrovikAds.getInterestitial ("LevelSelectionAlternate");
			}
			LevelSelection = !LevelSelection;
		} else if (Adplace.Contains("Gamepl")) {
			if (Gameplay) {
				PLaceToShow = "Gameplay";
				MelrovikAds.getInterestitial ("Gameplay");
			} else {
				PLaceToShow = "AlternateGameplay";
				MelrovikAds.getInterestitial ("GameplayAlternate");
			}
			Gameplay = !Gameplay;
		} else if (Adplace.Contains("Paus")) {
			if (Pause) {
				PLaceToShow = "Pause";
				MelrovikAds.getInterestitial ("Pause");
			} else {
				PLaceToShow = "AlternatePause";
				MelrovikAds.getInterestitial ("PauseAlternate");
			}
			Pause = !Pause;
		} else if (Adplace.Contains("LevelSucc")) {
			if (LevelSuccess) {
				PLaceToShow = "Levelsuccess";
				MelrovikAds.getInterestitial ("LevelSuccess");
			} else {
				PLaceToShow = "alternateLevelsucc";
				MelrovikAds.getInterestitial ("LevelSuccessAlternate");
			}
			LevelSuccess = !LevelSuccess;
		} else if (Adplace.Contains("LevelFai")) {
			if (LevelFail) {
				PLaceToShow = "levelFail";
				MelrovikAds.getInterestitial ("LevelFail");
			} else {
				PLaceToShow = "alternateLevelfail";
				MelrovikAds.getInterestitial ("LevelFailAlternate");
			}
			LevelFail = !LevelFail;
		} else if (Adplace.Contains("AdFai")) {
			if (AdFail) {
				PLaceToShow = "adfail";
				MelrovikAds.getInterestitial ("AdFail");
			} else {
				PLaceToShow = "alternateadfail";
				MelrovikAds.getInterestitial ("AdFailAlternate");
			}
			AdFail = !AdFail;
		}
	}


}
