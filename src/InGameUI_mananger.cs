/*
 * Routes the result-page buttons by the global game state. Menu and restart choose a scene and go
 * through the loading scene; the coin button fades the screen and swaps the result page for the
 * shop; the watch button grants coins; and the sound button toggles and stores the audio setting.
 * When the shop opens, mPreviousGamestate records which result page it replaced, so the shop's
 * back button can restore that page. Alphaval and Alphaval_HUD drive the screen fades through
 * iTween value callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameUI_mananger : MonoBehaviour {

	public static InGameUI_mananger Instance;

	[Header("LevelFailed")]
	public GameObject goLevelFailedPage;

	[Header("ShopPage")]
	public GameObject goShopPage;

	[Header("FadePanel")]
	public GameObject goFadePanel;
    public GameObject HUD_BG;

	/// <summary>
	/// Holds the colour captured by whichever fade started last; both fade callbacks write its RGB
	/// together with the tweened alpha.
	/// </summary>
	private Color mycolor;

    #region Sound Values
    public Sprite imSoundOn;
    public Sprite ImSoundOff;
    public GameObject _goSoundButton;
	public Text mtSoundTxt;
    #endregion



	void OnEnable()
	{
		Instance = this;
        
        SetImages();
		if(!PlayerPrefs.HasKey(StaticVaraiables.SoundStatus))
		{
			PlayerPrefs.SetInt(StaticVaraiables.SoundStatus,1);
		}
		else
		{
			PlayerPrefs.SetInt(StaticVaraiables.SoundStatus,PlayerPrefs.GetInt(StaticVaraiables.SoundStatus));
		}
	}

	// Use this for initialization
	void Start () {
	}

	#region ButtonClickListener
	/// <summary>
	/// Names are lower-cased first, so "Menu" and "MENU" both match; a name that does not belong to
	/// the current state does nothing.
	/// </summary>
	public void OnButtonClick (string ButtonName) {
		ButtonName = ButtonName.ToLower();
		switch(StaticVaraiables.mGameState)
		{
		case eGAME_STATE.LEVELFAILED:
			if(ButtonName == "menu")
			{	
				PlayerPrefs.SetInt (StaticVaraiables.Gamemodestring, (int)eGameMode.QUICK);
				StaticVaraiables._SceneToLoad = "Menu_New";
				
				LoadGame();
			}
			else if(ButtonName == "restart")
			{
				StaticVaraiables._SceneToLoad = "Boxing";
				
				LoadGame();
				
			}
			else if (ButtonName == "coin") {
				Alphaval ();
				StaticVaraiables.mPreviousGamestate = eGAME_STATE.LEVELFAILED;
				
				UI_Handler.Instance.ShowLevelFail.SetActive (false);
				
				// The shop opens 0.3 s later, while the fade panel is still fully opaque, because
				// Alphaval only starts its fade-out after 0.5 s.
				Invoke ("LoadShopPage", 0.3f);
				
			}
			
			else if (ButtonName == "watch") {
				WatchVideoFunction ();
			}
			break;

		case eGAME_STATE.SHOPSELECTION:

			if (ButtonName == "back") {
				Alphaval ();
				BackButtonFRomShop ();
			}
			break;
		case eGAME_STATE.GAME_IS_PAUSED:
			if(ButtonName == "menu")
			{	
				PlayerPrefs.SetInt (StaticVaraiables.Gamemodestring, (int)eGameMode.QUICK);
				StaticVaraiables._SceneToLoad = "Menu_New";

				LoadGame();
			}
			else if(ButtonName == "restart")
			{
				StaticVaraiables._SceneToLoad = "Boxing";
				
				LoadGame();
				
			}

			else if (ButtonName == "sound") {
				SoundButtonFunctionality ();
			}
			break;
		
		case eGAME_STATE.LEVELPASSED:
			if(ButtonName == "menu")
			{	
				PlayerPrefs.SetInt (StaticVaraiables.Gamemodestring, (int)eGameMode.QUICK);
				StaticVaraiables._SceneToLoad = "Menu_New";
				LoadGame();
			}
			else if (ButtonName == "coin") {
				Alphaval ();
				StaticVaraiables.mPreviousGamestate = eGAME_STATE.LEVELPASSED;
				
				UI_Handler.Instance.ShowLevelComplete.SetActive (false);
				
				Invoke ("LoadShopPage", 0.3f);
				
			}
			
			else if (ButtonName == "watch") {
				WatchVideoFunction ();
			}

			break;
		}
	}
	#endregion

	#region ShowAdsFunction
	void LoadShopPage()
	{
		ShowShopPage ();
	}
	#endregion

	#region LevelFailedPage
	public void ShowLevelFailed()
	{
		goLevelFailedPage.SetActive(true);
	}

	public void CloseLevelFailed()
	{
		goLevelFailedPage.SetActive(false);
	}

	#endregion

	/// <summary>
	/// Always loads the loading scene; the destination chosen by the caller travels only in
	/// StaticVaraiables._SceneToLoad. It then calls a static method on an Android Java class, which
	/// needs an Android runtime.
	/// </summary>
	public void LoadGame()
	{
		Application.LoadLevel("LoadingScene");
		AndroidJavaClass jcActivity = new AndroidJavaClass("com.mma.selvitec.Boxing33d");
        jcActivity.CallStatic("onGameMenuHome");
	}




	#region ShopPage
	/// <summary>
	/// Switching the state to SHOPSELECTION is what lets OnButtonClick handle the shop's back
	/// button.
	/// </summary>
	void ShowShopPage()
	{
		StaticVaraiables.mGameState = eGAME_STATE.SHOPSELECTION;
		goShopPage.SetActive(true);
	}

	void CloseShopPage()
	{
		goShopPage.SetActive(false);
	}

	void BackButtonFRomShop()
	{
		CloseShopPage();
		if(StaticVaraiables.mPreviousGamestate == eGAME_STATE.LEVELFAILED)
		{
			UI_Handler.Instance.ShowLevelFail.SetActive (true);
		}
		
		if(StaticVaraiables.mPreviousGamestate == eGAME_STATE.LEVELPASSED)
		{
			UI_Handler.Instance.ShowLevelComplete.SetActive (true);
		}
	}
	#endregion

	#region LevelPassedPage
	/// <summary>
	/// Grants 500 coins and refreshes the coin display.
	/// </summary>
	public void WatchVideoFunction()
	{
		StoreManager.AddCoins (500, true);
		CoinsStatus.mee.updateCoins ();
	}





	/// <summary>
	/// Flashes the fade panel: alpha rises from 0 to 255 over 0.1 s, then falls back to 0 over 0.2
	/// s after a 0.5 s delay.
	/// </summary>
	public void Alphaval()
	{
		mycolor = goFadePanel.GetComponent<Image> ().color;
		iTween.ValueTo (goFadePanel,iTween.Hash("from", 0f, "to", 255f, "time", 0.1f,"onupdatetarget",this.gameObject, "onupdate", "OnPanelFade",
			"easetype", iTween.EaseType.linear));
		iTween.ValueTo (goFadePanel,iTween.Hash("from", 255f, "to", 0f, "time", 0.2f,"delay",0.5f,"onupdatetarget",this.gameObject, "onupdate", "OnPanelFade",
			"easetype", iTween.EaseType.linear));
	}

    /// <summary>
    /// Same flash on the HUD backdrop, but peaking at 150, so its alpha tops out near 0.59, and
    /// holding for 2 s before a 0.3 s fade-out.
    /// </summary>
    public void Alphaval_HUD()
    {
        mycolor = HUD_BG.GetComponent<Image>().color;
        iTween.ValueTo(HUD_BG, iTween.Hash("from", 0f, "to", 150, "time", 0.1f, "onupdatetarget", this.gameObject, "onupdate", "OnHUDFade",
            "easetype", iTween.EaseType.linear));
        iTween.ValueTo(HUD_BG, iTween.Hash("from", 150f, "to", 0f, "time", 0.3f, "delay", 2f, "onupdatetarget", this.gameObject, "onupdate", "OnHUDFade",
            "easetype", iTween.EaseType.linear));
    }

	/// <summary>
	/// iTween passes values on a 0 to 255 scale; dividing by 255 gives Unity's 0 to 1 alpha, so
	/// 127.5 becomes 0.5.
	/// </summary>
	void OnPanelFade(float val)
	{
		mycolor.a = val / 255;
		goFadePanel.GetComponent<Image>().color = mycolor; 
	}

    void OnHUDFade(float val)
    {
        mycolor.a = val / 255;
        HUD_BG.GetComponent<Image>().color = mycolor;
    }


	/// <summary>
	/// Toggles the stored value between 1 and 0 and sets the global listener volume to match; any
	/// other stored value leaves the sound untouched and only refreshes the button.
	/// </summary>
	public void SoundButtonFunctionality()
	{

		if(PlayerPrefs.GetInt(StaticVaraiables.SoundStatus) == 1)
		{
			PlayerPrefs.SetInt(StaticVaraiables.SoundStatus,0);
			AudioListener.volume = 0;
			print("Sound off");
		}
		else if(PlayerPrefs.GetInt(StaticVaraiables.SoundStatus) == 0)
		{
			PlayerPrefs.SetInt(StaticVaraiables.SoundStatus,1);
			AudioListener.volume = 1;
			print("Sound on");

		}
		SetImages();
	}

	void SetImages()

	{
		if(PlayerPrefs.GetInt(StaticVaraiables.SoundStatus) == 0)
		{
			_goSoundButton.GetComponent<Image>().sprite = ImSoundOff;
			mtSoundTxt.text = "SOUND OFF";
		}
		else
		{
			_goSoundButton.GetComponent<Image>().sprite = imSoundOn;
			mtSoundTxt.text = "SOUND ON";
		}
		

	
	}
	#endregion
}
