/*
 * Labels a button with the saved price of the allSkus entry at InAppCount, or "Buy".
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppTexts : MonoBehaviour {
	public static InAppTexts myScript;
	public Text Text_InAppPrice;
	public int InAppCount;
	void Awake(){
		myScript = this;
	}

	// Use this for initialization
	void Start () {
		Text_InAppPrice.text = PlayerPrefs.GetString (InAppPurchaseManager.allSkus [InAppCount], "Buy");
	}
}
