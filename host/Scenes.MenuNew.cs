// The menu scene "Menu_New": UI_Manager over the title, menu, credit, player selection, trophy,
// career level, settings, shop, fixture, store and upgrade pages (each pops in and out through its
// MenuPopupAnimationEffect); the fighters shown for selection (5 fighters, 11 opponents, as in the
// fight) and for glove upgrades; the career walker; the coin counter, fade panel, free-cash button,
// discount popup, store prices and sounds.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	/// <summary>
	/// Indexed by fighter i from 0 to Fighters - 1 for both the selection stats and the glove
	/// upgrades, so it needs at least Fighters names or building the scene throws.
	/// </summary>
	static readonly string[] MenuFighterNames = { "Rocco Vance", "Dmitri Kolb", "Tyrell Stone", "Marco Reyes", "Kenji Ward" };
	/// <summary>
	/// One name per opponent, indexed 0 to Opponents - 1 for the AI stats.
	/// </summary>
	static readonly string[] MenuOpponentNames = { "Sam Porter", "Ivan Dorn", "Leo Brandt", "Carl Mercer", "Omar Haddad", "Pete Lyle",
		"Nico Salas", "Hugo Krantz", "Joe Tully", "Viktor Rask", "Big Earl Moss" };
	/// <summary>
	/// Read by trophy: button Trophy n takes entry n - 1, and bracket t takes entry t.
	/// </summary>
	static readonly string[] MenuTrophyNames = { "BRONZE CUP", "SILVER CUP", "GOLD CUP", "WORLD BELT" };
	// The store products in InAppPurchaseManager.allSkus order: UI_Manager.InAppTexts follows it.
	static readonly string[] MenuProducts = { "Levels", "Characters", "LevelsAndCharacters", "Pack1", "Pack2", "Pack3", "Pack4", "Pack5", "Discount" };

	/// <summary>
	/// Menu pages start inactive like every Build.Page, and each carries its own
	/// MenuPopupAnimationEffect.
	/// </summary>
	static GameObject MenuPage(string name, GameObject canvas)
	{
		var page = Build.Page(name, canvas);
		page.AddComponent<MenuPopupAnimationEffect>();
		return page;
	}

	/// <summary>A button with a caption, so `screen` shows it while it is visible.</summary>
	static GameObject MenuButton(string name, GameObject parent, string caption, bool active = true)
	{
		// The caption is a child named after the button plus Text. The screen command prints it
		// only while it is active, enabled and non-empty, and its x scale is not 0.
		var b = Build.Button(name, parent, active);
		Build.Label(name + "Text", b, caption);
		return b;
	}

	/// <summary>A product's price label (InAppTexts reads the saved price, "Buy" until billing has one).</summary>
	static Text MenuPrice(int sku, GameObject parent)
	{
		// The label is named after the product, so sku 3 gives Pack1Price. Its InAppTexts holds
		// that same sku as InAppCount and starts from the text Buy.
		var t = Build.Label(MenuProducts[sku] + "Price", parent, "Buy");
		var iap = t.gameObject.AddComponent<InAppTexts>();
		iap.Text_InAppPrice = t;
		iap.InAppCount = sku;
		return t;
	}

	static GameObject MenuFighter(string name, GameObject parent)
	{
		// A display fighter starts inactive with one looping Idle state that needs no parameter.
		var f = Build.Obj(name, parent, false);
		f.AddComponent<Animator>().runtimeAnimatorController.States.Add(new AnimState { Name = "Idle", Loop = true });
		return f;
	}

	/// <summary>A bracket slot: the portrait of opponent <paramref name="ai"/> and its index.</summary>
	static GameObject MenuSlot(string name, GameObject bracket, int ai = 0, string portrait = null)
	{
		// Build.Img first gives a blank sprite named after the slot. The sprite is then swapped
		// for the portrait, which is AIPortrait plus the index unless another name is given, and
		// the index is kept in Tournament_Index.
		var slot = Build.Img(name, bracket);
		slot.sprite = Build.Blank<Sprite>(portrait ?? "AIPortrait" + ai);
		slot.gameObject.AddComponent<Tournament_Index>().Index_val = ai;
		return slot.gameObject;
	}

	/// <summary>The round image with its sprites (3, 4, 5 rounds) and the arrows of a fighter selection.</summary>
	static void SelectionButtons(PlayerHandler handler, GameObject page)
	{
		// Max_Rounds holds the sprites for 3, 4 and 5 rounds in that order, at indexes 0 to 2.
		handler.Round_Img = Build.Img("Rounds", page).gameObject;
		handler.Max_Rounds = Build.List(Build.Blank<Sprite>("Rounds3"), Build.Blank<Sprite>("Rounds4"), Build.Blank<Sprite>("Rounds5"));
		handler.AI_PrevBtn = Build.Button("AIPrev", page);
		handler.AI_NxtBtn = Build.Button("AINext", page);
		handler.Player_PrevBtn = Build.Button("PlayerPrev", page);
		handler.Player_NxtBtn = Build.Button("PlayerNext", page);
		// Career and tournament hide all but the last two (the fighter's) until the fighter is chosen, then all.
		handler.Selection_Buttons = Build.List(handler.AI_PrevBtn, handler.AI_NxtBtn, handler.Player_PrevBtn, handler.Player_NxtBtn);
	}

	static void MenuNew()
	{
		var canvas = Build.Obj("Canvas");
		var ui = canvas.AddComponent<UI_Manager>();
		// One price label per product: the packs fill slots 3 to 7, the store slots 0 to 2 and the
		// discount slot 8, so every slot is set before InAppTexts is handed over at the end.
		var prices = new Text[MenuProducts.Length];

		var title = ui.goTitlePage = MenuPage("TitlePage", canvas);
		var titleFx = title.AddComponent<TitlePage>();
		titleFx.MainImg = Build.Img("TitleLogo", title).gameObject;
		// The glitch image starts hidden, while the logo and the TAP TO START text are active
		// under the page.
		titleFx.GlitchImage = Build.Img("TitleGlitch", title, false).gameObject;
		titleFx.MyText = Build.Label("TitleText", title, "TAP TO START");

		var menu = ui.goMenuPage = MenuPage("MenuPage", canvas);
		var modes = Build.Obj("ModeButtons", menu);
		// The three mode buttons are children of ModeButtons and go to MenuButtonAnimation in the
		// order quick, career, tournament.
		modes.AddComponent<MenuButtonAnimation>()._popUpobjects = new[] { "QuickMode", "CareerMode", "TournamentMode" }.Select(n => Build.Button(n, modes)).ToArray();
		foreach (var n in new[] { "SettingsButton", "ShopButton", "StoreButton", "WatchButton" }) Build.Button(n, menu);
		// Btn_Sign holds the label under the sign-in button, not the button itself.
		ui.Btn_Sign = Build.Label("SignInText", Build.Button("SignInButton", menu), "Sign In");

		var credit = ui.goCreditPage = MenuPage("CreditPage", canvas);
		Build.Label("CreditText", credit, "CREDITS: game design, art and code by the boxing team");

		// The player selection page: stat panels, lock state, price, unlock panels; the fighters stand apart.
		var select = ui.goPlayerSelectionPage = MenuPage("PlayerSelectionPage", canvas);
		// The fighters shown for selection live under a root object outside the canvas that starts
		// inactive. The Player and AI_Player lists are filled in index order, Player0 to Player4
		// and AI0 to AI10.
		var objects = ui.ObjectsPlayer = Build.Obj("ObjectsPlayer", null, false);
		var handler = objects.AddComponent<PlayerHandler>();
		handler.PlayerSpawnPos = Build.Obj("PlayerSpawn", objects, new Vector3(-1, 0, 0));
		handler.AI_SpawnPos = Build.Obj("AISpawn", objects, new Vector3(1, 0, 0));
		// The AI spot is turned 180 degrees, so opponents face the player's spot 2 units away.
		handler.AI_SpawnPos.transform.rotation = Quaternion.Euler(0, 180, 0);
		for (int i = 0; i < Fighters; i++) handler.Player.Add(MenuFighter("Player" + i, objects));
		for (int i = 0; i < Opponents; i++) handler.AI_Player.Add(MenuFighter("AI" + i, objects));
		SelectionButtons(handler, select);
		foreach (var n in new[] { "RoundMinus", "RoundAdd" }) Build.Button(n, select);
		// ResetTournament starts hidden.
		handler.ResetTrnmt_Btn = MenuButton("ResetTournament", select, "RESET FIGHTER", false);

		// There are two detail panels, the player's on the left and the AI's on the right, and
		// each pops up its NameBoard and Stats. Each side gets an X of -250 in XLeftValArray and
		// 250 in XRightValArray, one value for each of its two objects.
		var details = new[] { ("Player", eSide.Left), ("AI", eSide.Right) }.Select(s =>
		{
			var d = Build.Obj(s.Item1 + "Details", select).AddComponent<PlayerDetailsAnimation>();
			d.mside = s.Item2;
			d.PouUpobjects = new[] { Build.Obj(s.Item1 + "NameBoard", d.gameObject), Build.Obj(s.Item1 + "Stats", d.gameObject) };
			d.XLeftValArray = new[] { -250f, -250f };
			d.XRightValArray = new[] { 250f, 250f };
			return d;
		}).ToArray();
		// This runs after ToArray, so both panels already exist. Each panel gets the player's name
		// board as Nameboard and the AI's as RightBoard.
		foreach (var d in details) { d.Nameboard = details[0].PouUpobjects[0]; d.RightBoard = details[1].PouUpobjects[0]; }
		var sel = select.AddComponent<PlayerSelectionScript>();
		// board and stats point first at the player's objects and then at the AI's, so each label
		// lands under its own side.
		GameObject board = details[0].PouUpobjects[0], stats = details[0].PouUpobjects[1];
		sel.mtPlayerName = Build.Label("PlayerName", board);
		sel.mtplayerRank = Build.Label("PlayerRank", board);
		sel.mtStamina = Build.Label("PlayerStamina", stats);
		sel.mtStrength = Build.Label("PlayerStrength", stats);
		sel.mtSpeed = Build.Label("PlayerSpeed", stats);
		sel.mtReflex = Build.Label("PlayerReflex", stats);
		board = details[1].PouUpobjects[0];
		stats = details[1].PouUpobjects[1];
		sel.mtAIName = Build.Label("AIName", board);
		sel.mtAIRank = Build.Label("AIRank", board);
		sel.mtAIStamina = Build.Label("AIStamina", stats);
		sel.mtAIStrength = Build.Label("AIStrength", stats);
		sel.mtAISpeed = Build.Label("AISpeed", stats);
		sel.mtAIReflex = Build.Label("AIReflex", stats);
		// Fighter i gets rank 20 - 3i and rising stats: Player0 is rank 20 with 60, 55, 70 and 65,
		// and Player4 is rank 8 with 92, 91, 90 and 89, for stamina, strength, speed and reflex.
		sel.playerDetails = Enumerable.Range(0, Fighters).Select(i => new PlayerUpgradeDetails { PlayerName = MenuFighterNames[i], PlayerRankN0 = 20 - 3 * i,
			Stamina = 60 + 8 * i, Strength = 55 + 9 * i, Speed = 70 + 5 * i, Reflex = 65 + 6 * i }).ToArray();
		// Opponent i gets rank 30 - 2i, from 30 for AI0 down to 10 for AI10, and stats from 50,
		// 45, 55 and 50 up to 90, 95, 95 and 90.
		sel.AiDetails = Enumerable.Range(0, Opponents).Select(i => new AIUpgradeDetails { AIName = MenuOpponentNames[i], AIRankNO = 30 - 2 * i,
			AIStamina = 50 + 4 * i, AIStrength = 45 + 5 * i, AISpeed = 55 + 4 * i, AIReflex = 50 + 4 * i }).ToArray();
		// One price per fighter, in index order; Player0 costs 0.
		sel.CharacterPrice = new[] { 0, 1000, 2500, 5000, 8000 };
		sel.AmountTxt = Build.Label("FighterPrice", select);
		sel._playButton = MenuButton("PlayButton", select, "PLAY");
		// PLAY shows at the start and BUY stays hidden.
		sel._goBuyButton = MenuButton("BuyButton", select, "BUY", false);
		sel.UpgradePanles = new GameObject[4];
		sel.Text_UpgradeVideoCount = new Text[4];
		// Four hidden unlock panels, UnlockPanel1 to UnlockPanel4, sit at array indexes 0 to 3;
		// each has a videos label and a watch button.
		for (int i = 0; i < 4; i++)
		{
			sel.UpgradePanles[i] = Build.Obj("UnlockPanel" + (i + 1), select, false);
			sel.Text_UpgradeVideoCount[i] = Build.Label("UnlockVideos" + (i + 1), sel.UpgradePanles[i]);
			Build.Button("WatchToUnlock" + (i + 1), sel.UpgradePanles[i]);
		}
		foreach (var n in new[] { "UpgradeButton", "SelectionBack" }) Build.Button(n, select);

		// Trophies: the third child of each is its lock.
		var trophy = ui.goTrophyMode = MenuPage("TrophyPage", canvas);
		// Each trophy button gets its cup image, then its name, then LOCKED, and that order sets
		// the child order.
		trophy.AddComponent<TrophyPageScripts>().MyTrophys = Enumerable.Range(1, 4).Select(n =>
		{
			var b = Build.Button("Trophy" + n, trophy);
			Build.Img("Trophy" + n + "Cup", b);
			Build.Label("Trophy" + n + "Name", b, MenuTrophyNames[n - 1]);
			Build.Label("Trophy" + n + "Lock", b, "LOCKED");
			return b;
		}).ToArray();
		foreach (var n in new[] { "TrophyPlay", "TrophyBack" }) Build.Button(n, trophy);

		// The career page: the fighter walks to its stop (walk while PS_State is 1, idle at 2).
		var level = ui.goLevelSelectionPage = MenuPage("LevelSelectionPage", canvas);
		// The stop is at the origin and the walker starts at x -2.4, so it has 2.4 units to cover.
		// Neither object is under the canvas.
		level.AddComponent<LevelSelection_Handler>().StopPos = Build.Obj("CareerStop", null, Vector3.zero);
		Build.Label("CareerTitle", level, "CAREER");
		foreach (var n in new[] { "CareerPlay", "CareerBack" }) Build.Button(n, level);
		var walker = ui.PLayerobj = Build.Obj("CareerFighter", null, false);
		walker.transform.position = new Vector3(-2.4f, 0, 0);
		// No state here answers PS_State 0.
		walker.AddComponent<Animator>().runtimeAnimatorController.States.AddRange(new[] {
			new AnimState { Name = "Walk", Param = "PS_State", Value = 1, Loop = true }, new AnimState { Name = "Idle", Param = "PS_State", Value = 2, Loop = true } });
		walker.AddComponent<PS_Anims>();
		walker.AddComponent<PlayerselcnAnims>();

		var settings = ui.goSettings = MenuPage("SettingsPage", canvas);
		var sound = settings.AddComponent<Settingspage>();
		sound._goSoundButton = Build.Button("SoundButton", settings);
		sound.mtSoundTxt = Build.Label("SoundText", sound._goSoundButton);
		// Any public Sprite field of Settingspage that is still null gets a blank sprite named
		// after the field.
		Build.Placeholders<Sprite>(sound);
		ui.goSoundOn = Build.Img("SoundOnIcon", settings).gameObject;
		// SoundOnIcon starts shown and SoundOffIcon hidden.
		ui.goSoundOff = Build.Img("SoundOffIcon", settings, false).gameObject;
		foreach (var n in new[] { "CreditButton", "SettingsBack" }) Build.Button(n, settings);

		var shop = ui.goShoppage = MenuPage("ShopPage", canvas);
		shop.AddComponent<Shoppage>();
		// Pack p shows its coin amount in its caption, and its price label uses sku 2 + p, so
		// Pack1 is sku 3 and Pack5 is sku 7, matching MenuProducts.
		foreach (var (p, amount) in new[] { (1, 10000), (2, 25000), (3, 50000), (4, 75000), (5, 100000) })
			prices[2 + p] = MenuPrice(2 + p, MenuButton("Pack" + p, shop, amount + " COINS"));
		Build.Button("ShopBack", shop);

		var store = ui._goStorePage = MenuPage("StorePage", canvas);
		// The store buttons are named after their products, skus 0 to 2.
		foreach (var (sku, caption) in new[] { (0, "UNLOCK ALL LEVELS"), (1, "UNLOCK ALL FIGHTERS"), (2, "UNLOCK EVERYTHING") })
			prices[sku] = MenuPrice(sku, MenuButton(MenuProducts[sku], store, caption));
		Build.Button("StoreBack", store);

		// The fixture page: one bracket per trophy. F1[1], S1[0] and T1[1] are the player's slots.
		var fixture = ui._goFixture = MenuPage("FixturePage", canvas);
		var tournament = fixture.AddComponent<Tournament_Handler>();
		// The empty-slot image and the belt start hidden; the FIGHT button is shown.
		tournament.AlphaImg = Build.Img("EmptySlot", fixture, false).gameObject;
		tournament.FinalBelt = Build.Img("Belt", fixture, false).gameObject;
		tournament.PlayBtn = MenuButton("FixturePlay", fixture, "FIGHT");
		// Each bracket starts inactive, and bracket t puts opponents 1 + t to 6 + t in its
		// quarter-finals: 1 to 6 for the BRONZE CUP and 4 to 9 for the WORLD BELT, all below 11.
		// QF1's AI slot and the semi-final and final slots default to index 0 and AIPortrait0,
		// while the player's quarter-final slot uses the PlayerSlot sprite.
		for (int t = 0; t < 4; t++)
		{
			var bracket = Build.Obj("Bracket" + (t + 1), fixture, false);
			Build.Label("BracketName", bracket, MenuTrophyNames[t]);
			tournament.TrophyList.Add(bracket);
			tournament.Trophy.Add(new Tournament_Handler.TrophySelection
			{
				Name = MenuTrophyNames[t],
				Winner = Build.Img("Winner", bracket).gameObject,
				F1 = Build.List(MenuSlot("QF1_AI", bracket), MenuSlot("QF1_Player", bracket, 0, "PlayerSlot")),
				F2 = Build.List(MenuSlot("QF2_A", bracket, 1 + t), MenuSlot("QF2_B", bracket, 2 + t)),
				F3 = Build.List(MenuSlot("QF3_A", bracket, 3 + t), MenuSlot("QF3_B", bracket, 4 + t)),
				F4 = Build.List(MenuSlot("QF4_A", bracket, 5 + t), MenuSlot("QF4_B", bracket, 6 + t)),
				S1 = Build.List(MenuSlot("SF1_Player", bracket), MenuSlot("SF1_AI", bracket)),
				S2 = Build.List(MenuSlot("SF2_A", bracket), MenuSlot("SF2_B", bracket)),
				T1 = Build.List(MenuSlot("Final_AI", bracket), MenuSlot("Final_Player", bracket)),
			});
		}
		Build.Button("FixtureBack", fixture);

		// The upgrade page: gloves kit1..3 of the fighter shown, and that fighter apart.
		var upgrade = ui._goUpgradePage = MenuPage("UpgradePage", canvas);
		var gloves = upgrade.AddComponent<UpgradePage>();
		// Every fighter gets the same kit prices, 500, 1500 and 3000, and the same three gloves,
		// LEATHER, PRO and CHAMPION, which rise in speed, power and weight.
		gloves.m_playerUpgardes = Enumerable.Range(0, Fighters).Select(i => new PlayerUpgrades { PlayerName = MenuFighterNames[i],
			miAdidasPrice = 500, miNikePrice = 1500, miNiviaPrice = 3000, GloveDetails = new[] {
				new GloveDetails { GloveName = "LEATHER", Speed = 5, Power = 5, Weight = 10 }, new GloveDetails { GloveName = "PRO", Speed = 8, Power = 10, Weight = 12 },
				new GloveDetails { GloveName = "CHAMPION", Speed = 12, Power = 15, Weight = 14 } } }).ToArray();
		gloves.mtName = Build.Label("GloveName", upgrade);
		gloves.mtSpeed = Build.Label("GloveSpeed", upgrade);
		gloves.mtPower = Build.Label("GlovePower", upgrade);
		gloves.mtWeight = Build.Label("GloveWeight", upgrade);
		// The kit buttons, buy buttons, lock images and OWNED labels are each three long, with
		// index 0 for kit 1. Each kit's price label is a child of its kit button.
		gloves.KitButtons = Enumerable.Range(1, 3).Select(k => Build.Button("Kit" + k, upgrade)).ToArray();
		gloves.mtAdiidasAmt = Build.Label("Kit1Price", gloves.KitButtons[0]);
		gloves.mtNikeAmont = Build.Label("Kit2Price", gloves.KitButtons[1]);
		gloves.mtNiviaAmt = Build.Label("Kit3Price", gloves.KitButtons[2]);
		gloves.BuyButton = Enumerable.Range(1, 3).Select(k => MenuButton("BuyKit" + k, upgrade, "BUY")).ToArray();
		gloves.OwnImages = Enumerable.Range(1, 3).Select(k => Build.Img("Kit" + k + "Locked", upgrade).gameObject).ToArray();
		gloves.OwnTxt = Enumerable.Range(1, 3).Select(k => Build.Label("Kit" + k + "Owned", upgrade, "OWNED").gameObject).ToArray();
		Build.Button("UpgradeBack", upgrade);
		// The upgrade fighters sit under their own inactive root outside the canvas, one per
		// fighter in index order.
		var upgradeObj = ui.UpgradeOBJ = Build.Obj("UpgradeOBJ", null, false);
		var shown = upgradeObj.AddComponent<UpgradeManager>();
		shown.PlayerSpawnPos = Build.Obj("UpgradeSpawn", upgradeObj, Vector3.zero);
		for (int i = 0; i < Fighters; i++) shown.Player.Add(MenuFighter("UpgradeFighter" + i, upgradeObj));
		var textures = upgradeObj.AddComponent<CharacterUpgrade>();
		// The materials and each kit's two textures both run left then right, so their indexes 0
		// and 1 line up.
		textures.Upgrade_Materials = new[] { Build.Blank<Material>("GloveLeft"), Build.Blank<Material>("GloveRight") };
		for (int k = 1; k <= 3; k++)
			textures.PlayerUpgrade.Add(new CharacterUpgrade.Upgrades { UpgradeName = "Kit" + k,
				UpgradeTextures = new[] { Build.Blank<Texture>("Kit" + k + "Left"), Build.Blank<Texture>("Kit" + k + "Right") } });

		// Always on screen: coins, free cash, the fade panel; the discount popup on demand.
		var coins = Build.Obj("Coins", canvas).AddComponent<CoinsStatus>();
		coins.mtCoinsText = Build.Label("CoinsText", coins.gameObject);
		ui.Btn_FreeCash = MenuButton("FreeCash", canvas, "FREE CASH");
		// The discount popup starts inactive. Its buy button's price label takes sku 8, Discount.
		var discount = ui.PopUp_Discount = Build.Page("DiscountPopup", canvas);
		prices[8] = MenuPrice(8, MenuButton("DiscountBuy", discount, "UNLOCK EVERYTHING -50%"));
		Build.Button("DiscountClose", discount);
		var fade = Build.Img("FadePanel", canvas);
		// The fade panel starts fully transparent: black with alpha 0.
		fade.color = new Color(0, 0, 0, 0);
		ui.goFadePanel = fade.gameObject;
		// This is set only here, after all nine price labels exist.
		ui.InAppTexts = prices;

		// The menu's Audio_Manager gets blank clips and its own child sources the same way as in
		// the fight.
		var audio = Build.Obj("Audio_Manager").AddComponent<Audio_Manager>();
		Build.Placeholders<AudioClip>(audio);
		Build.Sources(audio);
	}
}
