// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo): no store and no network. A query answers with the store's price of each queried
// sku that the price table (Prices, the store's data that the host sets) holds. It always answers
// unpaid: a query finds no purchases, and consuming fails. Only test code sets GoogleIAB.Paid;
// then every queried sku comes back owned, and consuming succeeds, so the game's own handlers run.
using UnityEngine;
using System;
using System.Collections.Generic;

public class GooglePurchase {
	public string productId;
}

public class GoogleSkuInfo {
	public string productId;
	public string price;
}

public class GoogleIAB {
	public static bool Paid;
	public static Dictionary<string, string> Prices = new Dictionary<string, string> ();

	public static void init (string publicKey) {
		Debug.Log ("Billing: started (no store)");
	}

	public static void queryInventory (string[] skus) {
		List<GooglePurchase> purchases = new List<GooglePurchase> ();
		List<GoogleSkuInfo> prices = new List<GoogleSkuInfo> ();
		foreach (string sku in skus) {
			string price;
			if (Prices.TryGetValue (sku, out price)) {
				prices.Add (new GoogleSkuInfo { productId = sku, price = price });
			}
			if (Paid) {
				purchases.Add (new GooglePurchase { productId = sku });
			}
		}
		Debug.Log ("Billing: queried " + skus.Length + " skus, " + prices.Count + " prices, " + purchases.Count + " owned");
		GoogleIABManager.QueryInventorySucceeded (purchases, prices);
	}

	public static void consumeProduct (string sku) {
		if (Paid) {
			Debug.Log ("Billing: consumed " + sku);
			GoogleIABManager.ConsumePurchaseSucceeded (new GooglePurchase { productId = sku });
		} else {
			Debug.Log ("Billing: cannot consume " + sku + ", not owned");
			GoogleIABManager.ConsumePurchaseFailed ("item not owned: " + sku);
		}
	}
}

public class GoogleIABManager {
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void QueryInventorySucceeded (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		if (queryInventorySucceededEvent != null) {
			queryInventorySucceededEvent (purchases, skus);
		}
	}

	internal static void ConsumePurchaseSucceeded (GooglePurchase purchase) {
		if (consumePurchaseSucceededEvent != null) {
			consumePurchaseSucceededEvent (purchase);
		}
	}

	internal static void ConsumePurchaseFailed (string error) {
		if (consumePurchaseFailedEvent != null) {
			consumePurchaseFailedEvent (error);
		}
	}
}
