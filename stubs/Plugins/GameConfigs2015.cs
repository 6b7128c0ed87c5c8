// Stand-in for the publisher kit's server config (GameConfigs2015): no server. The values are
// public statics and fields the host sets, as the publisher's server would; the defaults offer
// no games to install, no rate or share prompts and no discount popup. The host puts it on the
// services object (UI_Manager reads GameConfigs2015.mee whenever AdsManager is there).
using UnityEngine;
using System.Collections.Generic;

public class GameConfigs2015 : MonoBehaviour {
	public static GameConfigs2015 mee;
	public static bool ShowAchievementsOnSignIn;
	public static bool CSignIn;
	public static List<int> RateLevels_ex = new List<int> ();
	public static List<int> ShareLevels_ex = new List<int> ();
	public static string Rate_text = "";
	public static string Share_text = "";
	public static int Coins_rate;
	public static int Coins_Share;
	public static int CurrentDownloadGame;

	public string DownloadGamesCount = "0";
	public string[] DownloadGamesBundleIds = new string[0];
	public string[] DownloadGamesLinks = new string[0];
	public string Is_DPopUpNeed = "false";
	public string DPopupNeedAt = "3";

	void Awake () {
		mee = this;
	}
}
