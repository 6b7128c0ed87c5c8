// The fight scene through the host's Boxing scene, and the rules the fight rests on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the Boxing scene through the Play host with text commands (calls, waits, gestures and
/// keys), then checks bars, counters, saved prefs and screen text against the fight's rules. Each
/// test builds its fight in one of two ways: through the menu with QuickFight, or straight from
/// saved prefs with SavedFight. Helpers then bring the fight to the state a test needs. Calm must
/// run before a player punch is expected to land on an idle AI. KnockOutAI seeds Random just before
/// its punch so the get-up outcome repeats. Static counters and singletons such as StaticVaraiables
/// and AIBoxer.Instance are read directly after each step.
/// </summary>
public class FightTests
{
	/// <summary>Starts the program, plays the title and a quick match into the fight.</summary>
	static Play QuickFight(int seed = 1, params string[] choices)
	{
		var p = new Play(seed: seed);
		// TutorialDone is set before start so the title's start leads to the menu rather than the
		// tutorial scene.
		PlayerPrefs.SetInt("TutorialDone", 1);
		p.Do("call UI_Manager.OnButtonClick start", "wait 1", "call UI_Manager.OnButtonClick quickmode", "wait 1");
		// The choices run on the player selection page before play, so they decide the pair that
		// is loaded.
		p.Do(choices);
		p.Do("call UI_Manager.OnButtonClick play", "wait 0.5");
		Assert.Equal("Boxing", Application.loadedLevelName);
		return p;
	}

	/// <summary>A fight of the given mode on saved progress, as the menu leaves it.</summary>
	static Play SavedFight(int mode, int seed = 1, System.Action saved = null)
	{
		var p = new Play(seed: seed);
		PlayerPrefs.SetInt(StaticVaraiables.Gamemodestring, mode);
		PlayerPrefs.SetInt("MaxRounds", 3);
		// With this string only the first fighter is owned, as on a fresh menu. The saved callback
		// runs after these defaults, so a test can override any of them before the scene loads.
		PlayerPrefs.SetString(StaticVaraiables.PlayerUnlockedStatus, "10000");
		saved?.Invoke();
		Application.LoadLevel("Boxing");
		p.Host.Frames(2);
		return p;
	}

	static string State(Play p, string body) { return p.Find(body).GetComponent<Animator>().CurrentState; }
	static float Bar(Play p, string name) { return p.Find(name).GetComponent<Image>().fillAmount; }
	/// <summary>
	/// The AI counts as arrived once its animator has left WalkIn. AI0 is the body a SavedFight is
	/// expected to use when no AI is chosen.
	/// </summary>
	static bool AIReady(Play p) { return State(p, "AI0") != "WalkIn"; }

