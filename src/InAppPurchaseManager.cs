/*
 * Connects the game to Google Play in-app billing. Start initialises the billing plugin,
 * subscribes handlers to its events and queries the inventory after 5 seconds. Unlock products
 * grant their unlock as soon as the purchase succeeds. Coin packs are consumed, and they pay out
 * only when the consume succeeds. A successful inventory query saves each product's price string
 * in PlayerPrefs under its product id, and any purchase already owned at that time is sent to be
 * consumed.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour {

	public static string pricesArrayKey = "pricesArrayKey";
	/// <summary>
	/// The order of entries matters. Indexes 0 to 2 are unlocks handled on purchase, 3 to 7 are
	/// coin packs paid on consume, and 8 grants the same unlock as 2. InAppTexts also picks its
	/// entry by index.
	/// </summary>
	public static string[] allSkus = new string[9] {
					"com.galvidor.boxing3drealpunchgames.unlockalllevels",
					"com.galvidor.boxing3drealpunchgames.unlockallcharacters",
					"com.galvidor.boxing3drealpunchgames.unlockalllevelsandcharacters",

					"com.galvidor.boxing3drealpunchgames.pack1",
					"com.galvidor.boxing3drealpunchgames.pack2",
					"com.galvidor.boxing3drealpunchgames.pack3",
					"com.galvidor.boxing3drealpunchgames.pack4",
					"com.galvidor.boxing3drealpunchgames.pack5",
					"com.galvidor.boxing3drealpunchgames.discount1"
	};

	public static List<string> prices = new List<string>();

	/// <summary>
	/// Holds the product list from the last successful inventory query; it stays null until one
	/// arrives.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;

	void Start () {
			
		string[] existingArray = {"1","2","3"};
		// These values are written under pricesArrayKey whatever the store returns; the real
		// prices are stored under each product id instead.
		PlayerPrefsX.SetStringArray (pricesArrayKey, existingArray);
						string tempData = "your public key from the Android developer portal here";
						tempData = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
						GoogleIAB.init (tempData);
						GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
						GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent; 
						GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
						GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
						GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
						GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
						GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
						GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
						Invoke ("initQueryInventory", 5f);
		}
	#region "In App Events"
		void initQueryInventory ()
		{
		GoogleIAB.queryInventory (allSkus);
		}
		// This event is fired after the billing service connected correctly
		void billingSupportedEvent ()
		{
			Debug.Log ("Renlatia billingSupportedEvent");
		}
	
		// This event is fired after the billing service didn't initialize correctly
		void billingNotSupportedEvent (string error)
		{
			Debug.Log ("Renlatia billingNotSupportedEvent: " + error);
		}
	
		// This event is fired after a product was purchased correctly
		void purchaseSucceededEvent (GooglePurchase purchase)
		{
			
		Debug.Log ("Renlatia purchased Item=" + purchase.productId);
		// These checks are separate ifs and only the last one has an else. So every product other
		// than allSkus[8], including indexes 0 to 2, is passed to consumeProduct, and coin packs
		// are rewarded when that consume succeeds.
		if (purchase.productId == allSkus [0]) {
			AdsManager.myScript.UnlockAll_Levels ();
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				}
		if (purchase.productId == allSkus [1]) {
			AdsManager.myScript.UnlockAll_Upgrades ();
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				}
		if (purchase.productId == allSkus [2]) {
			AdsManager.myScript.UnlockAll_UpgradesnLevels ();
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				}
		if (purchase.productId == allSkus [8]) {
			AdsManager.myScript.UnlockAll_UpgradesnLevels ();
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
				}else {
			GoogleIAB.consumeProduct (purchase.productId);
		}
		// Sends one analytics event with the product id for every successful purchase.
		AppsFlyerTrackerCallbacks.TrackEvent ("InApp", new string[] { purchase.productId }, new string[] { "purchased" });
		}
	
		// This event is fired after a purchase failed
		void purchaseFailedEvent (string error, int response)
		{
			Debug.Log ("purchaseFailedEvent: " + error + ", response: " + response);
		// Re-querying after a failure consumes any product that turns out to be owned, which can
		// pay out a coin pack through consumePurchaseSucceededEvent.
		GoogleIAB.queryInventory (allSkus);
		}
	
		// This event is fired after a queryInventory call failed
		void queryInventoryFailedEvent (string error)
		{
		}
	
		// This event is fired after a queryInventory call succeeded
		void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			storeProducts = skus;
		foreach (GooglePurchase purchase in purchases) {
			Debug.Log ("Renlatia found owned Item Warning..###" + purchase.productId);
			GoogleIAB.consumeProduct (purchase.productId);
		}
		foreach (GoogleSkuInfo s in skus) {
			// The price is the store's formatted string. InAppTexts reads it back with "Buy" as
			// the default, so labels stay "Buy" until a query has succeeded.
			PlayerPrefs.SetString (s.productId, s.price);
			Debug.Log ("-- "+"Found items prices "+PlayerPrefs.GetString(s.productId)+" "+ s.productId);
		}

	}
	
		// This event is fired after a consumePurchase call succeeded
		void consumePurchaseSucceededEvent (GooglePurchase purchase)
		{
		// Pack 1 to pack 5 pay 10000, 25000, 50000, 75000 and 100000 coins; consuming any other
		// product pays nothing here.
		if (purchase.productId == allSkus [3]) {
				AdsManager.myScript.InAppPacks_Succes (10000);
		} else if (purchase.productId == allSkus [4]) {
				AdsManager.myScript.InAppPacks_Succes (25000);
		} else if (purchase.productId == allSkus [5]) {
				AdsManager.myScript.InAppPacks_Succes (50000);
		} else if (purchase.productId == allSkus [6]) {
				AdsManager.myScript.InAppPacks_Succes (75000);
		} else if (purchase.productId == allSkus [7]) {
				AdsManager.myScript.InAppPacks_Succes (100000);
			}

		}
	
		// This event is fired after a consumePurchase call failed
		void consumePurchaseFailedEvent (string error)
		{
			Debug.Log ("consumePurchaseFailedEvent: " + error);
		}

		#endregion
	}
