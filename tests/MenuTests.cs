// The menu scene through the host's Menu_New scene, and the rules the menu rests on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the Menu_New scene by sending UI_Manager buttons, shop calls and ad calls through the
/// Play host, then checks page names, saved PlayerPrefs values and screen text. Menu starts a fresh
/// run with the tutorial marked done, passes the title and presses the given buttons. Go follows
/// each button with a one-second wait so page changes finish; Click presses without waiting. Pages
/// reads the second screen line, which lists the pages shown. NoErrors checks the host output for
/// lines starting with Error:.
/// </summary>
public class MenuTests
{
	/// <summary>Each button pressed on UI_Manager, then a second for the pages to change.</summary>
	static string[] Go(params string[] buttons) { return buttons.SelectMany(b => new[] { "call UI_Manager.OnButtonClick " + b, "wait 1" }).ToArray(); }
	static string Click(string button) { return "call UI_Manager.OnButtonClick " + button; }

	/// <summary>A second start (tutorial done), past the title, then the buttons pressed.</summary>
	static Play Menu(params string[] buttons)
	{
		var p = new Play();
		PlayerPrefs.SetInt("TutorialDone", 1);
		p.Do(Go("start"));
		p.Do(Go(buttons));
		return p;
	}

	static string Pages(Play p) { return p.Screen().Split('\n')[1]; }
	static int Int(string key) { return PlayerPrefs.GetInt(key); }
	static string Sprite(Play p, string slot) { return p.Find(slot).GetComponent<Image>().sprite.name; }
	static void NoErrors(Play p) { Assert.DoesNotContain(p.Host.Output, l => l.StartsWith("Error:")); }

	[Fact]
	public void FirstLaunchSavesDefaultsShowsTheTitleAndStartsTheTutorialOnce()
	{
		using var p = new Play();
		Assert.Equal("pages: TitlePage", Pages(p));
		// A first launch saves 1000 coins, sound on, no levels unlocked and career opponent 1.
		Assert.Equal((1000, 1, 0, 1), (Int(StaticVaraiables.Totalcash), Int(StaticVaraiables.SoundStatus), Int(StaticVaraiables.UnlockedLevelsNo), Int("Carrer_AI")));
		p.Do(Go("start"));
		// Without TutorialDone, start opens the tutorial scene. After TutorialDone is set and the
		// program restarts, start opens MenuPage, so the tutorial runs once.
		Assert.Equal("TutorialNew", Application.loadedLevelName);
		NoErrors(p);
		PlayerPrefs.SetInt("TutorialDone", 1);
		p.Restart();
		p.Do(Go("start"));
		Assert.Equal("pages: MenuPage", Pages(p));
	}

	[Fact]
	public void QuickMatchShowsEachFighterAndPlaysTheChosenPairAndRounds()
	{
		using var p = Menu("quickmode");
		// Selects player 1 and AI 2 and adds a round. Fighter 1 is locked, so its price, a BUY
		// label and a three-video count show, with no play button. Stepping back to the owned
		// fighter 0 brings PLAY back.
		p.Do(Click("playernext"), Click("ainext"), Click("ainext"), Click("add"));
		string s = p.Screen();
		foreach (var line in new[] { "PlayerName: Dmitri Kolb", "PlayerStamina: 68%", "FighterPrice: 1000", "BuyButtonText: BUY", "UnlockVideos1: Watch 3", "AIName: Leo Brandt" })
			Assert.Contains(line, s);
		Assert.DoesNotContain("PlayButtonText", s);
		p.Do(Click("playerprevious"));
		Assert.Contains("PlayButtonText: PLAY", p.Screen());
		p.Do(Go("play"));
		// Play saves the chosen indexes and the rounds: the default 3 plus one add gives 4.
		Assert.Equal(("Boxing", 0, 2, 4), (Application.loadedLevelName, Int("Selected_Player"), Int("Selected_AI"), Int("MaxRounds")));
		p.Do("call GameManager.LevelFail", "wait 1");
		Assert.Equal("pages: MenuPage", Pages(p));
		NoErrors(p);
	}

