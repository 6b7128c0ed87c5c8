/*
 * Match controller singleton. Awake fixes the frame rate and publishes Instance. Start shows the
 * HUD, uses the saved game mode and selections to activate the chosen boxers and set their HUD
 * portraits, then caches the attack position. Update swaps between the main camera and the KO
 * camera by state. Delayed win and fail flows show the result panel, report to RewardManager,
 * stage GameEnd_Handler and advance the career opponent. JudgesCard settles a match that runs out
 * of rounds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public GameObject MainCam;
	Camera maincam;

	public Camera KOCam;

	public GameObject Blood_Splash;

	public GameObject Player;

	public GameObject AI_Boxer;

	public GameObject Attackpos;

	public List<GameObject> Player_List = new List<GameObject>();
	public List<GameObject> AI_Player_List = new List<GameObject>();

	public List<Sprite> Player_Img = new List<Sprite>();
	public List<Sprite> AI_Player_Img = new List<Sprite>();

	/// <summary>
	/// Of these states, this file sets Paused, AI_KO and Player_KO; the timer sets RoundFinished,
	/// JudgeCard and Is_Playing.
	/// </summary>
	public enum GameStates
	{
		Is_Playing,
		Paused,

		AI_KO,
		Player_KO,
		RoundFinished,
		RoundStart,
		JudgeCard,
	}

	public GameStates Game_State;

	/// <summary>
	/// On_Resume restores this unconditionally. Before any pause it holds the enum default,
	/// Is_Playing, which is what the Z key resumes into.
	/// </summary>
	GameStates Game_State_BeforePause;

	private void Awake()
	{
		// vSync is switched off so that targetFrameRate takes effect. Update reasserts 60 if
		// anything changes it.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		Instance = this;

		// MainCam must carry a Camera component, or Update fails when it toggles the camera.
		maincam = MainCam.GetComponent<Camera>();
	}

	private void OnEnable()
	{
        StaticVaraiables.mGameState = eGAME_STATE.GAME_IS_PLAYING;
   
    }

    // Use this for initialization

    void Start()
    {
	
		UI_Handler.Instance.HUD.SetActive(true);

		GetPrefsData();
		// Replaces any inspector value with the player's attack position, after GetPrefsData has
		// chosen the boxers.
		Attackpos = BoxerControls.Instance.Attack_Pos;

		if (AdsManager.myScript != null)
		{
			AdsManager.myScript.IngameAd(PlayerPrefs.GetInt("Carrer_AI"));
		}
		
    }

    void Update()
	{
		if (Application.targetFrameRate != 60)
		{
			Application.targetFrameRate = 60;
		}
		// Paused, RoundFinished, RoundStart and JudgeCard leave both cameras as they were.
		if (Game_State == GameStates.Is_Playing)
		{
			maincam.enabled = true;
			KOCam.enabled = false;
		}
		else if (Game_State == GameStates.AI_KO || Game_State == GameStates.Player_KO)
		{
			maincam.enabled = false;
			KOCam.enabled = true;
		}

		if(Input.GetKeyDown(KeyCode.Z)){
			On_Resume();
		}


	}

	void GetPrefsData()
	{
		// One saved index picks the model, the reward build type and the portrait, so each list
		// must keep the same order and length.
		if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.QUICK ) {
			Player = Player_List[PlayerPrefs.GetInt("Selected_Player")];
			AI_Boxer = AI_Player_List[PlayerPrefs.GetInt("Selected_AI")];

			RewardManager.staticScript.PlayerEnemyBuildType(PlayerPrefs.GetInt("Selected_Player"),PlayerPrefs.GetInt("Selected_AI"));

			UI_Handler.Instance.AI_Img.sprite = AI_Player_Img[PlayerPrefs.GetInt("Selected_AI")];
			UI_Handler.Instance.Player_Img.sprite = Player_Img[PlayerPrefs.GetInt("Selected_Player")];
			
		} else if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.CHAMPIONSHIP ) {
			Debug.Log("CAREER PLAYERR" + PlayerPrefs.GetInt("Carrer_Player"));
			Player = Player_List[PlayerPrefs.GetInt("Carrer_Player")];
			AI_Boxer = AI_Player_List[PlayerPrefs.GetInt("Carrer_AI")];
			RewardManager.staticScript.PlayerEnemyBuildType(PlayerPrefs.GetInt("Carrer_Player"),PlayerPrefs.GetInt("Carrer_AI"));

			// A career opponent index of 6 or more marks the bout as a semifinal or final.
			if(PlayerPrefs.GetInt("Carrer_AI") >= 6) {
				StaticVaraiables.sv_bSemiOrFinal = true;
			}
			
			UI_Handler.Instance.AI_Img.sprite = AI_Player_Img[PlayerPrefs.GetInt("Carrer_AI")];
			UI_Handler.Instance.Player_Img.sprite = Player_Img[PlayerPrefs.GetInt("Carrer_Player")];

		} else if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.TROPHY ) {
		
			Player = Player_List[PlayerPrefs.GetInt("Tournament_Player" + PlayerPrefs.GetInt("SelectedTrophy").ToString())];
	
			Debug.Log(PlayerPrefs.GetInt("Tournament_AI"));

			AI_Boxer = AI_Player_List[PlayerPrefs.GetInt("Tournament_AI")];
			RewardManager.staticScript.PlayerEnemyBuildType(PlayerPrefs.GetInt("Tournament_Player" + PlayerPrefs.GetInt("SelectedTrophy")),PlayerPrefs.GetInt("Tournament_AI"));

			UI_Handler.Instance.AI_Img.sprite = AI_Player_Img[PlayerPrefs.GetInt("Tournament_AI")];
			UI_Handler.Instance.Player_Img.sprite = Player_Img[PlayerPrefs.GetInt("Tournament_Player" + PlayerPrefs.GetInt("SelectedTrophy").ToString())];

		}

		// If no mode matched, the inspector-assigned Player and AI_Boxer are activated instead.
		Player.SetActive (true);
		AI_Boxer.SetActive (true);
	}

	/// <summary>
	/// The names describe the outcome: the player knocked out leads to the fail UI, and the AI
	/// knocked out leads to the win UI, each 3 seconds later.
	/// </summary>
	public void PlayerKOFail(){
		Invoke ("Player_FailUI", 3f);
	}

	public void AI_KOFail(){
		Invoke ("AI_FailUI", 3);
	}
		
	void AI_FailUI(){
		UI_Handler.Instance.HUD.SetActive (false);
		UI_Handler.Instance.ShowLevelComplete.SetActive (true);
		RewardManager.staticScript.MatchComplete(true);
		GameEnd_Handler.Instance.OnGameEnd();
		Audio_Manager.Instance.LevelWin_Sound();


		// Career progress advances one opponent unless the last one is already reached. With 8 AI
		// entries, index 6 becomes 7, but index 7 stays 7. The unlocked count is saved as the new
		// index.
		if (PlayerPrefs.GetInt (StaticVaraiables.Gamemodestring) == (int)eGameMode.CHAMPIONSHIP) {
			int value = PlayerPrefs.GetInt ("Carrer_AI");
			if (value < AI_Player_List.Count - 1) {
				value++;
				
				PlayerPrefs.SetInt ("Carrer_AI", value);
				PlayerPrefs.SetInt (StaticVaraiables.UnlockedLevelsNo, PlayerPrefs.GetInt ("Carrer_AI"));


			}
		}
		
		if (AdsManager.myScript != null)
		{
			AdsManager.myScript.LevelCompAd(PlayerPrefs.GetInt("Carrer_AI"));
			AdsManager.myScript.CheckRate(PlayerPrefs.GetInt("Carrer_AI"),1.5f);
			AdsManager.myScript.CheckShare(PlayerPrefs.GetInt("Carrer_AI"),1.5f);
			AdsManager.myScript.CheckAch();
		}

		
	}

	void Player_FailUI(){
		UI_Handler.Instance.HUD.SetActive (false);
		UI_Handler.Instance.ShowLevelFail.SetActive (true);
		RewardManager.staticScript.MatchComplete (false);
		GameEnd_Handler.Instance.OnGameEnd ();
		Audio_Manager.Instance.LevelFail_Sound ();


		if (AdsManager.myScript != null)
		{
			AdsManager.myScript.LevelFailAd(PlayerPrefs.GetInt("Carrer_AI"));
		}

	}

	public void NextLevel(){

		if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.TROPHY) {
			// The first missing Done key among the three rounds decides which round flag is set.
			// For trophy 1 with F1_Index1Done saved but S1_Index1Done missing, SecondRound is set.
			string firstround = "F1_Index" + PlayerPrefs.GetInt ("SelectedTrophy").ToString () + "Done";
			string secondround = "S1_Index" + PlayerPrefs.GetInt ("SelectedTrophy").ToString () + "Done";
			string finalround = "T1_Index" + PlayerPrefs.GetInt ("SelectedTrophy").ToString () + "Done";

			if (!PlayerPrefs.HasKey (firstround)) {
				PlayerPrefs.SetInt ("FirstRound", 1);
				Debug.Log(firstround);
			} else if (!PlayerPrefs.HasKey (secondround)) {
				PlayerPrefs.SetInt ("SecondRound", 1);
				Debug.Log(secondround);
			} else if (!PlayerPrefs.HasKey (finalround)) {
				PlayerPrefs.SetInt ("FinalRound", 1);
			}
		}

		StaticVaraiables._SceneToLoad="Menu_New";
		Application.LoadLevel("LoadingScene");
		
	}

	public void LevelFail(){
		StaticVaraiables._SceneToLoad="Menu_New";
		Application.LoadLevel("LoadingScene");
		

		
	}

	/// <summary>
	/// Each KO mash moves the slider by this amount. Player_Getup raises it, Player_lose lowers it,
	/// and each hides one of the KO_Getup images.
	/// </summary>
	public float Getup_Countval =0.5f;
	public void Player_Getup(){

		UI_Handler.Instance.KO_Slider.value += Getup_Countval;
		KO_Getup.Instance.Img[1].SetActive (false);
	}

	public void Player_lose(){
		UI_Handler.Instance.KO_Slider.value -= Getup_Countval;
		KO_Getup.Instance.Img[0].SetActive (false);
	}

	public void On_Pause(){
		Debug.Log("ON PAUSE");
		// Pausing is refused while already paused, after a KO or between rounds, so
		// Game_State_BeforePause never captures Paused or an end state.
		if (Game_State != GameStates.Paused && Game_State != GameStates.AI_KO && Game_State != GameStates.Player_KO && Game_State != GameStates.RoundFinished)
		{
            StaticVaraiables.mGameState = eGAME_STATE.GAME_IS_PAUSED;
			Game_State_BeforePause = Game_State;
			Game_State = GameStates.Paused;
			Debug.Log("ON PAUSE  " + Game_State_BeforePause);

			UI_Handler.Instance.Pause_Page.SetActive (true);
		}
	}


	public void On_Resume(){
		Game_State = Game_State_BeforePause;
        StaticVaraiables.mGameState = eGAME_STATE.GAME_IS_PLAYING;

        // If the clock ran out while paused, resuming ends the round at once.
        if (GameTimer.Instance.Round_Time <= 0)
        {
            GameTimer.Instance.Reset_Timer();
        }

        Debug.Log("ON RESUME  " + Game_State_BeforePause);
		UI_Handler.Instance.Pause_Page.SetActive (false);
	}


    public void JudgesCard()
    {

        // A tie goes to the AI, because the player needs strictly more punches given than taken.
        // Round_No is stepped back to offset the increment GameTimer.Update makes when a round's
        // time runs out.
        if (StaticVaraiables.sv_ipunchesGiven > StaticVaraiables.sv_ipunchesTaken)
        {
            GameManager.Instance.Game_State = GameStates.AI_KO;
            GameTimer.Instance.Round_No -= 1;
            AI_FailUI();
        }

        else
        {
            GameManager.Instance.Game_State = GameStates.Player_KO;
            GameTimer.Instance.Round_No -= 1;
            Player_FailUI();
        }


    }

}
