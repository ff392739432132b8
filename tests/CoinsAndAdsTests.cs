/*
 * Checks the coin balance kept under the Coins pref and the interstitial placements
 * AlternateAdCall asks for, read back from the list MelrovikAds records.
 */
using SelteMex;
using UnityEngine;
using Xunit;

public class CoinsAndAdsTests : GameTest
{
	[Fact]
	public void CoinsAreAddedAndDeductedUnderCoinsClampedAtZero ()
	{
		PlayerPrefs.SetInt ("Coins", 30);
		Assert.Equal (30, Currency.GetCoinAmount ());
		Currency.UpdateCoins (20, false);
		Assert.Equal (50, PlayerPrefs.GetInt ("Coins"));
		// Deducting 80 from 50 would give -30, but the balance is expected to stop at 0.
		Currency.UpdateCoins (80, true);
		Assert.Equal (0, Currency.GetCoinAmount ());
	}

	[Fact]
	public void EachPlacementAlternatesOnItsOwnAndAnUnmatchedOneAsksNothing ()
	{
		foreach (var place in new[] { "Pause", "MainMenu", "Pause", "LevelSelection", "Pause", "Shop" })
			AlternateAdCall.CallInterstitialAd (place);
		// Pause asked three times gives Pause, PauseAlternate, Pause. Shop adds nothing to the
		// list.
		Assert.Equal (new[] { "Pause", "MainMenu", "PauseAlternate", "LevelSelection", "Pause" }, MelrovikAds.interstitialsAsked);
		Assert.Equal ("Pause", AlternateAdCall.PLaceToShow);
	}
}
