// The older scenes and small parts through the host's Menu, ModeSelection,
// PlayerSelection and Loading scenes.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Reaches the older Menu, ModeSelection, PlayerSelection and Loading scenes through the same Play
/// host, then checks tweened positions, scales, fills, time scale and which scene loads. OlderMenu
/// enters through the tutorial's restart button on a first run, and ModeSelection enters through
/// the player selection back button. Sees steps the host a frame at a time for effects timed across
/// frames.
/// </summary>
public class OlderScenesTests
{
	/// <summary>A first run: the title's start opens the tutorial, whose HUD restart opens the older menu.</summary>
	static Play OlderMenu()
	{
		var p = new Play();
		p.Do("call UI_Manager.OnButtonClick start", "wait 1", "call UI_Handler.Restart_Btn_Pressed", "wait 0.5");
		Assert.Equal("Menu", Application.loadedLevelName);
		return p;
	}

	static Transform T(Play p, string name) { return p.Find(name).transform; }

	/// <summary>Runs frame by frame until the condition holds, at most the given seconds.</summary>
	static bool Sees(Play p, System.Func<bool> condition, float seconds)
	{
		// Assumes 60 frames a second, so 1.5 s allows up to 90 frames. The condition is checked
		// once more after the loop so a result reached on the last frame counts.
		for (int i = 0; i < seconds * 60 && !condition(); i++) p.Host.Frames(1);
		return condition();
	}

