/*
 * Grants coin packs: a button passes its pack name, which maps to a fixed coin amount added to the
 * saved total.
 */
using UnityEngine;

public class Shoppage : MonoBehaviour {

    public void OnbuttonClick(string ButtonName)
    {
        // Lowercased so "Pack3" still matches; an unknown name adds nothing.
        ButtonName = ButtonName.ToLower();

        if (ButtonName == "pack1")
        {
            AddcashFunction(10000);
        }
        else if (ButtonName == "pack2")
        {
            AddcashFunction(25000);
        }
        else if (ButtonName == "pack3")
        {
            AddcashFunction(50000);
        }
        else if (ButtonName == "pack4")
        {
            AddcashFunction(75000);
        }
        else if (ButtonName == "pack5")
        {
            AddcashFunction(100000);
        }
    }
    public void AddcashFunction(int Amount)
    {
        // Adds to the stored total, then refreshes the coin display.
        PlayerPrefs.SetInt(StaticVaraiables.Totalcash, PlayerPrefs.GetInt(StaticVaraiables.Totalcash) + Amount);
        CoinsStatus.mee.updateCoins();
    }

}
