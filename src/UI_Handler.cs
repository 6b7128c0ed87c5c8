/*
 * Connects the fight HUD's on-screen controls and stamina bars to the boxers. Block and dodge
 * buttons set flags for fight or tutorial code to read, and during tutorial steps 8 and 9 they
 * also advance the tutorial. The stamina methods take effect when called every frame while a boxer
 * drains or regains stamina: each eases its bar and copies the fill back into that boxer's stamina
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Handler : MonoBehaviour {

	public static UI_Handler Instance;

	public  Image Player_HealthBar;
	public Image Player_StaminaBar;

	public Image AI_HealthBar;
	public Image AI_StaminaBar;

	public Image AI_Img;
	public Image Player_Img;

	public Text AI_Name;
	public Text Player_Name;

	public Text Timer_Txt;
	public Text Round_Txt;

	public GameObject HUD;
	public GameObject ShowLevelComplete;
	public GameObject ShowLevelFail;
	public GameObject KO_UI;

	public Slider KO_Slider;

	public GameObject Pause_Page;

	public GameObject ReviveAdd;
	public GameObject RoundFinishedPage;
	public Text RoundFinishedTxt;
	public bool BlockPressed;
	public bool DodgePressed;

	/// <summary>
	/// Seconds spent in the current gain or drain run; each is zeroed when the opposite direction
	/// runs, so a switch restarts the easing from slow.
	/// </summary>
	private float GainTime;
	private float AIGainTime ;

	private float DrainTime;
	private float AIDrainTime;

	// Use this for initialization
	void Awake () 
	{
		Instance = this;
	}


	public void Block_Button_Pressed (){

		if (BoxerControls.Instance != null) 
		{
			BlockPressed = true;
		} 
		else if (TutorialControls.Instance != null && TutorialHandler.Instance.Step == 9) 
		{
			BlockPressed = true;
		}

		if (TutorialControls.Instance != null) 
		{
			// The block sound plays on every press in the tutorial, but in a fight only while the
			// game is in the Is_Playing state.
			Audio_Manager.Instance.BlockSound ();
		} 
		else if (GameManager.Instance.Game_State == GameManager.GameStates.Is_Playing) 
		{
			Audio_Manager.Instance.BlockSound ();
		}

	}

	public void Block_Button_Released (){

		BlockPressed = false;

		if (TutorialControls.Instance != null && TutorialHandler.Instance.Step == 9) 
		{
			TutorialControls.Instance.BoxerAnimController.SetInteger ("PlayerState", 0);
			TutorialHandler.Instance.ContinueBtn.SetActive (true);
			// Releasing the block ends step 9: the pose returns to state 0, the continue button
			// shows, and the tutorial moves to step 10.
			TutorialHandler.Instance.Step += 1;
			TutorialHandler.Instance.TutorialSteps ();
		} 
		else if (BoxerControls.Instance != null && GameManager.Instance.Game_State == GameManager.GameStates.Is_Playing) 
		{
			BoxerControls.Instance.BoxerAnimController.SetInteger ("PlayerState", 0);
		}
	}

	public void Dodge_Button_pressed (){

		if (TutorialControls.Instance != null && TutorialHandler.Instance.Step == 8) 
		{
			DodgePressed = true;
			// Dodging at step 8 moves the tutorial on to step 9, where blocking is taught.
			TutorialHandler.Instance.Step += 1;
			TutorialHandler.Instance.TutorialSteps ();
		} 
		else if (BoxerControls.Instance != null) 
		{
			DodgePressed = true;
		}
	}

	public void Player_Drain_Stamina(float _drainval){

		DrainTime += Time.deltaTime;
		// The fraction grows as the run goes on, and Mathf.Lerp caps it at 1; with fill 0.8,
		// _drainval 2 and a 0.02 second frame, DrainTime 0.02 gives 0.01 and the fill falls to 0.8
		// - 1.8 × 0.01 = 0.782.
		float percentage = DrainTime / _drainval; //this just gets a value between 0 and 1

		// Aiming at -1 rather than 0 keeps the bar moving down near empty; Image clamps fillAmount
		// to 0..1.
		Player_StaminaBar.fillAmount = Mathf.Lerp (Player_StaminaBar.fillAmount, -1f, percentage);


		if (BoxerControls.Instance != null) {
			BoxerControls.Instance.Player_Stamina = Player_StaminaBar.fillAmount;
		} else 
		{
			// When no BoxerControls exists the value goes to TutorialControls, which must then
			// exist.
			TutorialControls.Instance.Player_Stamina = Player_StaminaBar.fillAmount;
		}

		GainTime = 0;
	}

	public void Player_Gain_Stamina(float _gainval){

		GainTime += Time.deltaTime;
		float percentage = GainTime / _gainval; //this just gets a value between 0 and 1

		Player_StaminaBar.fillAmount = Mathf.Lerp (Player_StaminaBar.fillAmount, 1f, percentage);

		if (BoxerControls.Instance != null) {
			BoxerControls.Instance.Player_Stamina = Player_StaminaBar.fillAmount;
		} else 
		{
			TutorialControls.Instance.Player_Stamina = Player_StaminaBar.fillAmount;
		}

		DrainTime = 0;
	}


	public void AI_Drain_Stamina(float _drainval){

		AIDrainTime += Time.deltaTime;
		float percentage = AIDrainTime / _drainval; //this just gets a value between 0 and 1

		// Same easing as the player drain, on separate AI timers so both boxers can change in one
		// frame.
		AI_StaminaBar.fillAmount = Mathf.Lerp (AI_StaminaBar.fillAmount, -1f, percentage);
		AIBoxer.Instance.AI_Stamina = AI_StaminaBar.fillAmount;
		AIGainTime = 0;
	}

	public void AI_Gain_Stamina(float _gainval){

		AIGainTime += Time.deltaTime;
		float percentage = AIGainTime / _gainval; //this just gets a value between 0 and 1

		AI_StaminaBar.fillAmount = Mathf.Lerp (AI_StaminaBar.fillAmount, 1f, percentage);

		AIBoxer.Instance.AI_Stamina = AI_StaminaBar.fillAmount;

		AIDrainTime = 0;
	}

	public void Restart_Btn_Pressed(){
		
		UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
	}

	void Start () {
	
	}
}