	[Fact]
	public void PagesTweenInAndOutPauseStopsTimeAndButtonsLoadScenes()
	{
		using var p = OlderMenu();
		// The menu buttons start in place and the title starts at full scale.
		Assert.Equal(0f, T(p, "MenuButtons").localPosition.x, 3);
		Assert.Equal(1f, T(p, "MenuTitle").localScale.x, 3);
		p.Do("call UIHandler.OnBtnClick Btn_Settings", "wait 0.5");
		Assert.Null(p.Find("MainPage"));
		Assert.Equal(0f, T(p, "SettingsPanel").localPosition.x, 3);
		p.Do("call UIHandler.OnBtnClick Btn_Back", "wait 0.5", "call UIHandler.OnBtnClick Btn_Store", "wait 0.5");
		Assert.Null(p.Find("SettingsPage"));
		Assert.Equal(1f, p.Find("StoreOfferBar").GetComponent<Image>().fillAmount, 3);
		// After 0.8 s of pause the store page is gone and the buttons are back, but time still
		// runs. Another 0.3 s brings the time scale to 0.
		p.Do("call UIHandler.OnBtnClick Btn_Pause", "wait 0.8");
		Assert.Null(p.Find("StorePage"));
		Assert.Equal(0f, T(p, "MenuButtons").localPosition.x, 3);
		Assert.Equal(1f, Time.timeScale);
		p.Do("wait 0.3");
		Assert.Equal(0f, Time.timeScale);
		// Resume fades the background, which is partway through at 0.2 s. By 0.5 s time runs
		// again, the buttons sit at -1000 and the title is scaled to 0.
		p.Do("call UIHandler.OnBtnClick Btn_Resume", "wait 0.2");
		Assert.InRange(p.Find("MenuBackground").GetComponent<Image>().color.a, 0.05f, 0.95f);
		p.Do("wait 0.3");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(-1000f, T(p, "MenuButtons").localPosition.x, 3);
		Assert.Equal(0f, T(p, "MenuTitle").localScale.x, 3);
		p.Do("call UIHandler.OnBtnClick Btn_Pause", "wait 0.3", "call UIHandler.OnBtnClick Btn_Resume", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		var page = p.Find("MainPage");
		// Retry from a pause restores time and rebuilds MainPage as a new object.
		p.Do("call UIHandler.OnBtnClick Btn_Pause", "wait 1.1", "call UIHandler.OnBtnClick Btn_Retry");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotSame(page, p.Find("MainPage"));
		// Btn_Menu loads Loading, which moves on to Menu_New within a tenth of a second.
		p.Do("call UIHandler.OnBtnClick Btn_Menu");
		Assert.Equal("Loading", Application.loadedLevelName);
		p.Do("wait 0.1");
		Assert.Equal("Menu_New", Application.loadedLevelName);
	}

	/// <summary>The menu's quick match, then PlayerHandler's back button: the older ModeSelection scene.</summary>
	static Play ModeSelection()
	{
		var p = new Play();
		PlayerPrefs.SetInt("TutorialDone", 1);
		p.Do("call UI_Manager.OnButtonClick start", "wait 1", "call UI_Manager.OnButtonClick quickmode", "wait 1", "call PlayerHandler.BackBtn_pressed", "wait 0.1");
		return p;
	}

	[Fact]
	public void BackOpensEachScenesOwnPage()
	{
		using var p = ModeSelection();
		// Settings then back must reopen each scene's own page. Trophy 1 moves from ModeSelection
		// to PlayerSelection, and wait 0 ends the loop without moving.
		foreach (var (page, next) in new[] { ("ModeSelectionPage", "call TournamentSelection.Trophy1Selected"), ("PlayerSelectionPage", "wait 0") })
		{
			p.Do("call UIHandler.OnBtnClick Btn_Settings", "wait 0.5");
			Assert.Null(p.Find(page));
			p.Do("call UIHandler.OnBtnClick Btn_Back", "wait 0.5");
			Assert.NotNull(p.Find(page));
			Assert.Null(p.Find("SettingsPage"));
			p.Do(next, "wait 0.1");
		}
	}

	[Fact]
	public void TrophiesOpenPlayerSelectionBackButtonsReturnAndTheFightRestartOpensMenu()
	{
		using var p = ModeSelection();
		for (int trophy = 1; trophy <= 4; trophy++)
		{
			Assert.Equal("ModeSelection", Application.loadedLevelName);
			p.Do("call TournamentSelection.Trophy" + trophy + "Selected", "wait 0.1");
			Assert.Equal("PlayerSelection", Application.loadedLevelName);
			// SelectedTrophy is stored from zero, so trophy 1 saves 0.
			Assert.Equal(trophy - 1, PlayerPrefs.GetInt("SelectedTrophy"));
			Assert.Contains("animators: Player0 Idle, AI0 Idle", p.Screen());
			p.Do("call PlayerHandler.BackBtn_pressed", "wait 0.1");
		}
		var page = p.Find("ModeSelectionPage");
		p.Do("call TournamentSelection.Back", "wait 0.1");
		Assert.Equal("ModeSelection", Application.loadedLevelName);
		Assert.NotSame(page, p.Find("ModeSelectionPage"));
		// Continue from player selection starts the fight, and the fight's restart opens the older
		// Menu.
		p.Do("call TournamentSelection.Trophy1Selected", "wait 0.1", "call PlayerHandler.ContinuBtn_Pressed", "wait 0.5");
		Assert.Equal("Boxing", Application.loadedLevelName);
		p.Do("call UI_Handler.Restart_Btn_Pressed", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheOlderMenusSmallPartsRun()
	{
		using var p = OlderMenu();
		// The icon pulses below 0.75 and back above 0.95. The spark reaches x 1.82 and the banner
		// shows its fourth picture within the given times.
		Assert.True(Sees(p, () => T(p, "MGIcon").localScale.x < 0.75f, 1.5f));
		Assert.True(Sees(p, () => T(p, "MGIcon").localScale.x > 0.95f, 1.5f));
		Assert.True(Sees(p, () => Mathf.Abs(T(p, "Spark1").position.x - 1.82f) < 0.05f, 3));
		Assert.True(Sees(p, () => p.Find("MoreGamesBanner").GetComponent<SpriteRenderer>().sprite.name == "MoreGames4", 3));

		p.Do("call watchvideo.ShowBar", "wait 2");
		// After 2 s the countdown fill is 0.4 to one place, and the popup closes within 1.5 s
		// more.
		Assert.Equal(0.4f, p.Find("VideoCountdown").GetComponent<Image>().fillAmount, 1);
		Assert.True(Sees(p, () => p.Find("WatchVideoPopup") == null, 1.5f));

		// Tilt readings show as text and the slider follows x, so a reading of -2 is clamped to
		// -1.
		p.Do("tilt 0.6 0.8 0");
		Assert.Contains("Accel: A 1\n  AccelX: X 0.6\n  AccelY: Y 0.8\n  AccelZ: Z 0\n", p.Screen());
		Assert.Contains("TiltSlider 0.60", p.Screen());
		p.Do("tilt -2 0 0");
		Assert.Contains("TiltSlider -1.00", p.Screen());

		// Only the first rightward drag in a press logs RIGHT; a further drag in the same press
		// logs nothing. After a fresh press, each direction logs exactly one line.
		Assert.Contains("MOUSE DRAG\nRIGHT", p.Do("mouse DragPad down", "mouse DragPad drag"));
		Assert.DoesNotContain("RIGHT", p.Do("mouse DragPad drag", "mouse DragPad up"));
		foreach (var (direction, logged) in new[] { ("left", "Left"), ("up", "UP"), ("down", "Down") })
		{
			string log = p.Do("mouse DragPad down", "mouse DragPad drag " + direction, "mouse DragPad drag " + direction, "mouse DragPad up");
			Assert.Single(log.Split('\n'), l => l == logged);
		}

		// Retry saves Carrer_AI as 0 when the key is missing.
		PlayerPrefs.DeleteKey("Carrer_AI");
		p.Do("call UIHandler.OnBtnClick Btn_Retry");
		Assert.True(PlayerPrefs.HasKey("Carrer_AI"));
		Assert.Equal(0, PlayerPrefs.GetInt("Carrer_AI"));
		var music = p.Find("MenuMusic");
		p.Do("call UIHandler.OnBtnClick Btn_Menu", "wait 0.1");
		Assert.Equal("Menu_New", Application.loadedLevelName);
		// The menu music object stays active across the load into Menu_New.
		Assert.Contains(music, Engine.ActiveObjects);
	}

	[Fact]
	public void TheMenuTitleButtonsAndFighterPanelsAnimate()
	{
		using var p = new Play();
		// The title logo starts 700 to the right and slides to 0 within a second. The glitch
		// object appears within 2.5 s and is gone within 0.5 s.
		Assert.Equal(700f, T(p, "TitleLogo").localPosition.x, 3);
		Assert.True(Sees(p, () => T(p, "TitleLogo").localPosition.x == 0, 1));
		Assert.True(Sees(p, () => p.Find("TitleGlitch") != null, 2.5f));
		Assert.True(Sees(p, () => p.Find("TitleGlitch") == null, 0.5f));
		PlayerPrefs.SetInt("TutorialDone", 1);
		p.Do("call UI_Manager.OnButtonClick start");
		// Mode buttons grow past scale 1.01, then settle at exactly 1. Quick mode slides the name
		// boards to -250 and 250.
		Assert.True(Sees(p, () => p.Find("QuickMode")?.transform.localScale.x > 1.01f, 3));
		Assert.True(Sees(p, () => T(p, "QuickMode").localScale.x == 1f, 1));
		p.Do("call UI_Manager.OnButtonClick quickmode");
		Assert.True(Sees(p, () => p.Find("PlayerNameBoard")?.transform.localPosition.x == -250f && T(p, "AINameBoard").localPosition.x == 250f, 2));
	}
}
