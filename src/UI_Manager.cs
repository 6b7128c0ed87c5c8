/*
 * Drives the main menu scene as a page state machine. Each Show method activates a page object and
 * starts its MenuPopupAnimationEffect entry coroutine with that page's eMENU_STATE, and each Close
 * method starts the page's exit coroutine. OnButtonClick routes every UI button by the current
 * StaticVaraiables.mMenuState, usually fading the screen with Alphaval, closing the current page
 * and invoking the next Show method after a short delay. Start picks the first page from the
 * previous menu state or the tutorial page number, so after a round the page matching the saved
 * game mode reopens. PlayerPrefs holds the shared progress (cash, unlocked levels, unlocked
 * characters, game mode, selected trophy), which the store and discount methods read and write.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Manager : MonoBehaviour {
	/// <summary>
	/// Set in OnEnable and cleared in OnDisable, so other scripts see null while this menu is not
	/// enabled.
	/// </summary>
	public static UI_Manager Instance;
	/// <summary>
	/// In Start, entry i gets the stored label for InAppPurchaseManager.allSkus[i], so allSkus must
	/// have at least as many entries as this array.
	/// </summary>
	public Text[] InAppTexts;
	/// <summary>
	/// Label switched between "Sign In" and "Sign Out" by CheckSignInDelay and then by the
	/// repeating CheckSignInText.
	/// </summary>
	public Text Btn_Sign;

	[Header("Title Page")]
	public GameObject goTitlePage;

	[Header("MenuPage")]
	public GameObject goMenuPage;

	[Header("Credit page")]
	public GameObject goCreditPage;

	[Header("Player Selection")]
	public GameObject goPlayerSelectionPage;
	/// <summary>
	/// Shown with the player selection page and hidden 0.3s after that page starts closing, through
	/// DisablePlayer.
	/// </summary>
	public GameObject ObjectsPlayer;

	[Header("Trophy Page")]
	public GameObject goTrophyMode;

	[Header("LevelSelction Page")]
	public GameObject goLevelSelectionPage;
	public GameObject goSoundOn;
	public GameObject goSoundOff;
	/// <summary>
	/// Shown and hidden together with the level selection page.
	/// </summary>
	public GameObject PLayerobj;

	[Header("Settings Page")]
	public GameObject goSettings;

	[Header("ShopPage")]
	public GameObject goShoppage;

	[Header("FixturePage")]
	public GameObject _goFixture;

	[Header("Store page")]
	public GameObject _goStorePage;

	[Header("Upgrade page")]
	public GameObject _goUpgradePage;
	/// <summary>
	/// Shown and hidden together with the upgrade page.
	/// </summary>
	public GameObject UpgradeOBJ;

	[Header("FadePanel")]
	public GameObject goFadePanel;

	/// <summary>
	/// Base color of the fade panel, captured by Alphaval. OnPanelFade changes only its alpha, so
	/// the panel keeps its RGB.
	/// </summary>
	private Color mycolor;
	/// <summary>
	/// Hidden by Check_InAppButtons once enough games have been downloaded.
	/// </summary>
	public GameObject Btn_FreeCash;
	/// <summary>
	/// Popup toggled by Discount_In and Discount_Out.
	/// </summary>
	public GameObject PopUp_Discount;

	/// <summary>
	/// Runs before Start, so Instance and the cash and level defaults exist before any page is
	/// shown. A new install starts with 1000 cash, and an existing value is written back unchanged.
	/// </summary>
	void OnEnable() {
		Instance = this;
		SetplayerprefforUnlockedlevel ();

		if (!PlayerPrefs.HasKey (StaticVaraiables.Totalcash)) {
			PlayerPrefs.SetInt (StaticVaraiables.Totalcash, 1000);
		} else {
			PlayerPrefs.SetInt (StaticVaraiables.Totalcash, PlayerPrefs.GetInt (StaticVaraiables.Totalcash));
		}
	}

	void OnDisable() {
		if (Instance != null) {
			Instance = null;
		}
	}

	/// <summary>
	/// Chooses the first page. With no previous menu state it shows the title page, or the menu
	/// when TutotialPageNo is 1. Otherwise it shows the page for the saved game mode.
	/// </summary>
	void Start () {
		if (StaticVaraiables.mPreviousMenuState == eMENU_STATE.NONE) {
			if (StaticVaraiables.TutotialPageNo == 1) {
				ShowMenuPage ();
			} else {
				ShowTitlePage ();
			}
		} else {
			ShowPagesAfterLevelStatus ();	
		}

		if (!PlayerPrefs.HasKey ("Carrer_AI")) {
			PlayerPrefs.SetInt ("Carrer_AI", 1);
		}

		Check_InAppButtons ();
		if (AdsManager.myScript != null) {
			// Runs only when AdsManager is present. A label falls back to "Buy" when no string is
			// stored for its SKU.
			for (int i = 0; i < InAppTexts.Length; i++) {
				InAppTexts [i].text = PlayerPrefs.GetString (InAppPurchaseManager.allSkus [i], "Buy");
			}


			AdsManager.myScript.MenuAd (PlayerPrefs.GetInt ("Carrer_AI"));
			// Both run one second after Start. Invoke looks the methods up by name, so their names
			// must match these strings.
			Invoke ("FirstTimeAuthentication", 1f);
			Invoke ("CheckSignInDelay", 1);
		}

		// Sound defaults to 1 on first run, and an existing value is kept.
		if (!PlayerPrefs.HasKey (StaticVaraiables.SoundStatus)) {
			PlayerPrefs.SetInt (StaticVaraiables.SoundStatus, 1);
		} else {
			PlayerPrefs.SetInt (StaticVaraiables.SoundStatus, PlayerPrefs.GetInt (StaticVaraiables.SoundStatus));
		}
	}

	void FirstTimeAuthentication () {
		AdsManager.myScript.GP_Authentication ();
	}

	/// <summary>
	/// Sets the label once from GameConfigs2015.CSignIn. It then polls Prime31 PlayGameServices
	/// sign-in state every 2 seconds, starting 3 seconds later, so the label follows sign-ins and
	/// sign-outs for the life of this object.
	/// </summary>
	void CheckSignInDelay (){
		if (GameConfigs2015.CSignIn) {
			Btn_Sign.text = "Sign Out";
		} else {
			Btn_Sign.text = "Sign In";
		}
		InvokeRepeating ("CheckSignInText", 3, 2);
	}

	public void CheckSignInText () {
		if (Prime31.PlayGameServices.isSignedIn ()) {
			Btn_Sign.text = "Sign Out";
		} else {
			Btn_Sign.text = "Sign In";
		}
	}

	/// <summary>
	/// Maps the mode stored in Gamemodestring to a page: QUICK to the menu, TROPHY to the fixture
	/// page, CHAMPIONSHIP to level selection. Any other stored value shows no page.
	/// </summary>
	void ShowPagesAfterLevelStatus() {
		if (PlayerPrefs.GetInt (StaticVaraiables.Gamemodestring) == (int)eGameMode.QUICK) {
			ShowMenuPage ();
		} else if (PlayerPrefs.GetInt (StaticVaraiables.Gamemodestring) == (int)eGameMode.TROPHY) {
			ShowFixturePage ();
		} else if (PlayerPrefs.GetInt (StaticVaraiables.Gamemodestring) == (int)eGameMode.CHAMPIONSHIP) {
			ShowLevelSelectionPage ();
		}
	}

	/// <summary>
	/// Names are compared in lower case, so "PlayerNext" matches "playernext". The usual transition
	/// is Alphaval, then close the current page, then Invoke the next Show after 0.2 to 0.5s. The
	/// swap therefore happens while the fade panel is opaque, from about 0.1s to 0.5s after
	/// Alphaval.
	/// </summary>
	public void OnButtonClick(string ButtonName){
		ButtonName = ButtonName.ToLower();
		switch (StaticVaraiables.mMenuState) {
		case eMENU_STATE.TITLE_MODE:
			if (ButtonName == "start") {
				Alphaval ();
				CloseTitlePage ();
				// Without the TutorialDone key, the tutorial scene is loaded through the loading
				// scene instead of opening the menu.
				if (!PlayerPrefs.HasKey ("TutorialDone")) {
					StaticVaraiables._SceneToLoad = "TutorialNew";
					LoadGame ();
				} else {
					Invoke ("ShowMenuPage", 0.3f);
				}
			}
			break;
		case eMENU_STATE.MENU_MODE:
			// "watch" leaves the menu open. Every other button fades and closes it, even a name
			// that matches no branch.
			if (ButtonName != "watch") {
				Alphaval ();
				CloseMenuPage ();
			}
			if (ButtonName == "quickmode") {
				PlayerPrefs.SetInt (StaticVaraiables.Gamemodestring, (int)eGameMode.QUICK);
				Invoke ("ShowPlayerSelectionPage", 0.3f);
			} else if (ButtonName == "careermode") {
				PlayerPrefs.SetInt (StaticVaraiables.Gamemodestring, (int)eGameMode.CHAMPIONSHIP);
				Invoke ("ShowLevelSelectionPage", 0.3f);
			} else if (ButtonName == "tournementmode") {
				PlayerPrefs.SetInt (StaticVaraiables.Gamemodestring, (int)eGameMode.TROPHY);
				Invoke ("ShowTrophyPage", 0.3f);
			} else if (ButtonName == "settingspage") {
				Invoke ("ShowSettingsPage", 0.3f);
			} else if (ButtonName == "shopepage") {
				Invoke ("ShowShopePage", 0.3f);
			} else if (ButtonName == "watch") {
				WatchVideoFunction ();
			} else if (ButtonName == "store") {
				Alphaval ();
				CloseMenuPage ();
				Invoke ("ShowStorepage", 0.3f);
			}
			break;
		case eMENU_STATE.PLAYER_MODE:
			if (ButtonName == "back") {
				Alphaval ();
				ClosePlayerSelctionPage ();
				// In CHAMPIONSHIP mode, Back returns to level selection, whose play button leads
				// here. Other modes return to the menu.
				if (PlayerPrefs.GetInt (StaticVaraiables.Gamemodestring) == (int)eGameMode.CHAMPIONSHIP) {
					Invoke ("ShowLevelSelectionPage", 0.3f);
					print ("from other");
				} else {
					Invoke ("ShowMenuPage", 0.3f);
					print ("from cAREER");
				}
			} else if (ButtonName == "playernext") {
				NextPLayerfunction ();
				PlayerDetailsAnimation.Instance.GlitchingEffect ();
			} else if (ButtonName == "playerprevious") {
				PreviousPLayerFunction ();
				PlayerDetailsAnimation.Instance.GlitchingEffect ();
			} else if (ButtonName == "ainext") {
				AinextFunction ();
				PlayerDetailsAnimation.Instance.GlitchingRightEffect ();
			} else if (ButtonName == "aiprevious") {
				AiPreviousFunction ();
				PlayerDetailsAnimation.Instance.GlitchingRightEffect ();
			} else if (ButtonName == "add") {
				AddRound ();
			} else if (ButtonName == "minus") {
				MinuRound ();
			} else if (ButtonName == "shopepage") {
				ClosePlayerSelctionPage ();
				Invoke ("ShowShopePage", 0.3f);
		} else if (ButtonName == "watch") {
			WatchVideoFunction ();
			} else if (ButtonName == "trnmnt") {
				// Closes the page and reopens it after 0.5s with the reset button hidden.
				ClosePlayerSelctionPage ();
				Alphaval ();
				PlayerHandler.Instance.ResetTrnmt_Btn.SetActive (false);
				Invoke ("ShowPlayerSelectionPage", 0.5f);
			} else if (ButtonName == "upgrade") {
				// Records StaticVaraiables.PlayerNo under "UpgradePlayer" before the upgrade page
				// is shown.
				PlayerPrefs.SetInt ("UpgradePlayer", StaticVaraiables.PlayerNo);
				Alphaval ();
				ClosePlayerSelctionPage ();
				Invoke ("ShowUpgradePage", 0.3f);
			} else if (ButtonName == "buy") {
				PlayerSelectionScript.Instance.CharacterPurchase ();
			} else if (ButtonName == "play") {
				Alphaval ();
				// ContinuBtn_Pressed runs before the branch in every mode. TROPHY mode then shows
				// the fixture list, and other modes load the Boxing scene.
				PlayerHandler.Instance.ContinuBtn_Pressed ();
				if (PlayerPrefs.GetInt (StaticVaraiables.Gamemodestring) == (int)eGameMode.TROPHY) {
					ClosePlayerSelctionPage ();
					Invoke ("ShowFixturePage", 0.3f);
				} else {
					StaticVaraiables._SceneToLoad = "Boxing";
					LoadGame ();
				}
			}
			break;
		case eMENU_STATE.TROPHY_MODE:
			if (ButtonName == "back") {
				Alphaval ();
				CloseTrophyPage ();
				Invoke ("ShowMenuPage", 0.3f);
			} else if (ButtonName == "trophy1") {
				// trophyN stores N-1, so "trophy3" stores 2. The stored value is printed after
				// every button in this state.
				PlayerPrefs.SetInt ("SelectedTrophy", 0);
			} else if (ButtonName == "trophy2") {
				PlayerPrefs.SetInt ("SelectedTrophy", 1);
			} else if (ButtonName == "trophy3") {
				PlayerPrefs.SetInt ("SelectedTrophy", 2);
			} else if (ButtonName == "trophy4") {
				PlayerPrefs.SetInt ("SelectedTrophy", 3);
			} else if (ButtonName == "watch") {
				WatchVideoFunction ();
			} else if (ButtonName == "shopepage") {
				Alphaval ();
				CloseTrophyPage ();
				Invoke ("ShowShopePage", 0.3f);
			} else if (ButtonName == "play") {
				Alphaval ();
				CloseTrophyPage ();
				Invoke ("ShowPlayerSelectionPage", 0.2f);
			}
			print (PlayerPrefs.GetInt ("SelectedTrophy"));
			break;
		case eMENU_STATE.SELECTION_MODE:
			if (ButtonName != "watch") {
				Alphaval ();
			}
			if (ButtonName == "back") {
				CloseLevelSelectionPage ();
				Invoke ("ShowMenuPage", 0.2f);
			} else if (ButtonName == "play") {
				CloseLevelSelectionPage ();
				Invoke ("ShowPlayerSelectionPage", 0.2f);
			} else if (ButtonName == "shopepage") {
				CloseLevelSelectionPage ();
				Invoke ("ShowShopePage", 0.3f);
			} else if (ButtonName == "watch") {
				WatchVideoFunction ();
			}
			break;
		case eMENU_STATE.SETTINGS_MODE:
			if (ButtonName == "back") {
				Alphaval ();
				CloseSettingsnPage ();
				Invoke ("ShowMenuPage", 0.2f);
			} else if (ButtonName == "shopepage") {
				Alphaval ();
				CloseSettingsnPage ();
				Invoke ("ShowShopePage", 0.3f);
			} else if (ButtonName == "watch") {
				WatchVideoFunction ();
			} else if (ButtonName == "sound") {
				Settingspage.Instance.SoundButtonFunctionality ();
			} else if (ButtonName == "credit") {
				Alphaval ();
				CloseSettingsnPage ();
				// The credit page opens at once, without the delay that other transitions use.
				ShowCreditPage ();
			}
			break;
		case eMENU_STATE.UPGRADE_MODE:
			if (ButtonName != "watch") {
				Alphaval ();
			}
			if (ButtonName == "back") {
				CloseUpgradePage ();
				Invoke ("ShowPlayerSelectionPage", 0.3f);
			} else if (ButtonName == "shopepage") {
				CloseUpgradePage ();
				Invoke ("ShowShopePage", 0.3f);
			} else if (ButtonName == "watch") {
				WatchVideoFunction ();
			}
			break;
		case eMENU_STATE.Shop_Page:
			// Fades on every button in this state, including names that match no branch.
			Alphaval ();
			if (ButtonName == "back") {
				CloseShopePage ();
				// BackFunctionFromShopPage decides which page returns, using mPreviousMenuState.
				Invoke ("BackFunctionFromShopPage", 0.2f);
			}
			break;
		case eMENU_STATE.CreditPage:
			Alphaval ();
			if (ButtonName == "back") {
				CloseCreditPage ();
				Invoke ("ShowSettingsPage", 0.3f);
			}
			break;
		case eMENU_STATE.StorePage:
			Alphaval ();
			if (ButtonName == "back") {
				CloseStorePage ();
				Invoke ("ShowMenuPage", 0.2f);
			} else if (ButtonName == "levels") {
				print ("Unlocked levels");
				UnlockAllLevels ();
			} else if (ButtonName == "character") {
				print ("Unlocked characters");
				UnlockAllCharacters ();
			} else if (ButtonName == "all") {
				print ("All");
				UnlockAll ();
			} else if (ButtonName == "shopepage") {
				CloseStorePage ();
				Invoke ("ShowShopePage", 0.3f);
			}
			break;
		case eMENU_STATE.FIXTURE_MODE:
			if (ButtonName != "watch") {
				Alphaval ();
			}
			// "back" and "play" are tested by separate ifs. A name can match only one of them, so
			// only one branch runs.
			if (ButtonName == "back") {
				CloseFixturePage ();
				Invoke ("ShowTrophyPage", 0.2f);
			}
			if (ButtonName == "play") {
				StaticVaraiables._SceneToLoad = "Boxing";
				LoadGame ();
			} else if (ButtonName == "shopepage") {
				CloseFixturePage ();
				Invoke ("ShowShopePage", 0.3f);
			}  else if (ButtonName == "watch") {
				WatchVideoFunction ();
			}
			break;
		}
	}

	public void ShowTitlePage() {
		goTitlePage.SetActive (true);
		// The state passed to OnEntryAnimation is the one whose OnButtonClick case handles this
		// page's buttons.
		StartCoroutine(goTitlePage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.TITLE_MODE));
	}

	public void CloseTitlePage() {
		StartCoroutine(goTitlePage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
	}

	public void ShowMenuPage() {
		goMenuPage.SetActive (true);
		StartCoroutine(goMenuPage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.MENU_MODE));
		// AdsManager.ShowGPlusBtn runs only when AdsManager.myScript exists, and CloseMenuPage
		// calls HideGPlusBtn under the same check.
		if (AdsManager.myScript != null) {
			AdsManager.ShowGPlusBtn ();
		}
	}

	public void CloseMenuPage() {
		StartCoroutine(goMenuPage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
		if (AdsManager.myScript != null) {
			AdsManager.HideGPlusBtn ();
		}
	}

	void ShowCreditPage() {
		goCreditPage.SetActive (true);
		StartCoroutine(goCreditPage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.CreditPage));
	}

	void CloseCreditPage() {
		StartCoroutine(goCreditPage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
	}

	public void ShowPlayerSelectionPage() {
		ObjectsPlayer.SetActive (true);
		goPlayerSelectionPage.SetActive (true);
		StartCoroutine(goPlayerSelectionPage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.PLAYER_MODE));
	}

	/// <summary>
	/// ObjectsPlayer is hidden 0.3s later, so it stays visible while the exit animation plays.
	/// </summary>
	public void ClosePlayerSelctionPage() {
		Invoke ("DisablePlayer", 0.3f);
		StartCoroutine(goPlayerSelectionPage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
	}

	void DisablePlayer() {
		ObjectsPlayer.SetActive (false);
	}

	/// <summary>
	/// Moves the player choice first, then refreshes details and lock state, so the shown data
	/// matches the new choice.
	/// </summary>
	void NextPLayerfunction() {
		PlayerHandler.Instance.PlayerSelectionNext();
		PlayerSelectionScript.Instance.SetPlayerDetails();
		PlayerSelectionScript.Instance.PlayerLockStatus();
	}

	void PreviousPLayerFunction() {
		PlayerHandler.Instance.PlayerSelectionPrev();
		PlayerSelectionScript.Instance.SetPlayerDetails();
		PlayerSelectionScript.Instance.PlayerLockStatus();
	}

	/// <summary>
	/// Moves the AI opponent choice and refreshes its details. No lock check is made here.
	/// </summary>
	void AinextFunction() {
		PlayerHandler.Instance.AI_SelectionNext ();
		PlayerSelectionScript.Instance.SetAIDetails ();
	}

	void AiPreviousFunction() {
		PlayerHandler.Instance.AI_SelectionPrev ();
		PlayerSelectionScript.Instance.SetAIDetails ();
	}

	void AddRound() {
		PlayerHandler.Instance.RoundNext ();
	}

	void MinuRound() {
		PlayerHandler.Instance.RoundPrev ();
	}

	public void ShowTrophyPage() {
		goTrophyMode.SetActive (true);
		StartCoroutine(goTrophyMode.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.TROPHY_MODE));
	}

	public void CloseTrophyPage() {
		StartCoroutine(goTrophyMode.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
	}

	public void ShowLevelSelectionPage() {
		goLevelSelectionPage.SetActive (true);
		PLayerobj.SetActive (true);
		StartCoroutine(goLevelSelectionPage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.SELECTION_MODE));
	}

	public void CloseLevelSelectionPage() {
		PLayerobj.SetActive (false);
		StartCoroutine(goLevelSelectionPage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
	}

	public void ShowSettingsPage()	{
		goSettings.SetActive (true);
		StartCoroutine(goSettings.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.SETTINGS_MODE));
	}

	public void CloseSettingsnPage() {
		StartCoroutine(goSettings.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
	}

	public void SoundFunction() {
	}

	public void ShowShopePage() {
		goShoppage.SetActive (true);
		StartCoroutine(goShoppage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.Shop_Page));
	}

	public void CloseShopePage() {
		StartCoroutine(goShoppage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
	}

	public void ShowFixturePage() {
		_goFixture.SetActive (true);
		StartCoroutine(_goFixture.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.FIXTURE_MODE));
	}

	public void CloseFixturePage() {
		StartCoroutine(_goFixture.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
	}

	/// <summary>
	/// Always loads "LoadingScene". Callers set StaticVaraiables._SceneToLoad first to name the
	/// target scene.
	/// </summary>
	public void LoadGame() {
		Application.LoadLevel("LoadingScene");
	}

	public void ShowStorepage() {
		_goStorePage.SetActive(true);
		StartCoroutine(_goStorePage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.StorePage));
	}

	/// <summary>
	/// 10 is the value Discount_In treats as all levels unlocked.
	/// </summary>
	void UnlockAllLevels() {
		PlayerPrefs.SetInt (StaticVaraiables.UnlockedLevelsNo, 10);
	}

	void UnlockAllCharacters() {
		// Five '1' characters. Discount_In compares against exactly this string.
		PlayerPrefs.SetString (StaticVaraiables.PlayerUnlockedStatus, "11111");
	}

	void UnlockAll() {
		PlayerPrefs.SetInt (StaticVaraiables.UnlockedLevelsNo, 10);
		PlayerPrefs.SetString (StaticVaraiables.PlayerUnlockedStatus, "11111");
	}

	void CloseStorePage() {
		StartCoroutine(_goStorePage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
	}

	public void ShowUpgradePage() {
		_goUpgradePage.SetActive(true);
		UpgradeOBJ.SetActive (true);
		StartCoroutine(_goUpgradePage.GetComponent<MenuPopupAnimationEffect>().OnEntryAnimation(eMENU_STATE.UPGRADE_MODE));
	}

	public void CloseUpgradePage() {
		UpgradeOBJ.SetActive (false);
		StartCoroutine(_goUpgradePage.GetComponent<MenuPopupAnimationEffect>().OnExitAnimation());
	}

	/// <summary>
	/// Starts two linear iTween tweens on the panel. The first goes from 0 to 255 over 0.1s, and
	/// the second from 255 to 0 over 0.2s after a 0.5s delay. The panel is opaque from about 0.1s
	/// to 0.5s and clear by 0.7s, and both tweens call OnPanelFade on this object each update.
	/// </summary>
	public void Alphaval() {
		mycolor = goFadePanel.GetComponent<Image> ().color;
		iTween.ValueTo(goFadePanel,iTween.Hash("from",0.0f,"to", 255.0f,"time",0.1f,
			"onupdatetarget",gameObject,"onupdate","OnPanelFade","easetype", iTween.EaseType.linear));

		iTween.ValueTo(goFadePanel,iTween.Hash("from",255.0f,"to", 0.0f,"time",0.2f,"delay",0.5f,
			"onupdatetarget",gameObject,"onupdate","OnPanelFade","easetype", iTween.EaseType.linear));
	}
	/// <summary>
	/// Maps 0 to 255 onto alpha 0 to 1 on the color captured by Alphaval. For example, 127.5 gives
	/// 0.5.
	/// </summary>
	void OnPanelFade(float val) {
		mycolor.a = val / 255f;
		goFadePanel.GetComponent<Image> ().color = mycolor;
	}

	/// <summary>
	/// New installs start with 0 unlocked levels, and an existing count is kept.
	/// </summary>
	void SetplayerprefforUnlockedlevel() {
		if (!PlayerPrefs.HasKey (StaticVaraiables.UnlockedLevelsNo)) {
			PlayerPrefs.SetInt (StaticVaraiables.UnlockedLevelsNo, 0);
		} else {
			PlayerPrefs.SetInt (StaticVaraiables.UnlockedLevelsNo, PlayerPrefs.GetInt (StaticVaraiables.UnlockedLevelsNo));
		}
	}

	/// <summary>
	/// Reopens the page recorded in mPreviousMenuState. Any other state, such as title or credit,
	/// shows nothing.
	/// </summary>
	public void BackFunctionFromShopPage() {
		switch (StaticVaraiables.mPreviousMenuState) {
		case eMENU_STATE.MENU_MODE:
			ShowMenuPage ();
			break;
		case eMENU_STATE.PLAYER_MODE:
			ShowPlayerSelectionPage ();
			break;
		case eMENU_STATE.SETTINGS_MODE:
			ShowSettingsPage ();
			break;
		case eMENU_STATE.SELECTION_MODE:
			ShowLevelSelectionPage ();
			break;
		case eMENU_STATE.TROPHY_MODE:
			ShowTrophyPage ();
			break;
		case eMENU_STATE.FIXTURE_MODE:
			ShowFixturePage ();
			break;
		case eMENU_STATE.UPGRADE_MODE:
			ShowUpgradePage ();
			break;
		case eMENU_STATE.StorePage:
			ShowStorepage ();
			break;
		}
	}

	public void WatchVideoFunction() {
		// Adds 500 coins and refreshes the coin display before calling the static Java method
		// onShowVideo.
		StoreManager.AddCoins (500, true);
		CoinsStatus.mee.updateCoins ();
		AndroidJavaClass ajc = new AndroidJavaClass("com.mma.selvitec.Boxing33d");
		ajc.CallStatic ("onShowVideo");
	}

	public void Check_InAppButtons() {
		if (AdsManager.myScript != null) {
			// The configured count is a string parsed with int.Parse, which throws on non-numeric
			// text. With 3 games downloaded, a count of "3" hides the button and "4" leaves it
			// shown.
			if (AdsManager.myScript.DounloadedGamesCount >= int.Parse (GameConfigs2015.mee.DownloadGamesCount)) {
				Btn_FreeCash.gameObject.SetActive (false);
			}
		}
	}

	public void Discount_In() {
		// Shows the offer while anything is still locked: fewer than 10 levels, or a character
		// string other than "11111". After UnlockAll neither holds, so the popup stays hidden.
		if (PlayerPrefs.GetInt (StaticVaraiables.UnlockedLevelsNo) < 10 || PlayerPrefs.GetString (StaticVaraiables.PlayerUnlockedStatus) != "11111") {
			PopUp_Discount.gameObject.SetActive (true);
		}
	}

	public void Discount_Out() {
		PopUp_Discount.gameObject.SetActive (false);
	}
}