	[Fact]
	public void TheChosenPairStepsIntoTheRingAndTheClockRuns()
	{
		// One playernext and two ainext presses choose player 1 and AI 2, which the Find and
		// portrait checks below confirm by index.
		using var p = QuickFight(1, "call UI_Manager.OnButtonClick playernext", "call UI_Manager.OnButtonClick ainext", "call UI_Manager.OnButtonClick ainext");
		Assert.NotNull(p.Find("Player1"));
		Assert.NotNull(p.Find("AI2"));
		Assert.Equal("PlayerPortrait1", UI_Handler.Instance.Player_Img.sprite.name);
		Assert.Equal("AIPortrait2", UI_Handler.Instance.AI_Img.sprite.name);
		Assert.Contains("RoundBanner: ROUND 1", p.Screen());
		Assert.Equal("WalkIn", State(p, "AI2"));
		// Three seconds covers the walk-in. By then the bell has sounded and the clock has run
		// from 01:20 down to 01:17.
		string log = p.Do("wait 3");
		Assert.Contains("[sound] Bell_BG", log);
		Assert.Contains("Timer: 01:17", p.Screen());
		// Until polls for at most ten seconds, so the AI must begin an attacking animation within
		// that time.
		Assert.True(p.Until(() => p.Find("AI2").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Attacking"), 10));
	}

	[Theory]
	[InlineData(3, "Carrer_Player", 2, "Carrer_AI", 4)]
	[InlineData(2, "Tournament_Player1", 3, "Tournament_AI", 5)]
	public void SavedModesPickTheirPair(int mode, string playerKey, int player, string aiKey, int ai)
	{
		// Career mode (3) and tournament mode (2) read the pair from different keys. The
		// tournament rows also need SelectedTrophy saved.
		using var p = SavedFight(mode, 1, () => { PlayerPrefs.SetInt("SelectedTrophy", 1); PlayerPrefs.SetInt(playerKey, player); PlayerPrefs.SetInt(aiKey, ai); });
		Assert.NotNull(p.Find("Player" + player));
		Assert.NotNull(p.Find("AI" + ai));
	}

	[Theory]
	[InlineData("tap left", "Cross")]
	[InlineData("swipe up right", "Uppercut_Right")]
	[InlineData("swipe up left", "Uppercut_Left")]
	[InlineData("swipe down right", "Overhand_Right")]
	[InlineData("swipe down left", "Overhead_Left")]
	[InlineData("swipe left right", "Hook_Right")]
	[InlineData("swipe right left", "Hook_Left")]
	[InlineData("key r", "Jab")]
	public void GesturesThrowTheirPunch(string gesture, string punch)
	{
		using var p = SavedFight(1);
		// Per the data rows, a tap gives a Cross, vertical swipes give uppercuts or overhands on
		// the swipe's side, horizontal swipes give hooks, and key r gives a Jab.
		p.Do(gesture);
		Assert.Equal(punch, State(p, "Player0"));
	}

	[Fact]
	public void StaminaDrainsAndTooLittleThrowsNothing()
	{
		using var p = SavedFight(1);
		// Throws a cross every 0.6 s until stamina is at or below 0.15, with at most 12 tries.
		for (int i = 0; i < 12 && BoxerControls.Instance.Player_Stamina > 0.15f; i++) p.Do("tap right", "wait 0.6");
		Assert.True(Bar(p, "PlayerStamina") <= 0.15f);
		// At that stamina level a further tap must not start a Cross.
		p.Do("tap right");
		Assert.NotEqual("Cross", State(p, "Player0"));
		// Ten idle seconds are expected to refill the bar past half.
		p.Do("wait 10");
		Assert.True(Bar(p, "PlayerStamina") > 0.5f);
	}

	/// <summary>Lets the AI arrive, then slows its reactions to a minute, so the player's punches meet an idle AI.</summary>
	static void Calm(Play p)
	{
		// Setting both bounds to 60 fixes the reaction at a minute, longer than the waits that
		// follow, so the AI does not counter.
		AIBoxer.Instance.AI_ReactionMin = AIBoxer.Instance.AI_ReactionMax = 60;
		Assert.True(p.Until(() => AIReady(p), 5));
		p.Do("wait 1");
	}

	/// <summary>Knocks the calm AI down with Random seeded just before, so whether it gets up repeats.</summary>
	static void KnockOutAI(Play p, int seed)
	{
		Calm(p);
		// At 5 health the next landed hit knocks the AI down and leaves it at 5, as
		// AHitAtFiveHealthKnocksDownInsteadOfHurting checks.
		AIBoxer.Instance.AI_Health = 5;
		// Per TheAIStaysDownForTenOrGetsUpByItself, seed 1 keeps the AI down for the full count
		// and seed 2 has it rise.
		UnityEngine.Random.Seed(seed);
		p.Do("tap right", "wait 0.4");
	}

	static bool AIPunching(Play p) { return AIBoxer.Instance.AI_AnimController.GetCurrentAnimatorStateInfo(0).IsTag("Attacking"); }

	[Fact]
	public void PunchesLandBothWaysOnTheBarsCountsAndCash()
	{
		using var p = SavedFight(1);
		// Waits, without defending, for the AI's first landed punch.
		Assert.True(p.Until(() => BoxerControls.Instance.Player_Health < 100, 15));
		float lost = 100 - BoxerControls.Instance.Player_Health;
		// The loss may equal the AI's punch power or two less; either value passes.
		Assert.Contains(lost, new[] { AIBoxer.Instance.AI_PunchPower, AIBoxer.Instance.AI_PunchPower - 2 });
		// The bar shows health over 100, compared to three places.
		Assert.Equal(BoxerControls.Instance.Player_Health / 100f, Bar(p, "PlayerHealth"), 3);
		Assert.Equal(1, StaticVaraiables.sv_ipunchesTaken);
		Assert.Contains("AIHits: 1 HITS", p.Screen());
		Calm(p);
		p.Do("wait 3", "tap right", "wait 0.4");
		// A cross takes 8 from 100, so the bar reads 92/100 = 0.92. The first landed cross also
		// pays 25 cash.
		Assert.Equal(0.92f, Bar(p, "AIHealth"), 3);
		Assert.Equal(1, StaticVaraiables.sv_ipunchesGiven);
		Assert.Equal(25, RewardManager.staticScript.mi_playerCash);
		Assert.Contains("PlayerHits: 1 HITS", p.Screen());
	}

	[Theory]
	[InlineData("call UI_Handler.Block_Button_Pressed")]
	[InlineData("call UI_Handler.Dodge_Button_pressed")]
	public void BlockAbsorbsAndDodgeEvades(string defence)
	{
		using var p = SavedFight(1);
		Assert.True(p.Until(() => AIPunching(p), 15));
		// The defence is pressed once the AI's punch has started, then 0.7 s lets the punch
		// resolve. It must leave health at 100 and count no punch as taken.
		p.Do(defence, "wait 0.7");
		Assert.Equal(100, BoxerControls.Instance.Player_Health);
		Assert.Equal(0, StaticVaraiables.sv_ipunchesTaken);
	}

	[Fact]
	public void BlockAbsorbsTwoHitsThenLetsGoOnTheThird()
	{
		using var p = SavedFight(1);
		p.Do("call UI_Handler.Block_Button_Pressed");
		// The block stays up through three AI punches. After the third, BlockPressed is false, and
		// none of the three got through.
		for (int hit = 1; hit <= 3; hit++)
		{
			Assert.True(UI_Handler.Instance.BlockPressed);
			Assert.True(p.Until(() => AIPunching(p), 15));
			p.Do("wait 0.7");
		}
		Assert.False(UI_Handler.Instance.BlockPressed);
		Assert.Equal(100, BoxerControls.Instance.Player_Health);
	}

	[Theory]
	[InlineData("tap left", 8, 25)]
	[InlineData("key r", 8, 25)]
	[InlineData("swipe left right", 10, 50)]
	[InlineData("swipe right left", 10, 50)]
	[InlineData("swipe up right", 10, 75)]
	[InlineData("swipe down left", 10, 100)]
	public void DamageAndCashGoByPunchType(string gesture, float damage, int cash)
	{
		using var p = SavedFight(1);
		Calm(p);
		// Per the rows, crosses and jabs deal 8 and pay 25. Hooks deal 10 and pay 50. The right
		// uppercut pays 75, and the left overhead pays 100.
		p.Do(gesture, "wait 0.4");
		Assert.Equal(100 - damage, AIBoxer.Instance.AI_Health);
		Assert.Equal(cash, RewardManager.staticScript.mi_playerCash);
	}

	[Theory]
	[InlineData(0, 8)]
	[InlineData(1, 11)]
	[InlineData(3, 15)]
	public void TheWornGloveRaisesThePunchPower(int glove, float crossDamage)
	{
		// Glove 0 gives a cross of 8, glove 1 raises it to 11 and glove 3 to 15. The glove is read
		// from fighter 0's glove key.
		using var p = SavedFight(1, 1, () => PlayerPrefs.SetInt(StaticVaraiables.PlayerGloveDetails + 0, glove));
		Calm(p);
		p.Do("tap right", "wait 0.4");
		Assert.Equal(100 - crossDamage, AIBoxer.Instance.AI_Health);
	}

	[Fact]
	public void AHitAtFiveHealthKnocksDownInsteadOfHurting()
	{
		using var p = SavedFight(1);
		KnockOutAI(p, 1);
		// The state flips to AI_KO while health stays at 5, so the knockdown replaces the damage.
		Assert.Equal("KO", State(p, "AI0"));
		Assert.Equal(GameManager.GameStates.AI_KO, GameManager.Instance.Game_State);
		Assert.Equal(5, AIBoxer.Instance.AI_Health);
	}

	/// <summary>Waits, not defending, until the AI has knocked the player down and the count shows.</summary>
	static void KnockedDown(Play p)
	{
		// Allows up to two minutes for the undefended player to go down. The count screen and KO
		// camera are expected 3.2 s later.
		Assert.True(p.Until(() => BoxerControls.Instance.Player_KO, 120));
		p.Do("wait 3.2");
		Assert.Contains("KnockdownScreen", p.Screen());
		Assert.Contains("camera: KOCamera\n", p.Screen());
	}

	[Fact]
	public void TappingTheSliderFullBeforeFiveGetsThePlayerUp()
	{
		using var p = SavedFight(1);
		KnockedDown(p);
		// Two get-up taps fill the slider to 1 before five. After 8 s play resumes with the player
		// at 25 health and the slider back at 0.
		p.Do("call GameManager.Player_Getup", "call GameManager.Player_Getup");
		Assert.Equal(1f, UI_Handler.Instance.KO_Slider.value);
		p.Do("wait 8");
		Assert.Equal(GameManager.GameStates.Is_Playing, GameManager.Instance.Game_State);
		Assert.Contains("camera: MainCamera\n", p.Screen());
		Assert.Equal(25, BoxerControls.Instance.Player_Health);
		Assert.Equal(0f, UI_Handler.Instance.KO_Slider.value);
	}

	[Theory]
	[InlineData("ShowReviveAdd", 2, "Is_Playing")]
	[InlineData("CloseReviveAdd", 12, "LevelFailed")]
	public void AtFiveTheReviveOfferDecides(string answer, int seconds, string outcome)
	{
		using var p = SavedFight(1);
		KnockedDown(p);
		// Six seconds into the count the revive offer shows and the round clock stops. Showing the
		// ad resumes play within 2 s; closing it ends in LevelFailed within 12 s.
		p.Do("wait 6");
		Assert.Contains("ReviveOffer", p.Screen());
		Assert.False(GameTimer.Instance.Start_Timer);
		p.Do("call HUDRoundAnimation." + answer, "wait " + seconds);
		Assert.Contains(outcome, GameManager.Instance.Game_State + " " + p.Screen());
	}

	[Theory]
	[InlineData(1, "AI_KO", "LevelComplete")]
	[InlineData(2, "Is_Playing", "HUD")]
	public void TheAIStaysDownForTenOrGetsUpByItself(int seed, string state, string page)
	{
		using var p = SavedFight(1);
		KnockOutAI(p, seed);
		// 22 s is longer than a ten count. With seed 1 the state stays AI_KO and the win page
		// shows; with seed 2 play has resumed with the HUD.
		p.Do("wait 22");
		Assert.Equal(state, GameManager.Instance.Game_State.ToString());
		Assert.Contains("pages: " + page, p.Screen());
	}

	/// <summary>Holds the block up, pressing it again every second, for the given time.</summary>
	static string Guard(Play p, float seconds)
	{
		string log = "";
		// One press per second keeps the guard up, since a block lets go after three hits. The
		// logs are joined so callers can search the whole stretch.
		for (float t = 0; t < seconds; t += 1) log += p.Do("call UI_Handler.Block_Button_Pressed", "wait 1");
		return log;
	}

	[Fact]
	public void RoundsRunOutToTheJudgesAndATieGoesToTheAI()
	{
		using var p = SavedFight(1);
		// 84 s covers the 80 s round clock that starts at 01:20, with some margin.
		Guard(p, 84);
		Assert.Contains("RoundFinishedText:  ROUND 1 FINISHED", p.Screen());
		p.Do("call HUDRoundAnimation.FightStart");
		// FightStart begins round 2 with both fighters at 125.
		Assert.Equal((125f, 125f), (BoxerControls.Instance.Player_Health, AIBoxer.Instance.AI_Health));
		Assert.Contains("Round: 2", p.Screen());
		Guard(p, 84);
		// With MaxRounds at 3 the third round is the final one, and its banner shows after 2.2 s.
		string log = p.Do("call HUDRoundAnimation.FightStart", "wait 2.2");
		Assert.Contains("FinalRoundBanner: FINAL ROUND", p.Screen());
		log += p.Do("wait 2");
		log += Guard(p, 80) + p.Do("wait 4");
		// When the final round runs out the judges decide, and the equal counts go to the AI,
		// giving LevelFailed.
		Assert.Contains("MAX ROUNDS REACHED JUDGES CARD", log);
		Assert.Contains("pages: LevelFailed", p.Screen());
	}

	[Theory]
	[InlineData(2, 1, "LevelComplete")]
	[InlineData(1, 1, "LevelFailed")]
	public void TheJudgesCountPunchesGivenAgainstTaken(int given, int taken, string page)
	{
		using var p = SavedFight(1);
		// JudgeCard compares the two counters: 2 given against 1 taken wins, while 1 against 1
		// loses, as in a tie.
		StaticVaraiables.sv_ipunchesGiven = given;
		StaticVaraiables.sv_ipunchesTaken = taken;
		p.Do("call GameTimer.JudgeCard");
		Assert.Contains("pages: " + page, p.Screen());
	}

	[Fact]
	public void PauseFreezesTheFightAndItsButtonsWork()
	{
		using var p = SavedFight(1);
		// Pausing at the start holds the clock at 01:20 through two seconds. Key z leaves the
		// pause, and one more second moves the clock to 01:19.
		p.Do("call GameManager.On_Pause", "wait 2");
		string screen = p.Screen();
		Assert.Contains("PausePage", screen);
		Assert.Contains("Timer: 01:20", screen);
		p.Do("call InGameUI_mananger.OnButtonClick sound");
		Assert.Equal(0f, AudioListener.volume);
		p.Do("key z", "wait 1");
		Assert.DoesNotContain("PausePage", p.Screen());
		Assert.Contains("Timer: 01:19", p.Screen());
		// Restart reloads Boxing and menu loads Menu_New, each pressed from the pause page.
		p.Do("call GameManager.On_Pause", "call InGameUI_mananger.OnButtonClick restart", "wait 0.2");
		Assert.Equal("Boxing", Application.loadedLevelName);
		p.Do("call GameManager.On_Pause", "call InGameUI_mananger.OnButtonClick menu", "wait 0.2");
		Assert.Equal("Menu_New", Application.loadedLevelName);
	}

	[Fact]
	public void PauseIsRefusedDuringAKnockdown()
	{
		using var p = SavedFight(1);
		// Key l knocks the AI down (AI_KO), and On_Pause in that state opens no pause page.
		p.Do("key l", "call GameManager.On_Pause");
		Assert.DoesNotContain("PausePage", p.Screen());
		Assert.Equal(GameManager.GameStates.AI_KO, GameManager.Instance.Game_State);
	}

	[Fact]
	public void TheWinPageCountsAndBanksTheRewardOnceAndDoublesItOnce()
	{
		using var p = SavedFight(1, 1, () => PlayerPrefs.SetInt(StaticVaraiables.Totalcash, 1000));
		Calm(p);
		// The first cross earns 25. After the knockout, 22 s lets the count finish onto the win
		// page.
		p.Do("tap right", "wait 2");
		KnockOutAI(p, 1);
		p.Do("wait 22");
		int cash = RewardManager.staticScript.mi_playerCash;
		// The expected total is the first cross's 25 plus 1 more by the time the win page shows.
		Assert.Equal(25 + 1, cash);
		string screen = p.Screen();
		Assert.Contains("PunchesGiven: 1", screen);
		Assert.Contains("Rounds: 1", screen);
		Assert.Contains("MatchCash: " + cash, screen);
		// The match cash is added once to the saved 1000.
		Assert.Equal(1000 + cash, PlayerPrefs.GetInt(StaticVaraiables.Totalcash));
		Assert.Contains("DummyPlayer0 Win, DummyAI0 Lose", screen);
		// Doubling shows twice the match cash, removes its own button and adds one more match cash
		// to the total.
		p.Do("call LevelWinPage.DoubleReward", "wait 1.2");
		Assert.Contains("MatchCash: " + 2 * cash, p.Screen());
		Assert.Null(p.Find("DoubleReward"));
		Assert.Equal(1000 + 2 * cash, PlayerPrefs.GetInt(StaticVaraiables.Totalcash));
		// coin opens the shop and back returns to the win page. watch then adds 500 to the saved
		// total.
		p.Do("call InGameUI_mananger.OnButtonClick coin", "wait 1");
		Assert.Contains("pages: ShopPage", p.Screen());
		p.Do("call InGameUI_mananger.OnButtonClick back", "wait 1", "call InGameUI_mananger.OnButtonClick watch");
		Assert.Contains("LevelComplete", p.Screen());
		Assert.Equal(1500 + 2 * cash, PlayerPrefs.GetInt(StaticVaraiables.Totalcash));
		p.Do("call GameManager.NextLevel", "wait 0.2");
		Assert.Equal("Menu_New", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(3, 4)]
	[InlineData(10, 10)]
	public void ACareerWinMovesTheOpponentOnUntilTheLast(int opponent, int next)
	{
		using var p = SavedFight(3, 1, () => PlayerPrefs.SetInt("Carrer_AI", opponent));
		// Check_AI_KO gives the player the win, and 3.5 s lets the result be saved. Opponent 3
		// moves on to 4 and unlocks level 4. Opponent 10 stays 10, and the unlocked count keeps
		// its default 0.
		p.Do("call AIBoxer.Check_AI_KO", "wait 3.5");
		Assert.Equal(next, PlayerPrefs.GetInt("Carrer_AI"));
		Assert.Equal(next == opponent ? 0 : next, PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo));
	}

	[Fact]
	public void CamerasCrowdAndArenaLiveWithTheFight()
	{
		using var p = SavedFight(1);
		var shake = GameManager.Instance.MainCam.GetComponent<CameraShake>();
		// The shake must switch on within 15 s and be off 0.4 s later. A Flash object must then
		// appear within a second.
		Assert.True(p.Until(() => shake.enabled, 15));
		p.Do("wait 0.4");
		Assert.False(shake.enabled);
		Assert.True(p.Until(() => p.Find("Flash") != null, 1));
		// Exactly one of the three stadiums and one of the two ring skins is active.
		Assert.Equal(1, Enumerable.Range(0, 3).Count(i => p.Find("Stadium" + i) != null));
		Assert.Equal(1, Enumerable.Range(0, 2).Count(i => p.Find("RingSkin" + i) != null));
		Assert.True(p.Find("Cameraman").transform.position.x < 4);
		// A knockdown from key l switches to the KO camera and turns the main camera off.
		p.Do("key l", "wait 0.1");
		Assert.True(GameManager.Instance.KOCam.enabled);
		Assert.False(GameManager.Instance.MainCam.GetComponent<Camera>().enabled);
	}

	[Theory]
	[InlineData(0, 3, true, false, 450, 0)]
	[InlineData(0, 3, true, true, 450, 6)]
	[InlineData(2, 2, true, true, 1, 1)]
	[InlineData(3, 1, true, false, 500, 0)]
	[InlineData(0, 3, false, true, 500, 0)]
	public void TheMatchRewardGoesByBuildTypesResultAndStage(int player, int ai, bool won, bool semiOrFinal, int cash, int gems)
	{
		// Each row pairs the chosen indexes, result and stage with the expected cash and gems. For
		// example, player 0 against AI 3 winning outside a semi or final adds 450 cash and no
		// gems, and the same win in a semi or final adds 6 gems.
		using var p = SavedFight(1, 1, () => { PlayerPrefs.SetInt("Selected_Player", player); PlayerPrefs.SetInt("Selected_AI", ai); PlayerPrefs.SetInt(StaticVaraiables.Totalcash, 1000); });
		StaticVaraiables.sv_bSemiOrFinal = semiOrFinal;
		p.Do(won ? "call AIBoxer.Check_AI_KO" : "call BoxerControls.Check_Player_KO", "wait 3.5");
		Assert.Equal(1000 + cash, PlayerPrefs.GetInt(StaticVaraiables.Totalcash));
		Assert.Equal(10 + gems, PlayerPrefs.GetInt(StaticVaraiables.sv_iprefGemEarned));
	}
}
