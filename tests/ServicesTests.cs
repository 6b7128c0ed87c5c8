// The services on their stand-ins through the persistent services object and the
// host's scenes, and the rules under them.
using System.Linq;
using UnityEngine;
using Xunit;
using PGS = Prime31.PlayGameServices;

/// <summary>
/// Each test builds its own Play, which points the program at a fresh saved-values file and empties
/// the shared static records (installed apps, achievements, scores, shares). Tests in this assembly
/// run one at a time, so those records and PlayerPrefs are never shared by two running tests.
/// </summary>
public class ServicesTests
{
	static int Coins() { return PlayerPrefs.GetInt(StaticVaraiables.Totalcash); }
	static string Log(Play p) { return string.Join("\n", p.Host.Output); }
	/// <summary>
	/// Counts lines, not matches, so a line that contains the phrase twice still counts once.
	/// </summary>
	static int Count(string log, string what) { return log.Split('\n').Count(l => l.Contains(what)); }
	/// <summary>
	/// CurrentDownloadGame is used as a 1-based position in DownloadGamesBundleIds, which is why
	/// one is subtracted.
	/// </summary>
	static string Offered() { return GameConfigs2015.mee.DownloadGamesBundleIds[GameConfigs2015.CurrentDownloadGame - 1]; }

	/// <summary>A career fight at that opponent (as the menu leaves it), won or lost by a knockout, to the result page.</summary>
	static void Fight(Play p, int opponent, bool win = true)
	{
		PlayerPrefs.SetInt(StaticVaraiables.Gamemodestring, 3);
		PlayerPrefs.SetInt("MaxRounds", 3);
		PlayerPrefs.SetInt("Carrer_AI", opponent);
		PlayerPrefs.SetString(StaticVaraiables.PlayerUnlockedStatus, "10000");
		Application.LoadLevel("Boxing");
		p.Do("wait 0.1", win ? "call AIBoxer.Check_AI_KO" : "call GameManager.PlayerKOFail", "wait 3.1");
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void MenuFightWinAndLossAdsShowOnAndroidOnly(bool android)
	{
		using var p = new Play(android);
		Fight(p, 5);
		p.Do("wait 1.1");
		Fight(p, 5, false);
		p.Do("wait 0.3");
		string log = Log(p);
		// Across one win and one loss, the menu ad runs once in the whole log, while the in-game
		// ad and the interstitial run once per fight, which gives 1, 2 and 2. Off Android, each
		// count is 0.
		Assert.Equal(android ? 1 : 0, Count(log, "would run the MENU page ads"));
		Assert.Equal(android ? 2 : 0, Count(log, "would run the INGAME page ads"));
		Assert.Equal(android ? 2 : 0, Count(log, "onShowInteristitial"));
	}

	[Fact]
	public void RateAndSharePromptsAtTheirLevelsPayOnceAndNeverAgain()
	{
		using var p = new Play();
		Fight(p, 1);
		p.Do("wait 1.6");
		Assert.Contains("Rate Us", MNUseExample.myScript.Message);
		int coins = Coins();
		// A level-1 win asks to rate, and answering yes opens the store page and pays 500 coins.
		Assert.Contains("[OpenURL] market://details?id=com.example.boxing", p.Do("call MNUseExample.Answer yes"));
		Assert.Equal(coins + 500, Coins());
		Fight(p, 2);
		p.Do("wait 1.6");
		Assert.Contains("Please Share", MNUseExample.myScript.Message);
		coins = Coins();
		p.Do("call MNUseExample.Answer yes", "wait 0.6");
		Assert.Equal(coins + 500, Coins());
		// The share answer at level 2 records exactly one share. The repeat fights at levels 1 and
		// 2 then open no prompt at all, so Title stays null.
		Assert.Equal(new[] { "level complete" }, FBMainMenu.Shares);
		Fight(p, 1);
		Fight(p, 2);
		p.Do("wait 1.6");
		Assert.Null(MNUseExample.myScript.Title);
	}

	[Fact]
	public void AnInstalledOfferPaysOnceAndAMissingOneAsksAgain()
	{
		using var p = new Play(android: true);
		// Accepting the offer stores "Requested" under the offered bundle id.
		p.Do("call AdsManager.Call_DownloadGame", "call MNUseExample.Answer yes");
		string game = Offered();
		Assert.Equal("Requested", PlayerPrefs.GetString(game));
		AppInstallCheck.InstalledApps.Add(game);
		int coins = Coins();
		// Two resumes after the install pay 5000 only once.
		p.Do("call AdsManager.OnApplicationPause false", "call AdsManager.OnApplicationPause false");
		Assert.Equal(coins + 5000, Coins());
		p.Do("call AdsManager.Call_DownloadGame", "call MNUseExample.Answer yes");
		Assert.NotEqual(game, Offered());
		// The second offered game is not installed yet, so a resume asks to try again and pays
		// nothing.
		p.Do("call AdsManager.OnApplicationPause false");
		Assert.Contains("Please Try Again", MNUseExample.myScript.Message);
		Assert.Equal(coins + 5000, Coins());
		Assert.NotNull(p.Find("FreeCash"));
		AppInstallCheck.InstalledApps.Add(Offered());
		// On restart, the installed second offer is paid at start: 5000 + 5000 gives 10000. A
		// second restart pays nothing more and hides FreeCash.
		p.Restart(android: true);
		Assert.Equal(coins + 10000, Coins());
		p.Restart(android: true);
		Assert.Null(p.Find("FreeCash"));
		Assert.Equal(coins + 10000, Coins());

		// q starts on its own new file with the default 1000 coins. Answering no to "Please Try
		// Again" keeps the request, so loading the menu after the install pays it: 1000 + 5000.
		using var q = new Play(android: true);
		q.Do("call AdsManager.Call_DownloadGame", "call MNUseExample.Answer yes", "call AdsManager.OnApplicationPause false", "call MNUseExample.Answer no");
		AppInstallCheck.InstalledApps.Add(Offered());
		Application.LoadLevel("Menu_New");
		q.Do("wait 0.1");
		Assert.Equal(1000 + 5000, Coins());
	}

	[Fact]
	public void AGameInstalledBeforeAnyOfferIsNeverPaidAndCountsOnceAcrossMenus()
	{
		using var p = new Play(true, 1, "com.games.racer");
		Application.LoadLevel("Menu_New");
		p.Do("wait 0.1");
		// The game counts as downloaded, and reloading Menu_New does not count it twice. Coins
		// stay at the starting 1000.
		Assert.Equal(1, AdsManager.myScript.DounloadedGamesCount);
		Assert.NotNull(p.Find("FreeCash"));
		Assert.Equal(1000, Coins());
	}

	[Fact]
	public void TheDiscountPopupShowsEveryThirdLaunch()
	{
		using var p = new Play(android: true);
		string shown = "";
		for (int launch = 1; launch <= 6; launch++)
		{
			if (launch > 1) p.Restart(android: true);
			shown += p.Find("DiscountPopup") ? "1" : "0";
		}
		// Over six launches, the popup shows on the third and the sixth only.
		Assert.Equal("001001", shown);
		p.Do("call UI_Manager.Discount_Out");
		Assert.Null(p.Find("DiscountPopup"));
	}

	[Fact]
	public void UnpaidBillingShowsThePricesAndPaidRunsTheGamesHandlers()
	{
		using var p = new Play(android: true);
		// Before billing answers, each label reads "Buy". After 5.5 s the log reports nine prices
		// and nothing owned, and the next run on the same file shows those prices.
		Assert.All(UI_Manager.Instance.InAppTexts, t => Assert.Equal("Buy", t.text));
		Assert.Contains("9 prices, 0 owned", p.Do("wait 5.5"));
		p.Restart(android: true);
		Assert.Equal(GoogleIAB.Prices.Values, UI_Manager.Instance.InAppTexts.Select(t => t.text));
		Assert.Equal(1000, Coins());
		p.Restart(android: true);
		GoogleIAB.Paid = true;
		p.Do("wait 5.5");
		// When every product reports as paid, each coin pack is credited once on top of the
		// starting 1000: 1000 + 10000 + 25000 + 50000 + 75000 + 100000 = 261000.
		Assert.Equal(1000 + 10000 + 25000 + 50000 + 75000 + 100000, Coins());
		// A success event for the third sku unlocks all 10 levels and all five fighters. After
		// that, the promo offer falls from $5.99 to $0.99.
		Engine.Invoke(p.Find("Services").GetComponent<InAppPurchaseManager>(), "purchaseSucceededEvent", new GooglePurchase { productId = InAppPurchaseManager.allSkus[2] });
		Assert.Equal((10, "11111"), (PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo), PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus)));
		Assert.Contains("worth $0.99", p.Do("call BtnAct_AdsRelated.Call_Promo"));
	}

	[Fact]
	public void FirstLaunchSignsInTheButtonTogglesAndAWinUnlocksAndScores()
	{
		using var p = new Play();
		// TutorialDone is set so that start leads past the tutorial.
		PlayerPrefs.SetInt("TutorialDone", 1);
		p.Do("call UI_Manager.OnButtonClick start", "wait 4");
		// The label reads "Sign Out" while signed in, so a first launch signs in by itself, and
		// each button press toggles the state.
		Assert.Contains("SignInText: Sign Out", p.Screen());
		p.Do("call BtnAct_AdsRelated.Call_Authenticate", "wait 2");
		Assert.Contains("SignInText: Sign In", p.Screen());
		p.Do("call BtnAct_AdsRelated.Call_Authenticate");
		Fight(p, 2);
		// Winning a fight at opponent 2 unlocks ACH_1 and then ACH_3, in that order.
		Assert.Equal(new[] { "ACH_1", "ACH_3" }, PGS.Achievements);
		p.Do("call AdsManager.Push_LB 1234");
		Assert.Equal(1234, PGS.Scores.Single().Value);
		// Signing out during a run is kept, so the next launch stays signed out.
		p.Restart();
		p.Do("wait 2");
		Assert.False(PGS.isSignedIn());
	}

	/// <summary>
	/// ACH_10 appears only when the fighter string is "11111". At level 10, "01111" unlocks the
	/// other nine, with the odd-numbered achievements first.
	/// </summary>
	[Theory]
	[InlineData(1, "10000", "")]
	[InlineData(3, "11000", "ACH_1 ACH_3 ACH_2")]
	[InlineData(10, "01111", "ACH_1 ACH_3 ACH_5 ACH_7 ACH_9 ACH_2 ACH_4 ACH_6 ACH_8")]
	[InlineData(10, "11111", "ACH_1 ACH_3 ACH_5 ACH_7 ACH_9 ACH_2 ACH_4 ACH_6 ACH_8 ACH_10")]
	public void AchievementsGoByLevelAndUnlockedFighters(int level, string fighters, string unlocked)
	{
		using var p = new Play();
		PlayerPrefs.SetInt(StaticVaraiables.UnlockedLevelsNo, level);
		PlayerPrefs.SetString(StaticVaraiables.PlayerUnlockedStatus, fighters);
		p.Do("call BtnAct_AdsRelated.Call_Authenticate", "call AdsManager.CheckAch");
		Assert.Equal(unlocked, string.Join(" ", PGS.Achievements));
	}

	[Fact]
	public void TheFacebookButtonConnectsAndSharesAndPromoAndFeedbackOpen()
	{
		using var p = new Play();
		// The label is read once here. Later checks see its current text.
		var label = FBLoginButton.Obj.LoginText;
		Assert.Contains("FBLabel: Connect\n", p.Screen());
		p.Do("mouse FBButton down", "wait 0.6");
		Assert.Contains("FBLabel: Disconnect\n", p.Screen());
		Assert.True(FB.IsLoggedIn);
		p.Do("mouse FBButton down", "wait 0.6");
		Assert.Equal((false, "Connect"), (FB.IsLoggedIn, label.text));
		// shareOnly logs in, records one share and relabels the button "Share It".
		p.Do("call FBLoginButton.extClick shareOnly", "wait 0.6");
		Assert.Equal((true, "Share It"), (FB.IsLoggedIn, label.text));
		Assert.Equal(new[] { "level complete" }, FBMainMenu.Shares);
		string log = p.Do("call BtnAct_AdsRelated.Call_Promo", "call BtnAct_AdsRelated.Call_Feedback");
		Assert.Contains("showPromo(Boxing, GameConfigs2015, OnPromoCodeCallFromNative, Enter Promo Code to get Coins, worth $5.99)", log);
		Assert.Contains("Feedback mail: would open a mail", log);
	}
}
