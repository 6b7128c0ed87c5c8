// The older scenes the code still loads by name: "Menu" (UI_Handler's restart button), with the
// parts no other scene holds (more-games icons, watch-video popup, accelerometer
// readout, drag logger, prefs default, an object kept across loads); "ModeSelection" (the trophy
// choice of TournamentSelection); "PlayerSelection" (PlayerHandler and its fighters); and
// "Loading", the loading screen UIHandler's menu button opens. Each has UIHandler pages whose
// elements tween in and out (PageAnimHandler, TweenHandler) and a UIAnimHandler for the first page.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Effect = TweenHandler.e_EffectType;
using From = TweenHandler.e_SlideFrom;

static partial class Scenes
{
	/// <summary>An element of an older page that tweens in and out.</summary>
	static TweenHandler OldTween(Component element, Effect effect, From from = From.None)
	{
		// The tween goes on the element's own game object, so a Transform passed here puts it on
		// that object just as an Image or Text would.
		var t = element.gameObject.AddComponent<TweenHandler>();
		t.m_EffectType = effect;
		t.m_SlideFrom = from;
		// This is true only when the component passed is itself a Text; passing the Transform or
		// Image of an object that also holds a Text leaves it false.
		t.mb_IsText = element is Text;
		// Every older tween shares a 0.4-second time and full alpha and fill values; callers
		// choose only the effect and, for slides, the side.
		t.mf_Time = 0.4f;
		t.mf_AlphaVal = 1;
		t.mf_FillVal = 1;
		return t;
	}

	static GameObject OldPage(string name, GameObject canvas, bool active, System.Func<GameObject, TweenHandler[]> elements)
	{
		// The page is built first so the elements callback can parent its tweened children under
		// it; the returned array then becomes the PageAnimHandler's list.
		var page = Build.Page(name, canvas, active);
		page.AddComponent<PageAnimHandler>().Tween_Objs = elements(page);
		return page;
	}

	static GameObject OldSettings(GameObject canvas)
	{
		// Each older scene builds its own inactive copy of this page and registers it as page 1.
		return OldPage("SettingsPage", canvas, false, p => new[] { OldTween(Build.Img("SettingsPanel", p), Effect.Slide, From.Right),
			OldTween(Build.Button("SettingsBack", p).transform, Effect.Scale) });
	}

	/// <summary>The scene's UIHandler over its pages, and a UIAnimHandler that tweens the first page in.</summary>
	static void OldUI(GameObject first, params (int id, GameObject page)[] pages)
	{
		// Each (id, page) pair becomes one UIHandler entry in the order given, and ids need not be
		// consecutive: Menu passes 0, 1, 2 and 12.
		Build.Obj("UIHandler").AddComponent<UIHandler>()._UIObject = pages.Select(p => new UIHandler.UIObject { mi_PageID = p.id, mg_Object = p.page }).ToArray();
		// UIAnimHandler always gets one entry with id 0, whatever id that page has in UIHandler;
		// ModeSelection's page is 3 there but 0 here.
		Build.Obj("UIAnim").AddComponent<UIAnimHandler>()._UIObject = new[] { new UIAnimHandler.UIObject { mi_PageID = 0, mg_Object = first } };
	}

	static void Menu()
	{
		var canvas = Build.Obj("Canvas");
		var main = OldPage("MainPage", canvas, true, p =>
		{
			var buttons = Build.Obj("MenuButtons", p);
			// The five buttons share one parent, so the single slide-from-left tween moves them
			// together; no handlers are attached here.
			foreach (var n in new[] { "SettingsButton", "StoreButton", "RateButton", "PauseButton", "MenuButton" }) Build.Button(n, buttons);
			return new[] { OldTween(Build.Img("MenuBackground", p), Effect.AlphaFade), OldTween(Build.Label("MenuTitle", p, "BOXING"), Effect.Scale),
				OldTween(buttons.transform, Effect.Slide, From.Left) };
		});
		var store = OldPage("StorePage", canvas, false, p => new[] { OldTween(Build.Img("StorePanel", p), Effect.Slide, From.Up),
			OldTween(Build.Img("StoreOfferBar", p), Effect.ImageFill) });
		var rate = OldPage("RatePage", canvas, false, p => new[] { OldTween(Build.Img("RatePanel", p), Effect.Scale) });
		OldUI(main, (0, main), (1, OldSettings(canvas)), (2, store), (12, rate));
		Build.Obj("MenuHandler").AddComponent<Menuhandler>();

		// The popup is built active and sits outside UIHandler's pages, with no tween.
		var popup = Build.Page("WatchVideoPopup", canvas, true);
		var watch = popup.AddComponent<watchvideo>();
		watch.AllButtons = new[] { Build.Button("WatchVideoButton", popup), Build.Button("ClosePopupButton", popup) };
		watch.RoundBar = Build.Bar("VideoCountdown", popup);

		var sensor = Build.Obj("SensorTest", canvas).AddComponent<Acccelerometer_Test>();
		sensor.Accelerometer_Txt = Build.Label("Accel", sensor.gameObject);
		sensor.AccelX_Txt = Build.Label("AccelX", sensor.gameObject);
		sensor.AccelY_Txt = Build.Label("AccelY", sensor.gameObject);
		sensor.AccelZ_Txt = Build.Label("AccelZ", sensor.gameObject);
		sensor.KO_Slider = Build.Obj("TiltSlider", sensor.gameObject).AddComponent<Slider>();
		// With Unity's default maximum of 1, the slider spans -1 to 1.
		sensor.KO_Slider.minValue = -1;
		var drag = Build.Obj("DragPad");
		drag.AddComponent<Collider>();
		drag.AddComponent<SwipeDragTest>();

		// The icon and all three children sit at (3, 2, 0), opposite the banner at (-3, 2, 0).
		var icon = Build.Obj("MoreGamesIcon", null, new Vector3(3, 2, 0)).AddComponent<type3Script>();
		icon.MGIcon = Build.Obj("MGIcon", icon.gameObject, new Vector3(3, 2, 0));
		icon.type3Spark1 = Build.Obj("Spark1", icon.gameObject, new Vector3(3, 2, 0));
		icon.type3Spark2 = Build.Obj("Spark2", icon.gameObject, new Vector3(3, 2, 0));
		var banner = Build.Obj("MoreGamesBanner", null, new Vector3(-3, 2, 0));
		banner.AddComponent<SpriteRenderer>().sprite = Build.Blank<Sprite>("MoreGames0");
		// Range(0, 5) yields MoreGames0 through MoreGames4, so the list's first entry matches the
		// sprite the banner starts with.
		banner.AddComponent<type4Script>().type4SpirteList = Enumerable.Range(0, 5).Select(i => Build.Blank<Sprite>("MoreGames" + i)).ToArray();

		Build.Obj("Prefs").AddComponent<PrefsSetting>();
		var music = Build.Obj("MenuMusic");
		music.AddComponent<AudioSource>().clip = Build.Blank<AudioClip>("MenuBG");
		music.AddComponent<DontDestroy>();
	}

