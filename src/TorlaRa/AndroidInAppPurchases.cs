/*
 * Wraps OpenIAB for consumable Google Play purchases. Start maps each SKU to the same id in the
 * Google store and initializes billing with the public key. PurchaseItem records the SKU and an
 * optional callback in static fields. After a successful purchase the component queries inventory
 * for that SKU, and when the inventory arrives it consumes the purchase and reports success to the
 * callback. Because the SKU and callback are static, one purchase is tracked at a time, and an
 * enabled instance is needed for the event handlers to be subscribed.
 */
using UnityEngine;
using System.Collections.Generic;
using TorlaRa;

namespace TorlaRa
{
	public class AndroidInAppPurchases : MonoBehaviour {

		public string[]	SKUs;
		public string googlePublicKey;
		
		/// <summary>
		/// Holds the last inventory received. It stays null until a query succeeds, and while it is
		/// null consumption does nothing.
		/// </summary>
		static OnePF.Inventory _inventory = null;

		private static string mCurrentPurchasedItem;
		private static IinAppPurchaseEvents callbackObj;

		/// <summary>
		/// Removes each handler before adding it, so enabling again never subscribes a handler
		/// twice. Removing a handler that is not subscribed has no effect.
		/// </summary>
		void OnEnable()
		{
			Debug.Log ("InAppPurchases::Removing Events..");
			OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
			OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
			OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
			OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
			OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
			OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
			OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
			OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
			
			OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
			OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
			OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
			OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
			OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
			OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
			OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
			Debug.Log ("InAppPurchases::Adding Events..");
		}
		
		void OnDisable()
		{
			OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
			OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
			OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
			OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
			OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
			OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
			OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
			OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
			Debug.Log ("InAppPurchases::Removing Events..");
		}
		

		void Start() {
			for (int i=0; i < SKUs.Length; i++) {
				OnePF.OpenIAB.mapSku (SKUs [i], OnePF.OpenIAB_Android.STORE_GOOGLE, SKUs [i]);
			}
			OnePF.Options opts = new OnePF.Options();
			opts.checkInventoryTimeoutMs = 20000;
			opts.discoveryTimeoutMs = 10*1000;
			// Inventory is not checked at init; it is queried only after a purchase succeeds.
			opts.checkInventory = false;
			// Purchases are verified against googlePublicKey, supplied through storeKeys for the
			// Google store.
			opts.verifyMode = OnePF.OptionsVerifyMode.VERIFY_EVERYTHING;
			opts.storeKeys = new Dictionary<string, string>{ {OnePF.OpenIAB_Android.STORE_GOOGLE, googlePublicKey} };
			opts.storeSearchStrategy = OnePF.SearchStrategy.INSTALLER_THEN_BEST_FIT;
			OnePF.OpenIAB.init(opts);
			
		}
		
		
		private static void QueryInventory(string sku){
			Debug.Log("InAppPurchases::QueryInventory");
			OnePF.OpenIAB.queryInventory(new string[]{sku});
		}

		public static void PurchaseItem(string sku, MonoBehaviour context){
			Debug.Log("InAppPurchases::PurchaseItem");
			if(context != null)
			{
				// A context that does not implement IinAppPurchaseEvents sets the callback to
				// null, so success goes unreported. A null context keeps whichever callback was
				// set before.
				callbackObj = context as IinAppPurchaseEvents;
			}
			mCurrentPurchasedItem = sku;
			// The developer payload is empty.
			OnePF.OpenIAB.purchaseProduct(sku, string.Empty);
		}
		
		
		/// <summary>
		/// Consumes sku only if the stored inventory holds a purchase for it. Success is reported
		/// to the callback right after the consume request, without waiting for
		/// consumePurchaseSucceededEvent.
		/// </summary>
		private static void mConsumeProduct(string sku){
			if(_inventory!=null && _inventory.HasPurchase(sku)){
				OnePF.OpenIAB.consumeProduct(_inventory.GetPurchase(sku));
				Debug.Log("InAppPurchases::consumeProduct");
				if(callbackObj != null)
				{
					callbackObj.PurchaseSuccessful(sku);
					Debug.Log("InAppPurchases::callbackObj.PurchaseSuccessful");
				}
			}
		}		

		
		private void  billingSupportedEvent () {
		}
		
		private void  billingNotSupportedEvent (string error) {
			Debug.Log("Billing not Supported. With Error::"+error);
		}
		
		/// <summary>
		/// The SKU to consume comes from the one PurchaseItem recorded, not from anything read out
		/// of the inventory.
		/// </summary>
		private static void  queryInventorySucceededEvent (OnePF.Inventory inventory){
			if(inventory != null)
			{
				_inventory = inventory;
				mConsumeProduct(mCurrentPurchasedItem);
			}
		}
		
		private void  queryInventoryFailedEvent (string error){
			Debug.Log("queryInventoryFailedEvent Failed. With Error::"+error);
		}
		
		/// <summary>
		/// Ignores the purchase argument and queries inventory for the recorded SKU, which leads to
		/// consumption in queryInventorySucceededEvent.
		/// </summary>
		private static void  purchaseSucceededEvent (OnePF.Purchase purchase)
		{
			QueryInventory(mCurrentPurchasedItem);
		}
		
		private  void  purchaseFailedEvent (int errorCode, string errorMessage) {
			Debug.Log("purchaseFailedEvent Failed. With Error::"+errorMessage);
		}
		
		private void  consumePurchaseSucceededEvent (OnePF.Purchase purchase) {
		}
		
		private void  consumePurchaseFailedEvent (string error) {
			Debug.Log("consumePurchaseFailedEvent Failed. With Error::"+error);
		}
		
	}
}
