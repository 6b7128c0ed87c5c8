/*
 * The coin counter. Every change of the saved total is followed by updateCoins, which reads the
 * saved total through StoreManager.GetCoins, so StoreManager's cached count meets the saved total
 * here as well, and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsStatus : MonoBehaviour {

	public static CoinsStatus mee;
	public Text mtCoinsText;

	void OnEnable () {
		mee = this;
		updateCoins ();
	}

	public void updateCoins () {
		mtCoinsText.text = StoreManager.GetCoins ().ToString ();
	}
}