	static void ModeSelection()
	{
		var canvas = Build.Obj("Canvas");
		var modes = OldPage("ModeSelectionPage", canvas, true, p =>
		{
			var trophies = Build.Obj("Trophies", p);
			// The trophy buttons are created on the same object as TournamentSelection, with no
			// fields set.
			trophies.AddComponent<TournamentSelection>();
			foreach (var n in new[] { "Trophy1", "Trophy2", "Trophy3", "Trophy4", "TrophyBack" }) Build.Button(n, trophies);
			return new[] { OldTween(Build.Label("ModeTitle", p, "SELECT TOURNAMENT"), Effect.Slide, From.Up), OldTween(trophies.transform, Effect.Scale) };
		});
		// The mode page is id 3 and settings id 1.
		OldUI(modes, (3, modes), (1, OldSettings(canvas)));
		Build.Obj("ModeSelectionHandler").AddComponent<ModeSelection_Handler>();
	}

	static void PlayerSelection()
	{
		var canvas = Build.Obj("Canvas");
		var page = OldPage("PlayerSelectionPage", canvas, true, p => new[] { OldTween(Build.Label("PlayerTitle", p, "SELECT YOUR BOXER"), Effect.Slide, From.Up),
			OldTween(Build.Img("PlayerPanel", p), Effect.AlphaFade) });
		var players = page.AddComponent<PlayerHandler>();
		SelectionButtons(players, page);
		players.ResetTrnmt_Btn = Build.Button("ResetTournament", page);
		// These four buttons are created without being stored in any field.
		foreach (var n in new[] { "RoundPrev", "RoundNext", "Continue", "Back" }) Build.Button(n, page);
		OldUI(page, (4, page), (1, OldSettings(canvas)));

		players.PlayerSpawnPos = Build.Obj("PlayerSpawn", null, new Vector3(-1, 0, 0));
		players.AI_SpawnPos = Build.Obj("AISpawn", null, new Vector3(1, 0, 0));
		// Turning 180 degrees about Y points this spawn's forward axis along negative z.
		players.AI_SpawnPos.transform.rotation = Quaternion.Euler(0, 180, 0);
		// This yields Player0 to Player4 under "Players" and AI0 to AI10 under "AIs", each built
		// inactive and appended to PlayerHandler's existing lists.
		foreach (var (side, count, list) in new[] { ("Player", 5, players.Player), ("AI", 11, players.AI_Player) })
		{
			var group = Build.Obj(side + "s");
			for (int i = 0; i < count; i++)
			{
				var fighter = Build.Obj(side + i, group, false);
				// Each fighter's controller gets a single looping Idle state and nothing else.
				fighter.AddComponent<Animator>().runtimeAnimatorController.States.Add(new AnimState { Name = "Idle", Loop = true });
				fighter.AddComponent<AnimEventHandler>();
				list.Add(fighter);
			}
		}
		var audio = Build.Obj("Audio").AddComponent<Audio_Manager>();
		Build.Placeholders<AudioClip>(audio);
		Build.Sources(audio);
	}

	/// <summary>The loading screen UIHandler's menu button opens: it goes on to StaticVaraiables._SceneToLoad.</summary>
	static void Loading()
	{
		// The content is the same as LoadingScene's; only the registered name differs.
		Build.Label("LoadingText", Build.Obj("Canvas"), "LOADING...");
		Build.Obj("Loader").AddComponent<LoadingScreen>();
	}
}
