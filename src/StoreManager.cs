/*
 * Keeps a static coin count mirrored in PlayerPrefs and raises coinsUpdatedEvent after each change
 * so listeners can refresh.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {
 
	public static int totalCoins= 0;
	public delegate void CoinsUpdateStatus();

	public static event CoinsUpdateStatus coinsUpdatedEvent;

	public static int GetCoins() {
		totalCoins = PlayerPrefs.GetInt (StaticVaraiables.Totalcash);
		return totalCoins;
	}

    public static void AddCoins(int _coins, bool toastEnable = true)
    {
		Debug.Log (_coins+" : coins");
        // Reloads the cache from the saved total first, so coins saved elsewhere (rewards, shop,
        // popups) are added to and never overwritten from a stale count.
        totalCoins = GetCoins () + _coins;
		PlayerPrefs.SetInt(StaticVaraiables.Totalcash, totalCoins);

        if (coinsUpdatedEvent != null)
        {
            coinsUpdatedEvent();
        }
    }

    public static void DeductCoins(int coins)
    {
        totalCoins -= coins;
		PlayerPrefs.SetInt(StaticVaraiables.Totalcash, totalCoins);

        if (coinsUpdatedEvent != null)
        {
            coinsUpdatedEvent();
        }
    }
}
