/*
 * Runs a glove upgrade shop for the current fighter, StaticVaraiables.PlayerNo. Ownership is a
 * string preference per fighter with one '0' or '1' per glove slot, seeded as "000". A kit button
 * selects slot GloveNo and equips it if owned, and every click then refreshes the stats, price,
 * highlight and buy or own controls. Buying takes PurchaseAmount from Totalcash and marks the slot
 * owned; without enough cash it closes this page and opens the shop instead.
 */
using UnityEngine;
using System;
using UnityEngine.UI;


/// <summary>
/// Inspector data for one fighter, indexed by PlayerNo. It holds the three glove prices and a
/// GloveDetails array indexed by slot.
/// </summary>
[Serializable]
public class PlayerUpgrades
{
    public string PlayerName = string.Empty;
    public int miAdidasPrice;
    public int miNikePrice;
    public int miNiviaPrice;
    public GloveDetails[] GloveDetails;
}

[Serializable]
public class GloveDetails
{
    public int Speed;
    public int Power;
    public int Weight;
    public string GloveName = string.Empty;
}
public class UpgradePage : MonoBehaviour {

	public PlayerUpgrades [] m_playerUpgardes;
	public Text mtSpeed, mtWeight, mtPower, mtName, mtAdiidasAmt, mtNikeAmont, mtNiviaAmt;
	public GameObject [] KitButtons;
	public GameObject [] BuyButton;
	public GameObject[] OwnImages, OwnTxt;

	/// <summary>
	/// GloveNo is the selected slot, from 0 to 2. PurchaseAmount is that slot's price, recomputed
	/// whenever a click refreshes the page.
	/// </summary>
	private int GloveNo, PurchaseAmount;

	void OnEnable()
	{
		// The key is StaticVaraiables.PlayerUpgrade with the fighter number appended, so each
		// fighter has its own string. The else branch writes the stored string back unchanged.
		if (!PlayerPrefs.HasKey(StaticVaraiables.PlayerUpgrade + StaticVaraiables.PlayerNo))
		{
			PlayerPrefs.SetString(StaticVaraiables.PlayerUpgrade + StaticVaraiables.PlayerNo, "000");

		}
		else 
		{
				PlayerPrefs.SetString(StaticVaraiables.PlayerUpgrade + StaticVaraiables.PlayerNo, PlayerPrefs.GetString(StaticVaraiables.PlayerUpgrade + StaticVaraiables.PlayerNo));
		}

		// The details, price, buy and kit highlight all start at glove 0.
		GloveNo = 0;
		UpdateGloveDetails();
		ButtonEffect(0);
		ActivatingBuyButton(0);
		SettingGlovePrices();
		SettingPriceForGlove();
	}
	/// <summary>
	/// m_playerUpgardes needs an entry for PlayerNo, and each entry needs at least three
	/// GloveDetails, or indexing throws.
	/// </summary>
	void UpdateGloveDetails()
	{
		mtName.text = m_playerUpgardes [StaticVaraiables.PlayerNo].GloveDetails[GloveNo].GloveName;
		mtSpeed.text = m_playerUpgardes [StaticVaraiables.PlayerNo].GloveDetails[GloveNo].Speed.ToString ();
		mtWeight.text = m_playerUpgardes [StaticVaraiables.PlayerNo].GloveDetails[GloveNo].Weight.ToString ();
		mtPower.text = m_playerUpgardes [StaticVaraiables.PlayerNo].GloveDetails[GloveNo].Power.ToString ();
	}
	/// <summary>
	/// Does nothing outside UPGRADE_MODE. Names are lower-cased first, so "Kit1" also matches. A
	/// kit button always selects its slot but equips only an owned one, storing the glove number as
	/// slot + 1. Any other name still runs the refresh at the end.
	/// </summary>
	public void OnButtonClick(string ButtonName)
	{
		ButtonName = ButtonName.ToLower ();
		string ownedGloves = PlayerPrefs.GetString (StaticVaraiables.PlayerUpgrade + StaticVaraiables.PlayerNo);

		if (StaticVaraiables.mMenuState != eMENU_STATE.UPGRADE_MODE)
			return;

		if (ButtonName == "kit1") 
		{
			GloveNo = 0;




			if(ownedGloves.Substring(GloveNo, 1)== "1")
			{
            CharacterUpgrade.Instance.Upgrade1();
			PlayerPrefs.SetInt(StaticVaraiables.PlayerGloveDetails + StaticVaraiables.PlayerNo, 1);
			}

       }
		else if (ButtonName == "kit2") 
		{
			GloveNo = 1;


			if(ownedGloves.Substring(GloveNo, 1)== "1")
			{
            CharacterUpgrade.Instance.Upgrade2();
			PlayerPrefs.SetInt(StaticVaraiables.PlayerGloveDetails + StaticVaraiables.PlayerNo, 2);
			}


        }
		else if (ButtonName == "kit3") 
		{
			GloveNo = 2;


			if(ownedGloves.Substring(GloveNo, 1)== "1")
			{
			CharacterUpgrade.Instance.Upgrade3();
			PlayerPrefs.SetInt(StaticVaraiables.PlayerGloveDetails + StaticVaraiables.PlayerNo, 3);
			}


        }
		else if (ButtonName == "buy") 
		{
			// Uses the price set by the last refresh, which belongs to the slot currently shown.
			PurchaseKitFunction();


		}
		SettingPriceForGlove();
		UpdateGloveDetails();
		ButtonEffect (GloveNo);
		ActivatingBuyButton(GloveNo);
	    UpgradeTexture (GloveNo);
	}
	void ButtonEffect(int No)
	{
		for (int i = 0; i < KitButtons.Length; i++)
		{
			KitButtons[i].GetComponent<RectTransform>().localScale = new Vector3 (0.9f, 0.9f, 0.9f);
			KitButtons[i].GetComponent<Image>().color = new Color(1f,1f,1f,1f);
		}

		KitButtons[No].GetComponent<RectTransform>().localScale = new Vector3 (1f, 1f, 1f);
		KitButtons[No].GetComponent<Image>().color = new Color(1f,1f,0f,1f);
	}
	void SettingGlovePrices()
	{
		mtAdiidasAmt.text = m_playerUpgardes [StaticVaraiables.PlayerNo].miAdidasPrice.ToString();
		mtNikeAmont.text = m_playerUpgardes [StaticVaraiables.PlayerNo].miNikePrice.ToString();
		mtNiviaAmt.text = m_playerUpgardes [StaticVaraiables.PlayerNo].miNiviaPrice.ToString();
	}
	/// <summary>
	/// Hides every buy, own image and own text object, then shows only the pair for slot val,
	/// by that slot's ownership.
	/// </summary>
	void ActivatingBuyButton(int val)
	{
		string ownedGloves = PlayerPrefs.GetString (StaticVaraiables.PlayerUpgrade + StaticVaraiables.PlayerNo);


		for (int i = 0; i < BuyButton.Length; i++) 
		{
			BuyButton[i].SetActive(false);

		}
		for (int i = 0; i < OwnImages.Length; i++) 
		{
			OwnImages[i].SetActive(false);

		}
		for (int i = 0; i < OwnTxt.Length; i++) 
		{
			OwnTxt[i].SetActive(false);

		}
		if (ownedGloves.Substring (val, 1) == "1") 
		{
			BuyButton [val].SetActive (false);
			OwnImages[val].SetActive(false);
			OwnTxt[val].SetActive(true);

		} 
		else 
		{
			BuyButton [val].SetActive (true);
			OwnImages[val].SetActive(true);
			OwnTxt[val].SetActive(false);

		}
	}

