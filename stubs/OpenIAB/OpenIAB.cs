// Stand-in for the OpenIAB billing plug-in and the app store behind it (neither is on this
// machine). Every purchase answers unpaid, unless a test sets paysInTests itself; a paid purchase
// is owned until it is consumed. Answers come at once through OpenIABEventManager.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OpenIABEventManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<OnePF.Inventory> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<OnePF.Purchase> purchaseSucceededEvent;
	public static Action<int, string> purchaseFailedEvent;
	public static Action<OnePF.Purchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

namespace OnePF
{
	public class OpenIAB
	{
		public static bool paysInTests;
		static Dictionary<string, Purchase> owned = new Dictionary<string, Purchase> ();

		public static void mapSku (string sku, string storeName, string storeSku)
		{
			// Only logs, and the SKU is not mapped. The real plug-in records the store SKU.
			Debug.Log ("OpenIAB.mapSku (" + sku + ", " + storeName + ", " + storeSku + ")");
		}

		/// <summary>
		/// The options are ignored and billing is reported as supported at once. The real plug-in
		/// connects to the store first.
		/// </summary>
		public static void init (Options options)
		{
			Debug.Log ("OpenIAB.init");
			OpenIABEventManager.billingSupportedEvent?.Invoke ();
		}

		public static void queryInventory (string[] skus)
		{
			var inventory = new Inventory ();
			foreach (var sku in skus)
				if (owned.ContainsKey (sku))
					inventory.purchases [sku] = owned [sku];
			OpenIABEventManager.queryInventorySucceededEvent?.Invoke (inventory);
		}

		public static void purchaseProduct (string sku, string developerPayload)
		{
			Debug.Log ("OpenIAB.purchaseProduct (" + sku + ")");
			// Without paysInTests, every purchase fails. No store dialog appears and
			// developerPayload is unused.
			if (!paysInTests) {
				OpenIABEventManager.purchaseFailedEvent?.Invoke (1, "The purchase was not paid");
				return;
			}
			owned [sku] = new Purchase { Sku = sku };
			OpenIABEventManager.purchaseSucceededEvent?.Invoke (owned [sku]);
		}

		public static void consumeProduct (Purchase purchase)
		{
			owned.Remove (purchase.Sku);
			OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke (purchase);
		}
	}

	public class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Options
	{
		public int checkInventoryTimeoutMs;
		public int discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public enum OptionsVerifyMode
	{
		VERIFY_EVERYTHING
	}

	public enum SearchStrategy
	{
		INSTALLER_THEN_BEST_FIT
	}

	public class Inventory
	{
		internal Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase> ();

		public bool HasPurchase (string sku)
		{
			return purchases.ContainsKey (sku);
		}

		public Purchase GetPurchase (string sku)
		{
			return purchases [sku];
		}
	}

	public class Purchase
	{
		public string Sku;
	}
}
