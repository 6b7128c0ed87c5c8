/*
 * Runs the Android-side monetisation flow: interstitial ads, rate and share prompts, Play Games
 * scores and sign-in, purchase rewards, and a download-another-game offer that pays coins. The
 * object survives scene loads and is reached through myScript. The download offer keeps one
 * PlayerPrefs string per bundle id, a count of installed games and the 1-based
 * GameConfigs2015.CurrentDownloadGame cursor. MenuAd refreshes that state, Call_DownloadGame opens
 * the offer, and OnApplicationPause pays out when the game resumes. Delayed work goes through
 * Invoke by method name, so those methods must keep their names.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {
	int LevelCount;
	public static AdsManager myScript;
	public static string[] DownloadRequest;
	[HideInInspector]
	public int DownloadGameReward = 5000;
	[HideInInspector]
	public bool Is_OpendForReward;
	[HideInInspector]
	public int DounloadedGamesCount;
	/// <summary>
	/// PlayerPrefs key for the launch counter read by Check_DiscountPopUp.
	/// </summary>
	public static string _discountLaunchesKey = "0";
	/// <summary>
	/// Static, so it keeps its value across scene loads for the life of the process.
	/// </summary>
	public static bool _discountChecked;
	// Use this for initialization
	void Awake()
	{
		myScript = this;
		// Keeps this object alive across scenes so the resume handler and the download state stay
		// in place.
		DontDestroyOnLoad (gameObject);
	}

	void Start () {
		DounloadedGamesCount = 0;
	}
    
	public void Call_MenuAdStuff(int CurrentLevel)
	{
		
	}
	
	public void MenuAd(int CurrentLevel)
	{
        if(Application.platform == RuntimePlatform.Android){

            // Order matters here. Install states must be refreshed before the next offered game is
            // picked and before a pending request is rewarded. The game offered so far this session
            // is checked before the pick moves on from it.
            Check_InitGamesDownload();
            // A cursor of 0 means no game has been picked yet, and the bundle ids are indexed at
            // cursor - 1, so this early check only runs once a game is picked.
            if (GameConfigs2015.CurrentDownloadGame > 0)
                Check_ReqestedGamesDownload();
            CheckForCurrentGame();
            Check_ReqestedGamesDownload();
            Check_DiscountPopUp();
		    LevelCount = CurrentLevel;
		    // The ad actions are skipped when gameConfigs.mee is not set.
		    if(gameConfigs.mee)
		    {

			    gameConfigs.mee.runActions(gameConfigs.MENU_page, CurrentLevel);
		    }

        }
	}
	
	public void IngameAd(int CurrentLevel)
	{
        if(Application.platform == RuntimePlatform.Android){

		    LevelCount = CurrentLevel;
		    if(gameConfigs.mee)
		    {
			    gameConfigs.mee.runActions(gameConfigs.INGAME_page, CurrentLevel);
		    }

        }
	}
	
	public void LevelCompAd(int CurrentLevel)
	{
        if(Application.platform == RuntimePlatform.Android){
		    LevelCount = CurrentLevel;
		
		    // Invoke finds the method by name, so renaming LC_WITH_DELAY stops the ad without an
		    // error; one second is added to the configured LcAdDelay.
		    Invoke("LC_WITH_DELAY",gameConfigs.LcAdDelay + 1);
        }
	}
	
	public void LevelFailAd(int CurrentLevel)
	{
        if(Application.platform == RuntimePlatform.Android){
		    LevelCount = CurrentLevel;
		
		    // Same pattern with a quarter second added, e.g. LfAdDelay 1 gives a 1.25-second wait.
		    Invoke("LF_WITH_DELAY",gameConfigs.LfAdDelay + 0.25f);
        }
	}
	/// <summary>
	/// Level completion and level failure end in the same native onShowInteristitial call; only
	/// their delays differ.
	/// </summary>
	public void LC_WITH_DELAY()
	{
		AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
		ajc.CallStatic("onShowInteristitial", new System.Object[]{});
	}
	public void LF_WITH_DELAY()
	{
		AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
		ajc.CallStatic("onShowInteristitial", new System.Object[]{});
	}
	
    public void PushLeaderBoardScore(long score)
    {
        Prime31.PlayGameServices.submitScore( GSConfig.LeaderBoardID, score );
    }

    public void Call_GPAuthenticate()
    {
        // ShowAchievementsOnSignIn ends up true only when sign-in is started here; an existing
        // session just clears it and makes no other call.
        if (Prime31.PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowAchievementsOnSignIn = false;
        }
        else
        {
            GameConfigs2015.ShowAchievementsOnSignIn = true;
            Prime31.PlayGameServices.authenticate();
        }
    }

    //GetingAuthWhenGameStarts
    public void GP_Authentication()
    {
        // Starts sign-in on the first launch only; the key is written straight after the call
        // whatever its outcome, so later launches never retry from here.
        if (!PlayerPrefs.HasKey("PlayingForFirstTime"))
        {
            Prime31.PlayGameServices.authenticate();
            PlayerPrefs.SetInt("PlayingForFirstTime", 1);
        }
    }

    public static void ShowAchievements()
    {
        // Calls the native onShowMore method, the same call Call_MoreGames makes.
        AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
        ajc.CallStatic("onShowMore", new System.Object[] { });

    }

    public static void ShowLeaderBoard()
    {
        // Calls the native onRate method, the same call Call_Like makes.
        AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
        ajc.CallStatic("onRate", new System.Object[] { });
    }

    public static void ShowGPlusBtn()
    {
        PlusButtonsAPIExample.mee.ShoweButtons();
    }

    public static void HideGPlusBtn()
    {
        PlusButtonsAPIExample.mee.HideButtons();
    }

    public void InAppPacks_Succes(int CoinsCount)
    {
        // Adds to the saved coin total in PlayerPrefs; this method does not update any coin
        // display.
        PlayerPrefs.SetInt(StaticVaraiables.Totalcash, (PlayerPrefs.GetInt(StaticVaraiables.Totalcash) + CoinsCount));
    }
    public void UnlockAll_Levels()
    {
        // 10 is also the top threshold in CheckAch_Unlock, so every level-count achievement
        // qualifies on the next check.
        PlayerPrefs.SetInt (StaticVaraiables.UnlockedLevelsNo, 10);
    }

    public void UnlockAll_Upgrades()
    {

        // Writes the exact string that CheckAch_Unlock compares for ACH_10, which also sets
        // positions 1 to 4.
        PlayerPrefs.SetString(StaticVaraiables.PlayerUnlockedStatus, "11111");
    }

    public void UnlockAll_UpgradesnLevels()
    {
        UnlockAll_Upgrades();
        UnlockAll_Levels();
    }
//------------------------------------------------------------------------------
//  Mark: Achivement Functions Here
//------------------------------------------------------------------------------

    public void CheckAch()
    {
        AchievementUnlocker.myScript.CheckAch_Unlock();
    }

    public void Push_LB(int Value)
    {
        Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID, Value);
        print("Score Push Here");
    }

    public void CheckRate(int CurrentLevel, float Delay)
    {
        // A prompt is scheduled only when the player has not rated and the current level appears
        // in RateLevels_ex; a level listed twice schedules two calls.
        if (!PlayerPrefs.HasKey(MyGamePrefs.Is_Rated))
        {
            for (int i = 0; i < GameConfigs2015.RateLevels_ex.Count; i++)
            {
                if (GameConfigs2015.RateLevels_ex[i] == CurrentLevel)
                {
                    Invoke("CallRateAfterDelay", Delay);
                    
                }
            }
        }
    }

    public void CheckShare(int CurrentLevel, float Delay)
    {

        if (!PlayerPrefs.HasKey(MyGamePrefs.Is_Shared))
        {
            for (int i = 0; i < GameConfigs2015.ShareLevels_ex.Count; i++)
            {
                if (GameConfigs2015.ShareLevels_ex[i] == CurrentLevel)
                {
                    Invoke("CallShareAfterDelay", Delay);
                }
            }
        }
    }

    void CallRateAfterDelay()
    {
        // Rechecked when the delay ends, so rating during the wait cancels the popup.
        if (!PlayerPrefs.HasKey(MyGamePrefs.Is_Rated))
        {
            NativePopUp.myScript.Show_Rate1();
        }
    }
    void CallShareAfterDelay()
    {
        // Rechecked when the delay ends, so sharing during the wait cancels the popup.
        if (!PlayerPrefs.HasKey(MyGamePrefs.Is_Shared))
        {
            NativePopUp.myScript.Show_Share();
        }
    }


    public void ShowPromoPopup(string Description)
    {
        Debug.Log("Showing Rate popup");
        // The using block disposes the Java class handle after the call, unlike the other native
        // calls in this class.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            jc.CallStatic("showPromo", new string[] { "" + gameConfigs.mee.gameName, "GameConfigs2015", "OnPromoCodeCallFromNative", Description });
        }
    }
    public void ShowToast(string message)
    {
        Debug.Log("Showing Rate popup");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
        {
            jc.CallStatic("showToastMessage", new string[] { message });
        }
    }

//------------------------------------------------------------------------------
//  Mark: DownloadGame Stuff
//------------------------------------------------------------------------------

    public void Call_DownloadGame()
    {
        // Once the cursor has passed the last configured game, only the store buttons are
        // refreshed; otherwise the cursor moves to the next game not marked Installed before the
        // popup opens. DownloadGamesCount is a string and must parse as an integer.
        if(GameConfigs2015.CurrentDownloadGame > int.Parse(GameConfigs2015.mee.DownloadGamesCount))
        {
            CheckRewardBtn();
        }
        else
        {
            CheckForCurrentGame();
            // Marks this opening as eligible for a payout when the app resumes.
            Is_OpendForReward = true;
            NativePopUp.myScript.Show_DownloadGame();
        }
    }

    void OnApplicationPause(bool IsPaused)
    {
        // Runs on resume, not on pause, so the install check happens after the player comes back
        // to the game.
        if(!IsPaused)
        {


            AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
            ajc.CallStatic("onGamePause", new System.Object[] { });

            Give_DownloadGameReward();
        }
    }

    public void Give_DownloadGameReward()
    {
        if (Is_OpendForReward)
        {
            Check_CurrentReqestedGamesDownload();
        }
    }

    public void Check_InitGamesDownload()
    {
        // Rebuilt from zero on each pass so games that were removed stop counting.
        DounloadedGamesCount = 0;
        for (int i = 0; i < int.Parse(GameConfigs2015.mee.DownloadGamesCount); i++)
        {

            // First sight of a bundle id: the key is created as Null, then set to Installed if the
            // app is already present.
            if (!PlayerPrefs.HasKey(GameConfigs2015.mee.DownloadGamesBundleIds[i]))
            {
                PlayerPrefs.SetString(GameConfigs2015.mee.DownloadGamesBundleIds[i], "Null");
                AppInstallCheck.myScript.IsAppInstalled("" + GameConfigs2015.mee.DownloadGamesBundleIds[i]);
                // The result is read from Is_Installed right after IsAppInstalled returns.
                if (AppInstallCheck.myScript.Is_Installed)
                {
                    DounloadedGamesCount++;
                    PlayerPrefs.SetString(GameConfigs2015.mee.DownloadGamesBundleIds[i], "Installed");
                }
            }
            else if (PlayerPrefs.GetString(GameConfigs2015.mee.DownloadGamesBundleIds[i]) == "Installed")
            {
                // Games saved as Installed are rechecked and fall back to Null when the app is
                // gone; keys holding any other value are neither rechecked nor counted.
                AppInstallCheck.myScript.IsAppInstalled("" + GameConfigs2015.mee.DownloadGamesBundleIds[i]);
                if (AppInstallCheck.myScript.Is_Installed)
                {
                    DounloadedGamesCount++;
                    PlayerPrefs.SetString(GameConfigs2015.mee.DownloadGamesBundleIds[i], "Installed");
                }
                else
                {
                    PlayerPrefs.SetString(GameConfigs2015.mee.DownloadGamesBundleIds[i], "Null");
                }
            }

            // Checked inside the loop, so once the count reaches the total the button refresh runs
            // before the remaining games are visited.
            if (DounloadedGamesCount >= int.Parse(GameConfigs2015.mee.DownloadGamesCount))
            {
                CheckRewardBtn();
            }

        }
    }

    public void Check_ReqestedGamesDownload()
    {
        
        // Pays only when the game under the cursor is found installed and its saved state is
        // Requested; games saved as Installed or Null are left alone, and nothing is paid once
        // every configured game is counted.
        if ((GameConfigs2015.mee.DownloadGamesBundleIds.Length > 0) && (DounloadedGamesCount < int.Parse(GameConfigs2015.mee.DownloadGamesCount)))
        {
            // The cursor is 1-based, hence the - 1 when indexing the bundle ids.
            AppInstallCheck.myScript.IsAppInstalled("" + GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame - 1]);
            if (AppInstallCheck.myScript.Is_Installed)
            {

                if (PlayerPrefs.GetString(GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame - 1]) == "Requested")
                {
                    PlayerPrefs.SetInt(StaticVaraiables.Totalcash, (PlayerPrefs.GetInt(StaticVaraiables.Totalcash) + DownloadGameReward));
                    DounloadedGamesCount++;
                    gameConfigs.mee.jarToast("Game Sucessfully installed, " + DownloadGameReward + " Coins are added");
                    
                    PlayerPrefs.SetString(GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame - 1], "Installed");
                }
            }
        }
    }

    public void Check_CurrentReqestedGamesDownload()
    {
        
        // Unlike Check_ReqestedGamesDownload, this ignores the saved state and pays whenever the
        // popup was opened for reward and the app is found.
        if ((GameConfigs2015.mee.DownloadGamesBundleIds.Length > 0) && (DounloadedGamesCount < int.Parse(GameConfigs2015.mee.DownloadGamesCount)))
        {
            AppInstallCheck.myScript.IsAppInstalled("" + GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame - 1]);
            if (AppInstallCheck.myScript.Is_Installed)
            {
                if (Is_OpendForReward)
                {
                    PlayerPrefs.SetInt(StaticVaraiables.Totalcash, (PlayerPrefs.GetInt(StaticVaraiables.Totalcash) + DownloadGameReward));
                    DounloadedGamesCount++;
                    Is_OpendForReward = false;
                    gameConfigs.mee.jarToast("Game Sucessfully installed, " + DownloadGameReward + " Coins are added");
                    PlayerPrefs.SetString(GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame - 1], "Installed");
                }


                // Moves the cursor on to the next game not marked Installed, so the next offer is
                // a different game.
                CheckForCurrentGame();


            }
            else
            {
                // No install found: the player is told, offered a retry, and this opening can no
                // longer pay.
                gameConfigs.mee.jarToast("Game instalation Failed, Please try again");
                NativePopUp.myScript.Show_DownloadGameRetry();
                Is_OpendForReward = false;
            }
        }
        
       
    }

    /// <summary>
    /// Advances the 1-based cursor, wrapping from the last game to 1, and recurses past games saved
    /// as Installed. Example with 3 games: cursor at 2, game 3 Installed and game 1 Null moves to
    /// 3, then wraps to 1 and stops. When every game is counted it only refreshes the store
    /// buttons.
    /// </summary>
    public void CheckForCurrentGame()
    {
        if (DounloadedGamesCount < int.Parse(GameConfigs2015.mee.DownloadGamesCount))
        {


            if (GameConfigs2015.CurrentDownloadGame < int.Parse(GameConfigs2015.mee.DownloadGamesCount))
            {

                GameConfigs2015.CurrentDownloadGame++;
                if (PlayerPrefs.GetString(GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame - 1]) == "Installed")
                {
                    CheckForCurrentGame();
                }
            }
            else
            {

                GameConfigs2015.CurrentDownloadGame = 1;
                if (PlayerPrefs.GetString(GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame - 1]) == "Installed")
                {
                    CheckForCurrentGame();
                }


            }
        }
        else
        {

            CheckRewardBtn();
        }
    }


    /// <summary>
    /// Same walk as CheckForCurrentGame, but it recurses into itself.
    /// </summary>
    public void CheckForCurrentRequestGame()
    {
        if (DounloadedGamesCount < int.Parse(GameConfigs2015.mee.DownloadGamesCount))
        {


            if (GameConfigs2015.CurrentDownloadGame < int.Parse(GameConfigs2015.mee.DownloadGamesCount))
            {

                GameConfigs2015.CurrentDownloadGame++;
                if (PlayerPrefs.GetString(GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame - 1]) == "Installed")
                {
                    CheckForCurrentRequestGame();
                }
            }
            else
            {

                GameConfigs2015.CurrentDownloadGame = 1;
                if (PlayerPrefs.GetString(GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame - 1]) == "Installed")
                {
                    CheckForCurrentRequestGame();
                }


            }
        }
        else
        {

            CheckRewardBtn();
        }
    }

    /// <summary>
    /// Does nothing when no UI_Manager instance exists.
    /// </summary>
    void CheckRewardBtn()
    {
        if (UI_Manager.Instance != null)
        {
            UI_Manager.Instance.Check_InAppButtons();
        }
    }


    /// <summary>
    /// The _discountChecked guard limits this to once per session. The launch counter resets after
    /// the popup shows, so with DPopupNeedAt = 3 the popup appears on every third session.
    /// </summary>
    public void Check_DiscountPopUp()
    {
        if (!_discountChecked)
        {
            if (!PlayerPrefs.HasKey(_discountLaunchesKey))
            {
                PlayerPrefs.SetInt(_discountLaunchesKey, 0);
            }
            // The counter rises on the first call of every session even while the popup is turned
            // off, so switching it on later can show the popup at once.
            PlayerPrefs.SetInt(_discountLaunchesKey, PlayerPrefs.GetInt(_discountLaunchesKey) + 1);
            // The setting is a string and must equal true exactly, in lower case.
            if (GameConfigs2015.mee.Is_DPopUpNeed == "true")
            {
                if (PlayerPrefs.GetInt(_discountLaunchesKey) >= int.Parse(GameConfigs2015.mee.DPopupNeedAt))
                {

                    UI_Manager.Instance.Discount_In();
                    // Reset after showing, so counting starts again from zero.
                    PlayerPrefs.SetInt(_discountLaunchesKey, 0);
                    print("Am Here IN Popup");
                }
            }
            _discountChecked = true;
        }
    }


}