	/// <summary>
	/// Maps slots 0, 1 and 2 to the first, second and third price fields. Any other GloveNo keeps
	/// the previous amount.
	/// </summary>
	void SettingPriceForGlove()
	{
		if(GloveNo == 0)
		{
			PurchaseAmount = m_playerUpgardes [StaticVaraiables.PlayerNo].miAdidasPrice;
		}
		else if(GloveNo == 1)
		{
			PurchaseAmount = m_playerUpgardes [StaticVaraiables.PlayerNo].miNikePrice;
		}
		else if(GloveNo == 2)
		{
			PurchaseAmount = m_playerUpgardes [StaticVaraiables.PlayerNo].miNiviaPrice;
		}
		print ("" + PurchaseAmount + " ::::   " + StaticVaraiables.PlayerNo);
	}
	void PurchaseKitFunction()
	{
		// Cash equal to the price is enough to buy. On a shortage the shop opens 0.3 s later
		// through Invoke by method name.
		if (PurchaseAmount > PlayerPrefs.GetInt(StaticVaraiables.Totalcash)) 
		{           


			UI_Manager.Instance.Alphaval();
			UI_Manager.Instance.CloseUpgradePage();
			Invoke ("DelayShowShopepage", 0.3f);

		} 
		else 
		{
			PlayerPrefs.SetInt (StaticVaraiables.Totalcash, (PlayerPrefs.GetInt(StaticVaraiables.Totalcash) - PurchaseAmount));
			
			// Rebuilds the string with only this slot set to '1', so "000" with slot 1 becomes
			// "010".
			string temp = PlayerPrefs.GetString (StaticVaraiables.PlayerUpgrade + StaticVaraiables.PlayerNo);
			char[] tempChar = temp.ToCharArray ();
			tempChar [GloveNo] = '1';
			
			temp = string.Empty;
			for (int i = 0; i < tempChar.Length; i++) 
			{
				temp += tempChar [i];
			}

			PlayerPrefs.SetString (StaticVaraiables.PlayerUpgrade + StaticVaraiables.PlayerNo, temp);

        }
		ActivatingBuyButton (GloveNo);
		CoinsStatus.mee.updateCoins();
	}

	void UpgradeTexture (int Val)
	{
		if (Val == 0) {
			print ("Upgtade1");




		}
		if (Val == 1) {
			print ("Upgtade2");

		}
		if (Val == 2) {
			print ("Upgtade3");

		}
	}
void DelayShowShopepage()

	{
		UI_Manager.Instance.ShowShopePage ();
	}
}
