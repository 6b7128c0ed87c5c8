/*
 * Drives the fighter selection screen: it fills two stat panels from inspector arrays, one for the
 * player's fighter and one for the opponent, and decides whether the current fighter can be played
 * or must be unlocked first. Unlock state lives in a PlayerPrefs string with one character per
 * fighter, where '1' means unlocked, and both coin purchases and rewarded-video counters flip that
 * character. Awake seeds the video counters before OnEnable refreshes the panels, and every unlock
 * path ends in PlayerLockStatus so buttons and panels match the stored string.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector data for one selectable fighter; SetPlayerDetails shows the entry at
/// PlayerHandler.Instance.Player_Index, with the four stats printed as percentages.
/// </summary>
[System.Serializable]
public class PlayerUpgradeDetails
{
    public string PlayerName=string.Empty;

    public int PlayerRankN0;

    public float Stamina;

    public float Strength;

    public float Speed;

    public float Reflex;
}

/// <summary>
/// Same shape as PlayerUpgradeDetails for the opponent side, read by SetAIDetails at
/// PlayerHandler.Instance.AI_Index.
/// </summary>
[System.Serializable]
public class AIUpgradeDetails
{
    public string AIName = string.Empty;

    public int AIRankNO;

    public float AIStamina;

    public float AIStrength;

    public float AISpeed;

    public float AIReflex;

}
public class PlayerSelectionScript : MonoBehaviour {

    public PlayerUpgradeDetails[] playerDetails;

    public AIUpgradeDetails[] AiDetails;

    public Text mtPlayerName, mtStamina, mtStrength, mtSpeed, mtReflex,mtplayerRank;

    public Text mtAIName, mtAIStamina, mtAIStrength, mtAISpeed, mtAIReflex, mtAIRank;

    public static PlayerSelectionScript Instance;

    public GameObject _playButton;

    public GameObject _goBuyButton;

    /// <summary>
    /// Coin cost per fighter, indexed by StaticVaraiables.PlayerNo, so it needs an entry for every
    /// index PlayerNo can take.
    /// </summary>
    public int[] CharacterPrice;

    /// <summary>
    /// Unlock panels indexed by PlayerNo - 1: fighter 0 has no panel, and fighter 2 uses panel 1.
    /// </summary>
    public GameObject[] UpgradePanles;

    private int myplayerNo, myAINO;

    /// <summary>
    /// Price of the current fighter, cached by SetCharacterPrice; CharacterPurchase relies on
    /// PlayerLockStatus having run since PlayerNo last changed.
    /// </summary>
    private int myPrice;

    public Text AmountTxt;
    void Awake()
    {
        CheckUpgradeVideoHashKey();
    }

    void OnEnable()
    {
        Instance = this;
        SetPlayerDetails();
        // A missing unlock string is created as "10000", so only fighter 0 starts unlocked; this
        // must happen before PlayerLockStatus reads the string with Substring.
        if (!PlayerPrefs.HasKey(StaticVaraiables.PlayerUnlockedStatus))
        {
            PlayerPrefs.SetString(StaticVaraiables.PlayerUnlockedStatus, "10000");
        }
        else
        {
            PlayerPrefs.SetString(StaticVaraiables.PlayerUnlockedStatus, PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus));
        }
        PlayerLockStatus();
        SetAIDetails();
    }

    public void SetPlayerDetails()
    {
        myplayerNo = PlayerHandler.Instance.Player_Index;

        mtPlayerName.text = playerDetails[myplayerNo].PlayerName;
        mtplayerRank.text = "RANK NO :" + playerDetails[myplayerNo].PlayerRankN0.ToString();
        mtStamina.text = playerDetails[myplayerNo].Stamina.ToString() + "%";
        mtStrength.text = playerDetails[myplayerNo].Strength.ToString() + "%";
        mtSpeed.text = playerDetails[myplayerNo].Speed.ToString() + "%";
        mtReflex.text = playerDetails[myplayerNo].Reflex.ToString() + "%";
    }

    public void SetAIDetails()
    {
        print("calling Ai details ");
        myAINO = PlayerHandler.Instance.AI_Index;
        mtAIName.text = AiDetails[myAINO].AIName;
        mtAIRank.text = "RANK NO :" + AiDetails[myAINO].AIRankNO.ToString();
        mtAIStamina.text = AiDetails[myAINO].AIStamina.ToString() + "%";
        mtAIStrength.text = AiDetails[myAINO].AIStrength.ToString() + "%";
        mtAISpeed.text = AiDetails[myAINO].AISpeed.ToString() + "%";
        mtAIReflex.text = AiDetails[myAINO].AIReflex.ToString() + "%";
    }

    public void PlayerLockStatus()
    {
        SetCharacterPrice();
        string _stringreader = PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus);
        print(_stringreader);
        // Example: with "10100" and PlayerNo 2, Substring(2, 1) is "1", so Play is shown and every
        // unlock panel hidden; an index past the string's end throws.
        if (_stringreader.Substring(StaticVaraiables.PlayerNo, 1) == "1")
        {
            _playButton.SetActive(true);
            _goBuyButton.SetActive(false);
            for (int i = 0; i < UpgradePanles.Length; i++)
            {
                UpgradePanles[i].gameObject.SetActive(false);
            }
        }
        else
        {
            // Locked: only panel PlayerNo - 1 is shown, the Play button is hidden and Buy shown.
            for (int i = 0; i < UpgradePanles.Length; i++)
            {
                if (i == StaticVaraiables.PlayerNo - 1)
                {
                    UpgradePanles[i].gameObject.SetActive(true);
                }
                else
                {
                    UpgradePanles[i].gameObject.SetActive(false);
                }
            }
            _playButton.SetActive(false);
            _goBuyButton.SetActive(true);
        }
    }

    int SetCharacterPrice()
    {
        myPrice = CharacterPrice[StaticVaraiables.PlayerNo];
        AmountTxt.text = string.Empty + myPrice;
        return myPrice;
    }

    public void CharacterPurchase()
    {
        // Not enough coins: the selection page closes and the shop opens 0.3 seconds later through
        // Invoke, and nothing is deducted.
        if (myPrice > PlayerPrefs.GetInt(StaticVaraiables.Totalcash))
        {
            UI_Manager.Instance.ClosePlayerSelctionPage();
            Invoke("DelayForShopPage",0.3f);
        }      
        else
        {
            // Enough coins: the price comes off the stored total, then the character at PlayerNo
            // is set to '1' and the rebuilt string saved, so "10000" becomes "10100" for PlayerNo
            // 2.
            PlayerPrefs.SetInt(StaticVaraiables.Totalcash, PlayerPrefs.GetInt(StaticVaraiables.Totalcash) - myPrice);
            string _stringreader = PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus);
            char[] _array = _stringreader.ToCharArray();
            _array[StaticVaraiables.PlayerNo] = '1';
            _stringreader = string.Empty;
            for (int i = 0; i < _array.Length; i++)
            {
                _stringreader += _array[i];
            }
            PlayerPrefs.SetString(StaticVaraiables.PlayerUnlockedStatus, _stringreader);           
        }
        // Runs after both branches so the buttons and shown price are refreshed, then the coin
        // display reads the new total.
        PlayerLockStatus();
        SetGemsCount();
    }

    void SetGemsCount()
    {
        CoinsStatus.mee.updateCoins();
    }

    void DelayForShopPage()
    {
        UI_Manager.Instance.ShowShopePage();
    }



    /// <summary>
    /// Video counters for fighters 1 to 4, indexed by PlayerNo - 1 like UpgradePanles.
    /// </summary>
    public static string[] videosKey = { "VideoForUpgrade1", "VideoForUpgrade2", "VideoForUpgrade3","VideoForUpgrade4" };
    public Text[] Text_UpgradeVideoCount;
    #region VideoWatchLogic

    /// <summary>
    /// Each counter is seeded only when its key is absent, at 3, 5, 7 and 9 videos, so progress
    /// carries over between runs.
    /// </summary>
    void CheckUpgradeVideoHashKey()
    {
        if (!PlayerPrefs.HasKey(videosKey[0]))
        {
            PlayerPrefs.SetInt(videosKey[0], 3);
        }
        if (!PlayerPrefs.HasKey(videosKey[1]))
        {
            PlayerPrefs.SetInt(videosKey[1], 5);
        }
        if (!PlayerPrefs.HasKey(videosKey[2]))
        {
            PlayerPrefs.SetInt(videosKey[2], 7);
        }
        if (!PlayerPrefs.HasKey(videosKey[3]))
        {
            PlayerPrefs.SetInt(videosKey[3], 9);
        }
        SetVideoCount();
    }

    /// <summary>
    /// A counter at zero or below leaves its label as it was.
    /// </summary>
    void SetVideoCount()
    {
        if (PlayerPrefs.GetInt(videosKey[0]) > 0)
        {
            Text_UpgradeVideoCount[0].text = "Watch " + PlayerPrefs.GetInt(videosKey[0]) + " to \n Unlock Character";
        }
        if (PlayerPrefs.GetInt(videosKey[1]) > 0)
        {
            Text_UpgradeVideoCount[1].text = "Watch " + PlayerPrefs.GetInt(videosKey[1]) + " to \n Unlock Character";
        }
        if (PlayerPrefs.GetInt(videosKey[2]) > 0)
        {
            Text_UpgradeVideoCount[2].text = "Watch " + PlayerPrefs.GetInt(videosKey[2]) + " to \n Unlock Character";
        }
        if (PlayerPrefs.GetInt(videosKey[3]) > 0)
        {
            Text_UpgradeVideoCount[3].text = "Watch " + PlayerPrefs.GetInt(videosKey[3]) + " to \n Unlock Character";
        }
    }


    public void WatchSuccess()
    {
        // Takes one video off the current fighter's counter, using 5 if the key is absent; for
        // example 3 becomes 2 and the label reads "Watch 2".
        int _temp = PlayerPrefs.GetInt(videosKey[StaticVaraiables.PlayerNo-1], 5);
        _temp -= 1;
        PlayerPrefs.SetInt(videosKey[StaticVaraiables.PlayerNo - 1], _temp);
        SetVideoCount();
        Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey[StaticVaraiables.PlayerNo - 1], 5));
        // Reaching zero unlocks the fighter the same way a coin purchase does, but no coins are
        // taken.
        if (PlayerPrefs.GetInt(videosKey[StaticVaraiables.PlayerNo - 1]) <= 0)
        {
            string _stringreader = PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus);
            char[] _array = _stringreader.ToCharArray();
            _array[StaticVaraiables.PlayerNo] = '1';
            _stringreader = string.Empty;
            for (int i = 0; i < _array.Length; i++)
            {
                _stringreader += _array[i];
            }
            PlayerPrefs.SetString(StaticVaraiables.PlayerUnlockedStatus, _stringreader);
            PlayerLockStatus();
        }

    }
    #endregion

}
