/*
 * Builds the texts for native popups (unlock offers, rate, share, reward share, download game) and
 * hands them to MNUseExample, and it also holds the confirm and decline handlers. Rewards are paid
 * by reading the coin total stored under StaticVaraiables.Totalcash, adding to it and writing it
 * back, then storing "true" under a flag key to mark the offer as done.
 */
using UnityEngine;

public class NativePopUp : MonoBehaviour {
	public static NativePopUp myScript;
	public string UnlockLevelsTitle;
	public string UnlockLevelsContent;
	public string UnlockGunsTitle;
	public string UnlockGunsContent;
	[HideInInspector]
	public string Text_RateCaption1;
	[HideInInspector]
	public string Text_Rate1;
	[HideInInspector]
	public string Text_Rate2;
	[HideInInspector]
	public string Text_Rate3;
	// Use this for initialization
	void Start () {
		myScript = this;
		Text_RateCaption1 = string.Empty + GameConfigs2015.Rate_text;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void UnLockAllLevels() {
		MNUseExample.myScript.ShowUnLockLevelsPopUp (UnlockLevelsTitle,UnlockLevelsContent);
	}
	public void UnLockAllGuns() {
		MNUseExample.myScript.ShowUnLockTrainsPopUp (UnlockGunsTitle,UnlockGunsContent);
	}
	public void Show_Rate1()
	{
		Text_RateCaption1 = string.Empty+GameConfigs2015.Rate_text;
		// Prefixing string.Empty turns a null configured text into an empty string, so a null or
		// empty rate text both get the default caption.
		if(Text_RateCaption1 == string.Empty)
		{
			Text_RateCaption1 = "Love "+gameConfigs.mee.gameName+" ?\nPlease Rate Us!, It will help us a lot!";
		}
		Debug.Log("SHOW ___ RATE ___ :"+Text_RateCaption1);
		MNUseExample.myScript.ShowRatePopUp1(string.Empty+gameConfigs.mee.gameName,Text_RateCaption1);
	}
	public void Show_Share()
	{
		string text = string.Empty + GameConfigs2015.Share_text;
		if (text == string.Empty) {
			text = "Love " + gameConfigs.mee.gameName + " ?\nPlease Share with your friends..!";
		}
		Debug.Log("SHOW ___ SHARE ___ :"+text);
		MNUseExample.myScript.ShowShare(string.Empty+gameConfigs.mee.gameName,text);
	}
	public void Show_FBRewardShare()
	{
		// The text starts empty, so the default 5000-coin message is always the one shown.
		string text = string.Empty;
		if (text == string.Empty) {
			text = "Share " + gameConfigs.mee.gameName + " and get 5000 Coins for Free.";
		}
		MNUseExample.myScript.ShowFBRewardShare(string.Empty+gameConfigs.mee.gameName,text);
	}
	public void Share_Click()
	{
		// Coins are added before the share is launched, with no share result checked; a stored
		// 1200 plus a Coins_Share of 500 gives 1700.
		PlayerPrefs.SetInt(StaticVaraiables.Totalcash,PlayerPrefs.GetInt(StaticVaraiables.Totalcash)+GameConfigs2015.Coins_Share);
		FBLoginButton.Obj.extClick("shareOnly");
		PlayerPrefs.SetString (MyGamePrefs.Is_Shared, "true");
	}
	public void FBRewardShare_Click()
	{
		PlayerPrefs.SetInt(StaticVaraiables.Totalcash,PlayerPrefs.GetInt(StaticVaraiables.Totalcash)+5000);
		FBLoginButton.Obj.extClick("shareOnly");
		PlayerPrefs.SetString (MyGamePrefs.Is_RewardShared, "true");
	}

	public void Yes_Show_Rate1()
	{

		Application.OpenURL ("market://details?id="+ImageLoader.mee.gamePackageName);
	
		
		// The rating reward is paid right after the store page is opened.
		PlayerPrefs.SetInt(StaticVaraiables.Totalcash,PlayerPrefs.GetInt(StaticVaraiables.Totalcash)+GameConfigs2015.Coins_rate);
		PlayerPrefs.SetString (MyGamePrefs.Is_Rated, "true");
	}
	public void Show_DownloadGame()
	{
		MNUseExample.myScript.ShowDownloadGame("Download Game","Download Game and Get 5000 Cash Free");
	}
	public void Yes_DownloadGame()
	{
		// CurrentDownloadGame is 1-based: a value of 1 reads index 0 of both the bundle id and
		// link arrays. The bundle id is marked "Requested" before the link opens.
		PlayerPrefs.SetString(GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame-1],"Requested");
		Application.OpenURL (""+GameConfigs2015.mee.DownloadGamesLinks[GameConfigs2015.CurrentDownloadGame-1]);
	}
	public void No_DownloadGame()
	{
		AdsManager.myScript.Is_OpendForReward=false;
	}
	public void Show_DownloadGameRetry()
	{
		MNUseExample.myScript.ShowDownloadGameRetry("Download Game","Game not installed, Please Try Again");
	}
	public void No_DownloadGameRetry()
	{
		AdsManager.myScript.Is_OpendForReward=false;
	}
}
