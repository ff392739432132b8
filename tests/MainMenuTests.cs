/*
 * Drives the main menu scene through GameTest's scripted Play steps and checks the call log it
 * returns against the ad, notification and in-app purchase layers, along with state such as
 * Screen.sleepTimeout. The first test runs a second launch with lifecycle steps after the first.
 * The purchase test calls AndroidInAppPurchases directly and flips OpenIAB's static payment flag
 * between two attempts.
 */
using System;
using SelteMex;
using TorlaRa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// The purchase callback lands here; bought stays null until PurchaseSuccessful runs, which
	/// tells a refused purchase from a delivered one.
	/// </summary>
	class Shop : MonoBehaviour, IinAppPurchaseEvents
	{
		public string bought;

		public void PurchaseSuccessful (string sku)
		{
			bought = sku;
		}
	}

	[Fact]
	public void LaunchConfiguresTheAdSdkOnceKeepsTheScreenOnAndSchedulesTheReminder ()
	{
		string log = Play ("load MainMenu");
		Assert.Contains ("MelrovikAds.configAds (False, com.example.horseracing, Horse Racing, 1.0, 0)\nMelrovikAds.init ()\n", log);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Contains ("UnityNotificationManager.SetRepeatingNotification (1, 86400000, Horse Racing, Your horses are rested and ready to race!, Your horses are rested and ready to race!, 86400000, 1, 1, 1, app_icon, app_icon, 16729156, ", log);
		// On the second load configAds must not appear again, and pause, resume and quit forward
		// to the ad SDK in that order.
		log = Play ("load MainMenu", "pause", "resume", "quit");
		Assert.DoesNotContain ("configAds", log);
		Assert.Contains ("MelrovikAds.onApplicationPause (True)\nMelrovikAds.onApplicationPause (False)\nMelrovikAds.onApplicationQuit ()", log);
	}

	[Fact]
	public void CrossPromotionWaitsForThePackagesThenOfflineOnlyLogsAndTheTapOpensTheStorePage ()
	{
		// Without a server reply, no icon URL is built even after three seconds.
		Assert.DoesNotContain ("FINAL URL", Play ("load MainMenu", "wait 3"));
		Environment.SetEnvironmentVariable ("SELTEMEX_SERVER_REPLY", "com.example.derby");
		// Clearing this flag lets the next load initialise the SDK again, so the promotion request
		// runs with the reply set above.
		MelrovikAds.melrovikAdsSdk_initialized = false;
		string log = Play ("load MainMenu", "wait 2", "click CrossPromo CrossPromoClick");
		Assert.Contains ("FINAL URL http://www.promo-host.example/sdk/unity/pelderix3D/icon/com.example.derby.png", log);
		// Offline, the icon is not shown and its RawImage stays disabled, yet the tap still opens
		// the store page for the package named in the reply.
		Assert.Contains ("Internet Not Available", log);
		Assert.False (Script<RawImage> ("CrossPromoIcon").enabled);
		Assert.Contains ("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.derby", log);
	}

	[Fact]
	public void PurchaseIsRefusedUnpaidAndWhenPaidIsConsumedAndReportedToTheCaller ()
	{
		string log = Play ("load MainMenu");
		Assert.Contains ("OpenIAB.mapSku (coins_5000, com.google.play, coins_5000)\nOpenIAB.init", log);
		var shop = new GameObject ("Shop").AddComponent<Shop> ();
		log = Log (() => AndroidInAppPurchases.PurchaseItem ("coins_1000", shop));
		Assert.Contains ("purchaseFailedEvent Failed. With Error::The purchase was not paid", log);
		Assert.Null (shop.bought);
		// Until paysInTests is set, purchases fail; once it is set, the SKU reaches the caller and
		// is consumed, and a later inventory query has nothing left to consume.
		OnePF.OpenIAB.paysInTests = true;
		log = Log (() => AndroidInAppPurchases.PurchaseItem ("coins_1000", shop));
		Assert.Equal ("coins_1000", shop.bought);
		Assert.Contains ("InAppPurchases::consumeProduct", log);
		Assert.DoesNotContain ("consumeProduct", Log (() => OnePF.OpenIAB.queryInventory (new[] { "coins_1000" })));
	}
}
