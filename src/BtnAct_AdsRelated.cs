/*
 * Button handlers that forward taps to Play Games sign-in, native Android calls, the promo popup,
 * reward videos and Facebook login. Awake publishes the instance through myScript, and several
 * handlers hand their work to AdsManager.
 */
using UnityEngine;

public class BtnAct_AdsRelated : MonoBehaviour
{
	public static BtnAct_AdsRelated myScript;
	// Use this for initialization
	void Awake()
	{
		myScript = this;
	}
	void Start()
	{
	
	}

	// Update is called once per frame
	void Update()
	{
	
	}

	public void Call_Authenticate()
    {

        // Unlike AdsManager.Call_GPAuthenticate, a tap while signed in signs the player out, so
        // this button toggles the session.
        if (Prime31.PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            Prime31.PlayGameServices.signOut();
        }
        else
        {
            GameConfigs2015.ShowAchievementsOnSignIn = true;
            Prime31.PlayGameServices.authenticate();
        }
	}

	public void Call_Share()
	{
	}	

	public void Call_MoreGames()
	{
	
		AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
		ajc.CallStatic("onShowMore", new System.Object[]{});
	
	}
	
	public void Call_Like()
	{
		AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
		ajc.CallStatic("onRate", new System.Object[]{});
	}
	
	public void Call_FbShare()
	{
	}
	
	public void Call_Feedback()
	{
		gameConfigs.mee.sendGmailFeebBack("Feedback Train Simulator Game","");
		print ("Feed Back Here");

	}
	public void Call_AchShow()
	{
		AdsManager.ShowAchievements ();
	}
	
	public void Call_LbShow()
	{
		AdsManager.ShowLeaderBoard ();
	}

    public void Call_Promo()
    {
        // PlayerPrefs holds a price string under the fourth SKU id; an empty or absent value falls
        // back to the fixed $5.99 text.
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString(InAppPurchaseManager.allSkus[3])))
        {
            AdsManager.myScript.ShowPromoPopup("Enter Promo Code to get Coins, worth " + PlayerPrefs.GetString(InAppPurchaseManager.allSkus[3]));
        }
        else
        {
            AdsManager.myScript.ShowPromoPopup("Enter Promo Code to get Coins, worth $5.99");
        }
    }

	public void Puchase_Check(int Count)
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			// Offline, only the native onShowAd call runs and no coins are given.
			AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
			ajc.CallStatic("onShowAd", new System.Object[]{""});
		}
		else
		{
			AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
			// Online, 100 coins are added and the coin display refreshed right after the video
			// call, without waiting for the video to finish.
			ajc.CallStatic("onShowVideo", new System.Object[]{});
			StoreManager.AddCoins(100,true);
			CoinsStatus.mee.updateCoins();
		}
	}	

	public void Call_FBWithOutId()
	{
		// No callback is passed, so the login result is not handled here.
		FB.Login ("public_profile,email", null);
	}

	public void Call_RewardVideo(int Count)
	{
		// Set before ShowRewardBasedVideo so the chosen type is in place when the video is
		// requested.
		GoogleMobileAdsDemoScript.myScript.SelectedRewardVideoType = Count;
		GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo ();
	}

    public void Call_DownloadGameReward()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
            ajc.CallStatic("onShowAd", new System.Object[] { "" });
        }
        else
        {
            AndroidJavaClass ajc = new AndroidJavaClass("com.lorlenex.ralring.Boxing33d");
            // Same flow as Puchase_Check: it pays a flat 100 coins, not
            // AdsManager.DownloadGameReward.
            ajc.CallStatic("onShowVideo", new System.Object[] { });
            StoreManager.AddCoins(100, true);
            CoinsStatus.mee.updateCoins();
        }
    }
}
