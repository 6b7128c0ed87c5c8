// The fight scene "Boxing": the ring, 5 player fighters and 11 AI boxers with their animation data,
// the HUD, knockdown screen, pause, round and result pages, cameras and the arena's dressing.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
	/// <summary>
	/// Both scenes build from these counts: the fight makes Player0 to Player4 and AI0 to AI10 with
	/// matching portraits and end dummies, and the menu makes the same number of display fighters,
	/// so index i names the same fighter in both scenes.
	/// </summary>
	public const int Fighters = 5, Opponents = 11;

	/// <summary>
	/// Fills the common fields of an AnimState; Loop defaults to false, so of the states built
	/// below only idle, walk-in, walk, corner, the player's block and KO loop.
	/// </summary>
	static AnimState State(string name, string param, int value, float length, bool loop = false)
	{
		return new AnimState { Name = name, Param = param, Value = value, Length = length, Loop = loop };
	}

	/// <summary>
	/// Every punch lasts 0.6 s, is tagged Attacking and carries one contact at 0.3 s that pairs the
	/// striking hand tag with the target head tag, so the player's Jab is PlayerState 4 with
	/// Player_Hand against AI_Head. The given (time, name) events are appended after that.
	/// </summary>
	static AnimState Punch(string name, string param, int value, string hand, string head, params (float, string)[] events)
	{
		var s = State(name, param, value, 0.6f);
		s.Tag = "Attacking";
		s.Contacts.Add((0.3f, hand, head));
		s.Events.AddRange(events);
		return s;
	}

	/// <summary>
	/// A hurt state has no parameter value: it is named and triggered by the same string and lasts
	/// 0.4 s.
	/// </summary>
	static AnimState Hurt(string trigger, params (float, string)[] events)
	{
		var s = new AnimState { Name = trigger, Trigger = trigger, Length = 0.4f };
		s.Events.AddRange(events);
		return s;
	}

	/// <summary>The fighter's animation controller: punches by PlayerState value or by name, dodges, block, knockdown.</summary>
	static List<AnimState> PlayerMoves()
	{
		const string p = "PlayerState";
		// Both events fall inside the 0.6 s punch: AttackStarted just after it begins and
		// StaminaUseage at 0.55 s, 0.05 s before it ends.
		var end = (0.55f, "StaminaUseage");
		var start = (0.05f, "AttackStarted");
		// PlayerState values 1 to 4 and 22, 33, 100 and 200 are punches, 9 blocks, 500 and 501
		// walk and corner; each player hurt fires Call_Camshake at 0 s.
		var moves = new List<AnimState> { State("Idle", p, 0, 1f, true),
			Punch("Cross", p, 1, "Player_Hand", "AI_Head", start, end), Punch("Uppercut_Right", p, 2, "Player_Hand", "AI_Head", start, end),
			Punch("Hook_Right", p, 3, "Player_Hand", "AI_Head", start, end), Punch("Jab", p, 4, "Player_Hand", "AI_Head", start, end),
			Punch("Uppercut_Left", p, 22, "Player_Hand", "AI_Head", start, end), Punch("Hook_Left", p, 33, "Player_Hand", "AI_Head", start, end),
			Punch("Overhand_Right", p, 100, "Player_Hand", "AI_Head", start, end), Punch("Overhead_Left", p, 200, "Player_Hand", "AI_Head", start, end),
			State("Block", p, 9, 1f, true), State("Walk", p, 500, 1f, true), State("Corner", p, 501, 1f, true),
			Hurt("Hurt_Cross", (0f, "Call_Camshake")), Hurt("Hurt_Uppercut", (0f, "Call_Camshake")),
			Hurt("Hurt_Hook", (0f, "Call_Camshake")), Hurt("Hurt_Jab", (0f, "Call_Camshake")) };
		// Dodges take PlayerState 6, 7 and 8, last 0.8 s and are marked Evades; AfterAttack_Player
		// fires at 0.75 s, just before each one ends.
		foreach (var (name, value) in new[] { ("Dodge", 6), ("Dodge_Left", 7), ("Dodge_Right", 8) })
		{
			var d = State(name, p, value, 0.8f);
			d.Evades = true;
			d.Events.Add((0.75f, "AfterAttack_Player"));
			moves.Add(d);
		}
		// KO and Getup come last and use the list's own parameter, so KO is PlayerState 1111 here
		// and AI_State 1111 in the AI's list.
		moves.AddRange(Knockdown(p));
		return moves;
	}

	/// <summary>The AI boxer's controller: walk in, punches 1..4, blocks 5..8 (gloves up: punches miss), knockdown.</summary>
	static List<AnimState> AIMoves()
	{
		const string p = "AI_State";
		var after = (0.55f, "AI_AfterAttack");
		// The AI uses AI_State: -1 is the walk-in, 1 to 4 the punches against Player_Head, each
		// firing AI_AfterAttack at 0.55 s; its hurt states carry no events, and Hurt_hook_Left and
		// Hurt_Overhand exist only in this list.
		var moves = new List<AnimState> { State("Idle", p, 0, 1f, true), State("WalkIn", p, -1, 1f, true),
			Punch("AI_Cross", p, 1, "AI_Hand", "Player_Head", after), Punch("AI_Uppercut", p, 2, "AI_Hand", "Player_Head", after),
			Punch("AI_Hook", p, 3, "AI_Hand", "Player_Head", after), Punch("AI_Jab", p, 4, "AI_Hand", "Player_Head", after),
			State("Walk", p, 500, 1f, true), State("Corner", p, 501, 1f, true),
			Hurt("Hurt_Jab"), Hurt("Hurt_Cross"), Hurt("Hurt_Hook"), Hurt("Hurt_hook_Left"), Hurt("Hurt_Uppercut"), Hurt("Hurt_Overhand") };
		// Four blocks, Block5 to Block8, take AI_State 5 to 8, run once for 0.5 s each, are marked
		// Evades and fire AI_AfterBlock at 0.45 s.
		for (int v = 5; v <= 8; v++)
		{
			var b = State("Block" + v, p, v, 0.5f);
			b.Evades = true;
			b.Events.Add((0.45f, "AI_AfterBlock"));
			moves.Add(b);
		}
		moves.AddRange(Knockdown(p));
		return moves;
	}

	static IEnumerable<AnimState> Knockdown(string param)
	{
		// KO can be reached both by value 1111 and by the KO trigger, and it loops.
		var ko = State("KO", param, 1111, 1f, true);
		ko.Trigger = "KO";
		// Getup has no parameter value: its trigger applies only from KO, it lasts 1.5 s, fires
		// AfterGetUP at 1.4 s and then moves on to Idle, a state that both move lists hold.
		var up = new AnimState { Name = "Getup", Trigger = "Getup", From = new[] { "KO" }, Length = 1.5f, Next = "Idle" };
		up.Events.Add((1.4f, "AfterGetUP"));
		return new[] { ko, up };
	}

	static GameObject Body(string name, GameObject parent, string headTag, string handTag, List<AnimState> moves)
	{
		// Bodies start inactive. The head is added before the hand so it is child 0, which Boxing
		// reads back with GetChild(0) as Player_Head and AI_Head. Only the head gets a
		// CollisionHandler; the hand is just a tagged collider.
		var go = Build.Obj(name, parent, false);
		go.AddComponent<Animator>().runtimeAnimatorController.States = moves;
		var head = Build.Obj("Head", go, new Vector3(0, 1.5f, 0));
		head.tag = headTag;
		head.AddComponent<Collider>();
		head.AddComponent<CollisionHandler>();
		var hand = Build.Obj("Hand", go, new Vector3(0.3f, 1.4f, 0.3f));
		hand.tag = handTag;
		hand.AddComponent<Collider>();
		return go;
	}

	/// <summary>An end-of-match figure: GameState 1 strikes the win pose, 2 the losing one.</summary>
	static GameObject Dummy(string name, GameObject parent)
	{
		// Dummies start inactive and hold only the three GameState poses 0, 1 and 2.
		var go = Build.Obj(name, parent, false);
		go.AddComponent<Animator>().runtimeAnimatorController.States = new List<AnimState> {
			State("Stand", "GameState", 0, 1f, true), State("Win", "GameState", 1, 1f, true), State("Lose", "GameState", 2, 1f, true) };
		return go;
	}

	/// <summary>The fight HUD (also the tutorial's): UI_Handler with the health and stamina bars, block and dodge.</summary>
	static UI_Handler Hud(GameObject canvas, bool shown)
	{
		// The HUD page goes under the canvas while UI_Handler goes on the canvas itself. The four
		// bars join Build.Bars, so the screen command prints their fill whenever the HUD is
		// active. Block and dodge buttons have no caption text, so the screen command never lists
		// them.
		var hud = Build.Page("HUD", canvas, shown);
		var ui = canvas.AddComponent<UI_Handler>();
		ui.HUD = hud;
		ui.Player_HealthBar = Build.Bar("PlayerHealth", hud);
		ui.Player_StaminaBar = Build.Bar("PlayerStamina", hud);
		ui.AI_HealthBar = Build.Bar("AIHealth", hud);
		ui.AI_StaminaBar = Build.Bar("AIStamina", hud);
		Build.Button("BlockButton", hud);
		Build.Button("DodgeButton", hud);
		return ui;
	}

	static void Boxing()
	{
		var ring = Build.Obj("Ring");
		// The fight spots lie 1.2 apart on z, with the AI's spot turned 180 degrees to face the
		// player's. The corners lie 2 behind the player's spot and 2.8 behind the AI's.
		var playerFight = Build.Obj("FightPos_Player", ring, new Vector3(0, 0, 0));
		var aiFight = Build.Obj("FightPos_AI", ring, new Vector3(0, 0, 1.2f));
		aiFight.transform.rotation = Quaternion.Euler(0, 180, 0);
		var playerCorner = Build.Obj("RingEnd_Player", ring, new Vector3(0, 0, -2));
		var aiCorner = Build.Obj("RingEnd_AI", ring, new Vector3(0, 0, 4));

		var canvas = Build.Obj("Canvas");
		// The HUD starts hidden. Portraits, names, timer and round labels hang under it, so they
		// show only when it does.
		var ui = Hud(canvas, false);
		var hud = ui.HUD;
		ui.Player_Img = Build.Img("PlayerPortrait", hud);
		ui.AI_Img = Build.Img("AIPortrait", hud);
		ui.Player_Name = Build.Label("PlayerName", hud);
		ui.AI_Name = Build.Label("AIName", hud);
		ui.Timer_Txt = Build.Label("Timer", hud);
		ui.Round_Txt = Build.Label("Round", hud);
		Build.Button("PauseButton", hud);

		// KO_Getup gets its two images in this order: stay down first, get up second. The
		// knockdown, revive and round pages start inactive, as every Build.Page does unless told
		// otherwise.
		var ko = Build.Page("KnockdownScreen", canvas);
		ui.KO_UI = ko;
		ui.KO_Slider = Build.Obj("KOSlider", ko).AddComponent<Slider>();
		ko.AddComponent<KO_Getup>().Img = new[] { Build.Img("TapToStayDown", ko).gameObject, Build.Img("TapToGetUp", ko).gameObject };
		ui.ReviveAdd = Build.Page("ReviveOffer", canvas);
		Build.Button("ReviveYes", ui.ReviveAdd);
		Build.Button("ReviveNo", ui.ReviveAdd);
		ui.RoundFinishedPage = Build.Page("RoundFinishedPage", canvas);
		ui.RoundFinishedTxt = Build.Label("RoundFinishedText", ui.RoundFinishedPage);
		Build.Button("NextRoundButton", ui.RoundFinishedPage);

		var pause = Build.Page("PausePage", canvas);
		ui.Pause_Page = pause;
		var tween = pause.AddComponent<PauseTweening>();
		tween.mImg_Alpha = Build.Img("PauseShade", pause);
		tween.mrect_btnGroup = (RectTransform)Build.Obj("PauseButtons", pause).transform;
		// The pause page's sound button is handed to InGameUI_mananger further down, which also
		// gets its label.
		var soundButton = Build.Button("SoundButton", tween.mrect_btnGroup.gameObject);

		var win = Build.Page("LevelComplete", canvas);
		var fail = Build.Page("LevelFailed", canvas);
		ui.ShowLevelComplete = win;
		ui.ShowLevelFail = fail;
		// One background object serves both result pages. Each page has its own Belt, Reward and
		// stat labels under the same names, so the screen output reads the same whichever page is
		// up.
		var background = Build.Page("ResultBackground", canvas);
		var winPage = win.AddComponent<LevelWinPage>();
		winPage._goBg = background;
		winPage._goBeltImage = Build.Img("Belt", win).gameObject;
		winPage._Rewardobj = Build.Obj("Reward", win);
		winPage.mtTotalPunch = Build.Label("PunchesGiven", win);
		winPage.mtHitsTaken = Build.Label("HitsTaken", win);
		winPage.mtRounds = Build.Label("Rounds", win);
		winPage.mtCash = Build.Label("MatchCash", winPage._Rewardobj);
		winPage.Btn_2XReward = Build.Button("DoubleReward", win);
		var failPage = fail.AddComponent<LevelFailedPage>();
		failPage._goBg = background;
		failPage._goRestartButton = Build.Button("Restart", fail);
		failPage._goBeltImage = Build.Img("Belt", fail).gameObject;
		failPage._Rewardobj = Build.Obj("Reward", fail);
		failPage.mtTotalPunch = Build.Label("PunchesGiven", fail);
		failPage.mtHitsTaken = Build.Label("HitsTaken", fail);
		failPage.mtRounds = Build.Label("Rounds", fail);
		failPage.mtCash = Build.Label("MatchCash", failPage._Rewardobj);
		failPage.Btn_2XReward = Build.Button("DoubleReward", fail);

		var shop = Build.Page("ShopPage", canvas);
		shop.AddComponent<Shoppage>();
		var coins = Build.Obj("Coins", canvas).AddComponent<CoinsStatus>();
		coins.mtCoinsText = Build.Label("CoinsText", coins.gameObject);

		var inGame = Build.Obj("InGameUI", canvas).AddComponent<InGameUI_mananger>();
		inGame.goLevelFailedPage = fail;
		inGame.goShopPage = shop;
		inGame.goFadePanel = Build.Img("FadePanel", canvas).gameObject;
		inGame.HUD_BG = Build.Img("HUDBackground", canvas).gameObject;
		inGame._goSoundButton = soundButton;
		inGame.mtSoundTxt = Build.Label("SoundText", soundButton);
		// Any public Sprite field of InGameUI_mananger that is still null gets a blank sprite
		// named after the field.
		Build.Placeholders<Sprite>(inGame);

		var banners = Build.Obj("Banners", canvas).AddComponent<HUDRoundAnimation>();
		// The round count starts at 1. Only the FIGHT banner has text from the start, and the
		// screen command skips empty texts, so the other banners appear only once the game sets
		// their text.
		banners.mtRoundNo = 1;
		banners.mtRoundText = Build.Label("RoundBanner", banners.gameObject).gameObject;
		banners.mtfiGHTText = Build.Label("FightBanner", banners.gameObject, "FIGHT").gameObject;
		banners.mtFinalRoundText = Build.Label("FinalRoundBanner", banners.gameObject).gameObject;
		banners.mtRoundFinishedText = Build.Label("RoundFinishedBanner", banners.gameObject).gameObject;
		banners.mtKOCount = Build.Label("KOCount", banners.gameObject).gameObject;
		// The hit pops and hit counts sit under the HUD, not under the banner object, so they hide
		// along with the HUD.
		banners.PlayerHit = Build.Label("PlayerHitPop", hud).gameObject;
		banners.AIHit = Build.Label("AIHitPop", hud).gameObject;
		banners.PlayerHitDisplay = Build.Label("PlayerHits", hud).gameObject;
		banners.AIHitDisplay = Build.Label("AIHits", hud).gameObject;
		Build.Obj("KOCounter").AddComponent<KO_Handler>();
		Build.Obj("RoundClock").AddComponent<GameTimer>().Round_Time = 80;

		var audio = Build.Obj("Audio").AddComponent<Audio_Manager>();
		// Clips are filled first, then sources: each public AudioClip field that is still null
		// gets a blank clip, and each null public AudioSource field gets its own child object
		// named after the field.
		Build.Placeholders<AudioClip>(audio);
		Build.Sources(audio);
		var swipe = Build.Obj("TouchPads").AddComponent<SwipeController>();
		// The host's swipe command moves the touch 200 pixels, four times this SwipeLength.
		swipe.SwipeLength = 50;
		Build.Obj("Rewards").AddComponent<RewardManager>();

		var mainCam = Build.Obj("MainCamera", null, new Vector3(2, 2.5f, -2));
		mainCam.AddComponent<Camera>();
		// LookAt sits at z 0.6, halfway between the two fight spots, at the 1.4 height of the
		// bodies' hands.
		mainCam.AddComponent<CameraController>().Lookatpos = Build.Obj("LookAt", ring, new Vector3(0, 1.4f, 0.6f));
		var shake = mainCam.AddComponent<CameraShake>();
		shake.shakeDuration = 0.3f;
		shake.shakeAmountX = shake.shakeAmountY = 0.1f;
		// The shake and the KO camera start disabled, so the screen command first reports only
		// MainCamera. CameraShake is not a Camera, so it is never listed there.
		shake.enabled = false;
		var koCam = Build.Obj("KOCamera", null, new Vector3(-2, 1, 0.6f)).AddComponent<Camera>();
		koCam.enabled = false;

		var manager = Build.Obj("GameManager").AddComponent<GameManager>();
		manager.MainCam = mainCam;
		manager.KOCam = koCam;
		manager.Blood_Splash = Build.Obj("BloodSplash", null, false);
		var fighters = Build.Obj("Fighters");
		// Fighter i hits with 10 + i, so Player0 hits with 10 and Player4 with 14. All start with
		// 100 health, stamina 1 and a 0.25 stamina gain time, attack toward the AI's fight spot,
		// and add their body and portrait at the same index i.
		for (int i = 0; i < Fighters; i++)
		{
			var body = Body("Player" + i, fighters, "Player_Head", "Player_Hand", PlayerMoves());
			var boxer = body.AddComponent<BoxerControls>();
			boxer.Attack_Pos = aiFight;
			boxer.Player_PunchPower = 10 + i;
			boxer.Player_Health = 100;
			boxer.Player_Stamina = 1;
			boxer.Stamina_Gaintime = 0.25f;
			boxer.Player_Head = body.transform.GetChild(0).gameObject;
			boxer.Player_RingEnd = playerCorner;
			boxer.Fight_Pos_Player = playerFight;
			manager.Player_List.Add(body);
			manager.Player_Img.Add(Build.Blank<Sprite>("PlayerPortrait" + i));
		}
		var opponents = Build.Obj("Opponents");
		for (int i = 0; i < Opponents; i++)
		{
			// Opponents stand at z 2.2, one unit past the AI fight spot, turned to face the
			// player. AI i hits with 8 + i (AI0 8, AI10 18), reacts within 1.5 to 3 and has
			// BlockFrequency 3.
			var body = Body("AI" + i, opponents, "AI_Head", "AI_Hand", AIMoves());
			body.transform.position = new Vector3(0, 0, 2.2f);
			body.transform.rotation = Quaternion.Euler(0, 180, 0);
			var ai = body.AddComponent<AIBoxer>();
			ai.AI_Head = body.transform.GetChild(0).gameObject;
			ai.AI_RingEnd = aiCorner;
			ai.AI_Fightpos = aiFight;
			ai.AI_PunchPower = 8 + i;
			ai.AI_Health = 100;
			ai.AI_Stamina = 1;
			ai.AI_StaminaGain_Time = 0.25f;
			ai.AI_ReactionMin = 1.5f;
			ai.AI_ReactionMax = 3f;
			ai.BlockFrequency = 3;
			manager.AI_Player_List.Add(body);
			manager.AI_Player_Img.Add(Build.Blank<Sprite>("AIPortrait" + i));
		}

		var end = Build.Obj("GameEnd").AddComponent<GameEnd_Handler>();
		end.PlayerSpawnPos = Build.Obj("DummySpot_Player", ring, new Vector3(-1, 0, 0.6f));
		end.AISpawnPos = Build.Obj("DummySpot_AI", ring, new Vector3(1, 0, 0.6f));
		// There is one dummy per fighter and per opponent, in the same order as the fight lists,
		// so index i picks the matching figure. The two spots stand 2 apart across x.
		for (int i = 0; i < Fighters; i++) end.Dummy_Player_List.Add(Dummy("DummyPlayer" + i, end.gameObject));
		for (int i = 0; i < Opponents; i++) end.Dummy_AI_Player_List.Add(Dummy("DummyAI" + i, end.gameObject));

		var crowd = Build.Obj("Crowd", null, new Vector3(0, 3, 8));
		// The crowd's renderer bounds are 10 by 3 by 1, centred on its position at (0, 3, 8).
		crowd.AddComponent<Renderer>().bounds = new Bounds(crowd.transform.position, new Vector3(10, 3, 1));
		var flashes = crowd.AddComponent<CameraFlash>();
		// The flash object starts inactive, and CameraFlash gets a 0.5 delay.
		flashes.FlashLight = Build.Obj("Flash", crowd, false);
		flashes.FlashDelay = 0.5f;
		var cameraman = Build.Obj("Cameraman", null, new Vector3(4, 0, -3));
		cameraman.AddComponent<CameramanController>().Campos = Build.Obj("CameramanSpot", ring, new Vector3(3, 0, 0));
		var stadium = Build.Obj("Stadium").AddComponent<StadiumHandler>();
		// Three stadium variants and two ring skins are made, all inactive at the start.
		for (int i = 0; i < 3; i++) stadium.Stadiums.Add(Build.Obj("Stadium" + i, stadium.gameObject, false));
		for (int i = 0; i < 2; i++) stadium.Rings.Add(Build.Obj("RingSkin" + i, stadium.gameObject, false));
	}
}
