// The persistent services object, built by GameHost before the first scene: the game's AdsManager,
// InAppPurchaseManager, NativePopUp, AchievementUnlocker and BtnAct_AdsRelated with the plug-in
// stand-ins they reach through their static fields, and the publisher's server config as plain
// values: two games to download, the rate prompt at level 2, the share prompt at level 3, the
// discount popup every third launch, and the store's price of each product. It also holds the
// Facebook button (FBLoginButton): NativePopUp reaches it through FBLoginButton.Obj from any scene
// (the share prompt comes after a fight), so it must outlive scene loads; it stays shown when
// connected (ShouldBeActive), as hiding it would hide nothing else here.
using System.Collections.Generic;
using UnityEngine;

static partial class Scenes
{
	public static void Services()
	{
		// Built inactive and activated once, so each Awake runs with every component in place.
		var services = Build.Obj("Services", null, false);
		foreach (var type in new[] { typeof(gameConfigs), typeof(GameConfigs2015), typeof(AppInstallCheck), typeof(PlusButtonsAPIExample),
			typeof(MNUseExample), typeof(ImageLoader), typeof(GoogleMobileAdsDemoScript), typeof(FBMainMenu), typeof(AdsManager),
			typeof(InAppPurchaseManager), typeof(NativePopUp), typeof(AchievementUnlocker), typeof(BtnAct_AdsRelated) })
			services.AddComponent(type);

		var config = services.GetComponent<GameConfigs2015>();
		config.DownloadGamesCount = "2";
		config.DownloadGamesBundleIds = new[] { "com.games.racer", "com.games.striker" };
		config.DownloadGamesLinks = new[] { "market://details?id=com.games.racer", "market://details?id=com.games.striker" };
		config.Is_DPopUpNeed = "true";
		config.DPopupNeedAt = "3";
		GameConfigs2015.RateLevels_ex = new List<int> { 2 };
		GameConfigs2015.ShareLevels_ex = new List<int> { 3 };
		GameConfigs2015.Coins_rate = 500;
		GameConfigs2015.Coins_Share = 500;
		string[] storePrices = { "$2.99", "$3.99", "$5.99", "$0.99", "$1.99", "$3.49", "$4.99", "$6.99", "$2.49" };
		GoogleIAB.Prices = new Dictionary<string, string>();
		for (int i = 0; i < storePrices.Length; i++)
			GoogleIAB.Prices[InAppPurchaseManager.allSkus[i]] = storePrices[i];

		var fb = Build.Obj("FBButton", services);
		fb.AddComponent<Collider>();
		var button = fb.AddComponent<FBLoginButton>();
		button.LoginText = Build.Obj("FBLabel", fb).AddComponent<TextMesh>();
		button.RefBtn = new GameObject[0];
		button.ShouldBeActive = true;

		// AdsManager.Awake keeps this object (and its children) across scene loads.
		services.SetActive(true);
	}
}
