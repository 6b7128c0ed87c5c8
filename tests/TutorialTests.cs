// The tutorial through the host's TutorialNew scene, reached by the title's start on a first run.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test goes from the title to the TutorialNew scene with no TutorialDone saved.
/// </summary>
public class TutorialTests
{
	/// <summary>
	/// The caller owns the returned Play and disposes of it.
	/// </summary>
	static Play Tutorial()
	{
		var p = new Play();
		p.Do("call UI_Manager.OnButtonClick start", "wait 1");
		Assert.Equal("TutorialNew", Application.loadedLevelName);
		return p;
	}

	static string Text(Play p) { return p.Find("TutorialText").GetComponent<Text>().text; }

	[Fact]
	public void EachRightMoveAdvancesAndTheEndSavesTheTutorial()
	{
		using var p = Tutorial();
		Assert.StartsWith("WELCOME", Text(p));
		p.Do("wait 2");
		Assert.StartsWith("TAP ANYWHERE", Text(p));
		string log = p.Do("tap left", "wait 0.6");
		Assert.Contains("[sound] PunchLandBG", log);
		// A left tap plays the landing sound and pushes the punchbag right at 0.5, checked to
		// three decimals.
		Assert.Equal(0.5f, p.Find("Punchbag").GetComponent<Rigidbody>().velocity.x, 3);
		// Each move is paired with the prompt that must appear after it, so each step advances
		// only on its own gesture or button.
		foreach (var (move, next) in new[] { ("swipe up right", "SWIPE UP ON LEFT"), ("swipe up left", "SWIPE RIGHT ON RIGHT"),
			("swipe right right", "SWIPE LEFT ON LEFT"), ("swipe left left", "SWIPE DOWN ON RIGHT"), ("swipe down right", "SWIPE DOWN ON LEFT"),
			("swipe down left", "PRESS THE DODGE"), ("call UI_Handler.Dodge_Button_pressed", "PRESS THE BLOCK") })
		{
			p.Do(move, "wait 0.6");
			Assert.StartsWith(next, Text(p));
		}
		p.Do("call UI_Handler.Block_Button_Pressed", "wait 0.3");
		Assert.Contains("animators: Player Block", p.Screen());
		// The continue button appears only once the block is released. Three OK presses then page
		// through to the congratulations.
		Assert.Null(p.Find("ContinueButton"));
		p.Do("call UI_Handler.Block_Button_Released");
		Assert.StartsWith("The Yellow Bar", Text(p));
		Assert.NotNull(p.Find("ContinueButton"));
		foreach (var next in new[] { "The Blue Bar", "Increase Stamina", "CONGRATULATIONS" })
		{
			p.Do("call TutorialHandler.OKPressed");
			Assert.StartsWith(next, Text(p));
		}
		p.Do("call TutorialHandler.OKPressed");
		// The last OK goes through LoadingScene, reaching Menu_New one tick later with
		// TutorialDone saved as 1.
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		p.Do("wait 0.1");
		Assert.Equal("Menu_New", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
		p.Do("wait 0.5");
		Assert.Contains("pages: MenuPage", p.Screen());
	}

	[Fact]
	public void AWrongGestureOrButtonLeavesTheStep()
	{
		using var p = Tutorial();
		p.Do("wait 2", "tap right", "wait 0.6");
		Assert.StartsWith("SWIPE UP ON RIGHT", Text(p));
		// Wrong-side or wrong-direction swipes, taps, the dodge and block buttons and OK all leave
		// the step unchanged, and none plays the punch-start sound.
		string log = p.Do("swipe up left", "swipe down right", "swipe right right", "tap right", "call UI_Handler.Dodge_Button_pressed",
			"call UI_Handler.Block_Button_Pressed", "call UI_Handler.Block_Button_Released", "call TutorialHandler.OKPressed", "wait 1");
		Assert.StartsWith("SWIPE UP ON RIGHT", Text(p));
		Assert.DoesNotContain("PunchStartBG", log);
	}
}