	[Fact]
	public void CareerWalksPlaysTheFixedPairAndAWinMovesTheCareerOn()
	{
		using var p = Menu("careermode");
		// The career fighter walks in and is idle two seconds later.
		Assert.Contains("animators: CareerFighter Walk", p.Screen());
		p.Do("wait 2");
		Assert.Contains("animators: CareerFighter Idle", p.Screen());
		p.Do(Go("play"));
		Assert.Contains("AIName: Ivan Dorn", p.Screen());
		p.Do(Go("play"));
		// Career plays the saved pair, player 0 against the default opponent 1.
		Assert.Equal(("Boxing", 0, 1), (Application.loadedLevelName, Int("Carrer_Player"), Int("Carrer_AI")));
		// A win through AI_FailUI and NextLevel raises Carrer_AI and the unlocked level count from
		// 1 to 2 and returns to level selection. The next opponent then shows, with no PlayerNext
		// arrow.
		p.Do("call GameManager.AI_FailUI", "call GameManager.NextLevel", "wait 1");
		Assert.Equal(("pages: LevelSelectionPage", 2, 2), (Pages(p), Int("Carrer_AI"), Int(StaticVaraiables.UnlockedLevelsNo)));
		p.Do(Go("play"));
		Assert.Contains("AIName: Leo Brandt", p.Screen());
		Assert.Null(p.Find("PlayerNext"));
		NoErrors(p);
	}

	[Fact]
	public void TournamentBracketAdvancesOnEachWinAndTheFinalOpensTheNextTrophy()
	{
		using var p = Menu("tournementmode", "trophy1", "play", "play");
		// These presses reach the fixture page with player 0 saved and the first semi-final slot
		// still empty.
		Assert.Equal(("pages: FixturePage", 0, "EmptySlot"), (Pages(p), Int("Tournament_Player0"), Sprite(p, "SF1_AI")));
		// Three wins in turn. Each of the first two fills the next bracket slot with the portrait
		// of the saved Tournament_AI; the third, the final, has no slot.
		foreach (var slot in new[] { "SF1_AI", "Final_AI", null })
		{
			p.Do(Go("play"));
			Assert.Equal("Boxing", Application.loadedLevelName);
			p.Do("call GameManager.NextLevel", "wait 1");
			if (slot != null) Assert.Equal("AIPortrait" + Int("Tournament_AI"), Sprite(p, slot));
		}
		// Winning the final shows the belt, raises unlocked trophies to 2 and removes the fixture
		// play button. Back then shows trophy 2 enabled.
		Assert.Equal(("Belt", 2), (Sprite(p, "Winner"), Int(StaticVaraiables.UnlockedTrophysNo)));
		Assert.Null(p.Find("FixturePlay"));
		p.Do(Go("back"));
		Assert.True(p.Find("Trophy2").GetComponent<Button>().interactable);
		p.Do(Go("play"));
		Assert.NotNull(p.Find("ResetTournament"));
		Assert.Null(p.Find("PlayerNext"));
		// Changing the tournament player and pressing trnmnt deletes the saved player and brings
		// the selection arrows back.
		p.Do("call PlayerHandler.ChangeTournamentPlayer", Click("trnmnt"), "wait 1");
		Assert.False(PlayerPrefs.HasKey("Tournament_Player0"));
		Assert.NotNull(p.Find("PlayerNext"));
		NoErrors(p);
	}

	[Fact]
	public void BuyingAFighterSetsItsFlagAndTooFewCoinsOpenTheShop()
	{
		using var p = Menu("quickmode");
		// Buying fighter 2 with the starting 1000 opens the shop and leaves the flags at 10000.
		// After pack1 and back, buy sets the third flag and leaves 8500.
		p.Do(Click("playernext"), Click("playernext"), Click("buy"), "wait 1");
		Assert.Equal(("pages: ShopPage", "10000"), (Pages(p), PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus)));
		p.Do("call Shoppage.OnbuttonClick pack1");
		p.Do(Go("back", "buy"));
		Assert.Equal(("10100", 8500), (PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus), Int(StaticVaraiables.Totalcash)));
		Assert.Contains("PlayButtonText: PLAY", p.Screen());
		Assert.Contains("CoinsText: 8500", p.Screen());
		NoErrors(p);
	}

	[Fact]
	public void RewardedVideosCountDownAndUnlockTheFighter()
	{
		using var p = Menu("quickmode");
		const string watch = "call BtnAct_AdsRelated.Call_RewardVideo 1";
		// Two Finish calls after one watch count as one video, so Watch 3 becomes Watch 2.
		p.Do(Click("playernext"), watch, "call GoogleMobileAdsDemoScript.Finish", "call GoogleMobileAdsDemoScript.Finish");
		Assert.Contains("UnlockVideos1: Watch 2", p.Screen());
		// Two more watched videos unlock fighter 1, setting its flag without spending coins.
		p.Do(watch, "call GoogleMobileAdsDemoScript.Finish", watch, "call GoogleMobileAdsDemoScript.Finish");
		Assert.Equal(("11000", 1000), (PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus), Int(StaticVaraiables.Totalcash)));
		Assert.Contains("PlayButtonText: PLAY", p.Screen());
		NoErrors(p);
	}

	[Fact]
	public void GlovesAreBoughtOneFlagAtATimeAndOnlyOwnedOnesAreWorn()
	{
		using var p = Menu("quickmode");
		// At the start only the second glove flag is set. kit1 then kit2 ends with glove 2 worn
		// and its texture on the material.
		PlayerPrefs.SetString(StaticVaraiables.PlayerUpgrade + 0, "010");
		p.Do(Go("upgrade"));
		Assert.NotNull(p.Find("UpgradeFighter0"));
		p.Do("call UpgradePage.OnButtonClick kit1", "call UpgradePage.OnButtonClick kit2");
		Assert.Equal((2, "Kit2Left"), (Int(StaticVaraiables.PlayerGloveDetails + 0), CharacterUpgrade.Instance.Upgrade_Materials[0].mainTexture.name));
		// Buying kit1 takes 500 of the 1000 and sets its flag, giving 110. kit3's buy with 500
		// left opens the shop, and the worn glove stays 2.
		p.Do("call UpgradePage.OnButtonClick kit1", "call UpgradePage.OnButtonClick buy", "call UpgradePage.OnButtonClick kit3", "call UpgradePage.OnButtonClick buy", "wait 1");
		Assert.Equal(("110", 500, "pages: ShopPage"), (PlayerPrefs.GetString(StaticVaraiables.PlayerUpgrade + 0), Int(StaticVaraiables.Totalcash), Pages(p)));
		Assert.Equal(2, Int(StaticVaraiables.PlayerGloveDetails + 0));
		p.Do(Go("back"));
		// Back on the upgrade page, kit1 shows as owned with no buy label.
		Assert.Contains("GloveName: LEATHER", p.Screen());
		Assert.Contains("Kit1Owned: OWNED", p.Screen());
		Assert.DoesNotContain("BuyKit1Text", p.Screen());
		NoErrors(p);
	}

	[Fact]
	public void SoundTogglesAndCreditsReturnToSettings()
	{
		using var p = Menu("settingspage");
		Assert.Contains("SoundText: SOUND ON", p.Screen());
		// The sound button saves status 0 and sets the listener volume to 0.
		p.Do(Click("sound"));
		Assert.Equal((0, 0f), (Int(StaticVaraiables.SoundStatus), AudioListener.volume));
		Assert.Contains("SoundText: SOUND OFF", p.Screen());
		p.Do(Go("credit"));
		Assert.Equal("pages: CreditPage", Pages(p));
		p.Do(Go("back"));
		Assert.Equal("pages: SettingsPage", Pages(p));
		p.Do(Go("back"));
		Assert.Equal("pages: MenuPage", Pages(p));
		NoErrors(p);
	}

	[Theory]
	[InlineData("", "MenuPage")]
	[InlineData("settingspage", "SettingsPage")]
	[InlineData("tournementmode", "TrophyPage")]
	[InlineData("careermode", "LevelSelectionPage")]
	[InlineData("quickmode", "PlayerSelectionPage")]
	[InlineData("quickmode upgrade", "UpgradePage")]
	[InlineData("store", "StorePage")]
	public void ShopPacksAddCoinsAndBackReturnsToThePageItCameFrom(string path, string page)
	{
		// An empty path splits into nothing, so the shop opens from MenuPage. Back must return to
		// whichever page opened the shop.
		using var p = Menu(path.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Append("shopepage").ToArray());
		Assert.Equal("pages: ShopPage", Pages(p));
		p.Do("call Shoppage.OnbuttonClick Pack2");
		// Pack2 raises the starting 1000 to 26000.
		Assert.Equal(26000, Int(StaticVaraiables.Totalcash));
		p.Do(Go("back"));
		Assert.Equal("pages: " + page, Pages(p));
		NoErrors(p);
	}

	[Theory]
	[InlineData("levels", 10, "")]
	[InlineData("character", 0, "11111")]
	[InlineData("all", 10, "11111")]
	public void StoreUnlocks(string button, int levels, string fighters)
	{
		// levels unlocks all 10 levels, character sets all five fighter flags, and all does both.
		// The flags key is left unset by levels, which reads back as an empty string.
		using var p = Menu("store", button);
		Assert.Equal((levels, fighters), (Int(StaticVaraiables.UnlockedLevelsNo), PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus)));
		NoErrors(p);
	}

	[Fact]
	public void AWatchedVideoAddsToTheSavedTotal()
	{
		using var p = Menu();
		// The in-app callback's 10000 and watch's 500 added to the saved 1000 give 11500.
		p.Do("call AdsManager.InAppPacks_Succes 10000", Click("watch"));
		Assert.Equal(11500, Int(StaticVaraiables.Totalcash));
		Assert.Contains("CoinsText: 11500", p.Screen());
		NoErrors(p);
	}

	[Fact]
	public void DiscountPopupInAndOutAndNoFreeCashOnceEveryOfferIsTaken()
	{
		using var p = Menu();
		// With every listed bundle reported installed, the menu ad call on Android removes the
		// FreeCash offer.
		AppInstallCheck.InstalledApps.AddRange(GameConfigs2015.mee.DownloadGamesBundleIds);
		Assert.NotNull(p.Find("FreeCash"));
		Application.platform = RuntimePlatform.Android;
		p.Do("call AdsManager.MenuAd 1");
		Assert.Null(p.Find("FreeCash"));
		p.Do("call UI_Manager.Discount_In");
		Assert.Contains("DiscountPopup", Pages(p));
		p.Do("call UI_Manager.Discount_Out");
		Assert.DoesNotContain("DiscountPopup", Pages(p));
		// After the store's all purchase, Discount_In no longer opens the popup.
		p.Do(Go("store", "all"));
		p.Do("call UI_Manager.Discount_In");
		Assert.Equal("pages: StorePage", Pages(p));
		Assert.DoesNotContain("DiscountPopup", Pages(p));
		NoErrors(p);
	}

	[Fact]
	public void SelectionAndRoundsStayWithinTheirLists()
	{
		using var p = Menu("quickmode");
		// Previous at index 0 and minus at the default 3 rounds change nothing. Eleven rounds of
		// presses stop at player 4, AI 10 and 5 rounds, with both next arrows removed.
		p.Do(Click("playerprevious"), Click("aiprevious"), Click("minus"));
		Assert.Equal((0, 0, "Rounds3"), (PlayerHandler.Instance.Player_Index, PlayerHandler.Instance.AI_Index, Sprite(p, "Rounds")));
		p.Do(Enumerable.Repeat(new[] { Click("playernext"), Click("ainext"), Click("add") }, 11).SelectMany(c => c).ToArray());
		Assert.Equal((4, 10, "Rounds5"), (PlayerHandler.Instance.Player_Index, PlayerHandler.Instance.AI_Index, Sprite(p, "Rounds")));
		Assert.Null(p.Find("PlayerNext"));
		Assert.Null(p.Find("AINext"));
		Assert.Contains("AIName: Big Earl Moss", p.Screen());
		NoErrors(p);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(3)]
	public void TrophiesOpenUpToTheSavedCount(int count)
	{
		using var p = Menu();
		PlayerPrefs.SetInt(StaticVaraiables.UnlockedTrophysNo, count);
		p.Do(Go("tournementmode"));
		for (int i = 1; i <= 4; i++)
		{
			// Trophies up to the saved count are clickable; the ones above it show a lock instead.
			Assert.Equal(i <= count, p.Find("Trophy" + i).GetComponent<Button>().interactable);
			Assert.Equal(i > count, p.Find("Trophy" + i + "Lock") != null);
		}
	}
}
