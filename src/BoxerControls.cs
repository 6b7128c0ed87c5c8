/*
 * Drives the player boxer. Touch pad taps and swipes (through Player_InputState) and keyboard
 * shortcuts become integer PlayerState values on the Animator, and every touch attack also calls
 * AIBoxer.AI_Block. It also handles knockdown, the count, getting up and walking to the ring end.
 * State is shared through the static Instance fields of GameManager, UI_Handler, AIBoxer,
 * Audio_Manager and CameraController. AfterAttack_Player or StaminaUseage sets PlayerState back to
 * 0, and that is what lets Player_InputState accept the next input.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxerControls : MonoBehaviour {

	public static BoxerControls Instance;
	public Animator BoxerAnimController;
	public GameObject Attack_Pos;
	public float Player_PunchPower;
	public float Player_Health;
	public float Player_Stamina;
	public float Stamina_Gaintime;
	public GameObject Player_Head , Player_RingEnd , Fight_Pos_Player;
	public bool Player_KO;
	public bool PlayerWalk;
	int KO_count = 0;
	public PlayerAction Player_State;
	void Awake(){
	}
	void OnEnable(){
		// Set on every enable, so other scripts reach the most recently enabled BoxerControls.
		Instance = this;
		BoxerAnimController = gameObject.GetComponent<Animator>();
		// The glove level is read from PlayerPrefs under the key PlayerGloveDetails + PlayerNo.
		// Levels 1, 2 and 3 add 3, 5 and 7 to the inspector value of Player_PunchPower, and 0 or
		// any other value adds nothing; for example, level 2 on a base of 10 gives 15.
		switch(PlayerPrefs.GetInt(StaticVaraiables.PlayerGloveDetails+StaticVaraiables.PlayerNo))
		{
		case 0:
			break;
		case 1:
			Player_PunchPower += 3;
			break;
		case 2:
			Player_PunchPower += 5;
			break;
		case 3:
			Player_PunchPower += 7;
			break;
		}
	}
	// Use this for initialization
	void Start () {
	}
	public void Player_InputState(){
		// Input only counts while the round is live and the animator is idle at state 0, so a
		// punch cannot cut into another action.
		if (GameManager.Instance.Game_State == GameManager.GameStates.Is_Playing && BoxerAnimController.GetInteger ("PlayerState") == 0) {
			// The left pad gives left-hand punches and needs stamina above 0.15. A tap gives Cross
			// (1), but the swipe switch runs after it, so a swipe reported in the same call
			// replaces the Cross. Left and Right swipes both give the left hook (33).
			if (SwipeController.Instance.Touch_Pad == Touchpad.Left && Player_Stamina > 0.15f) {
				if (SwipeController.Instance.Tap_Status == Tap.TapOn) {
						BoxerAnimController.SetInteger ("PlayerState", 1);
						// Play with normalized time 0 starts the clip from its beginning at once,
						// alongside the PlayerState integer.
						BoxerAnimController.Play ("Cross", -1, 0f);
					Player_State = PlayerAction.Cross;
						AIBoxer.Instance.AI_Block ();
				}
				switch (SwipeController.Instance.Swipe_Direction) {
				case Swipe.Up:
						BoxerAnimController.SetInteger ("PlayerState", 22);
						BoxerAnimController.Play ("Uppercut_Left", -1, 0f);
					Player_State = PlayerAction.Uppercut_Left;
						AIBoxer.Instance.AI_Block ();
					break;
				case Swipe.Down:
						BoxerAnimController.SetInteger ("PlayerState", 200);
						BoxerAnimController.Play ("Overhead_Left", -1, 0f);
					Player_State = PlayerAction.Overhead_Left;
						AIBoxer.Instance.AI_Block ();
						break;
				case Swipe.Right:
						BoxerAnimController.SetInteger ("PlayerState", 33);
					Player_State = PlayerAction.Left_Hook;
						BoxerAnimController.Play ("Hook_Left", -1, 0f);
						AIBoxer.Instance.AI_Block ();
					break;
				case Swipe.Left:
						BoxerAnimController.SetInteger ("PlayerState", 33);
					Player_State = PlayerAction.Left_Hook;
						BoxerAnimController.Play ("Hook_Left", -1, 0f);
						AIBoxer.Instance.AI_Block ();
						break;
					}
			} 
			// The right hand uses the same rules: tap 1, Up 2, Down 100, and Left or Right 3.
			if (SwipeController.Instance.Touch_Pad == Touchpad.Right && Player_Stamina > 0.15f) {
				if (SwipeController.Instance.Tap_Status == Tap.TapOn) {
						BoxerAnimController.SetInteger ("PlayerState", 1);
					Player_State = PlayerAction.Cross;
						BoxerAnimController.Play ("Cross", -1, 0f);
						AIBoxer.Instance.AI_Block ();
				}
				switch (SwipeController.Instance.Swipe_Direction) {
				case Swipe.Up:
						BoxerAnimController.SetInteger ("PlayerState", 2);
					Player_State = PlayerAction.Uppercut;
						BoxerAnimController.Play ("Uppercut_Right", -1, 0f);
						AIBoxer.Instance.AI_Block ();
					break;
				case Swipe.Down:
						BoxerAnimController.SetInteger ("PlayerState", 100);
					Player_State = PlayerAction.Overhead;
						BoxerAnimController.Play ("Overhand_Right", -1, 0f);
						AIBoxer.Instance.AI_Block ();
					break;
				case Swipe.Right:
						BoxerAnimController.SetInteger ("PlayerState", 3);
					Player_State = PlayerAction.Hook;
						BoxerAnimController.Play ("Hook_Right", -1, 0f);
						AIBoxer.Instance.AI_Block ();
					break;
				case Swipe.Left:
						BoxerAnimController.SetInteger ("PlayerState", 3);
					Player_State = PlayerAction.Hook;
						BoxerAnimController.Play ("Hook_Right", -1, 0f);
						AIBoxer.Instance.AI_Block ();
					break;
				}
			}
		}
	}
	public void PlayerRandomBlock(){
		// The int overload of Random.Range excludes its upper bound, so this picks 6, 7 or 8.
		int RandomPlayerBlock = Random.Range (6,9);
		BoxerAnimController.SetInteger ("PlayerState", RandomPlayerBlock);
		Debug.Log ("CLICKED" + RandomPlayerBlock);
	}
	void Update () {
		// While the game is paused or showing the judge card, nothing below runs, including
		// stamina regain and turning.
		if (GameManager.Instance.Game_State == GameManager.GameStates.Paused || GameManager.Instance.Game_State == GameManager.GameStates.JudgeCard)
			return;
		if(Player_Stamina < 0.15f){
			BleedBehavior.BloodAmount = 0.6f;
		}
		if (GameManager.Instance.Game_State != GameManager.GameStates.Player_KO) {
			// Eases the facing toward the AI boxer at a rate of 5 × deltaTime each frame. This is
			// skipped during a player knockdown.
			transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation (GameManager.Instance.AI_Boxer.transform.position - transform.position), Time.deltaTime * 5);
		}
		// Keyboard shortcuts set the same PlayerState values as the touch input, plus Jab (4) and
		// blocks 6 to 8. The keys g, h and l trigger get-up, player knockdown and AI knockdown.
		// Unlike Player_InputState, they skip the game-state, idle and stamina checks.
		switch (Input.inputString) {
		case "q":
			BoxerAnimController.SetInteger ("PlayerState", 1);
			Player_State = PlayerAction.Cross;
			break;
		case "w":
			BoxerAnimController.SetInteger ("PlayerState", 2);
			Player_State = PlayerAction.Uppercut;
			break;
		case "e":
			BoxerAnimController.SetInteger ("PlayerState", 3);
			Player_State = PlayerAction.Hook;
			break;
		case "r":
			BoxerAnimController.SetInteger ("PlayerState", 4);
			Player_State = PlayerAction.Jab;
			break;
		case "t":
			BoxerAnimController.SetInteger ("PlayerState", 33);
			Player_State = PlayerAction.Left_Hook;
			break;
		case "y":
			BoxerAnimController.SetInteger ("PlayerState", 22);
			Player_State = PlayerAction.Uppercut_Left;
			break;
		case "u":
			BoxerAnimController.SetInteger ("PlayerState", 100);
			Player_State = PlayerAction.Overhead;
			break;
		case "i":
			BoxerAnimController.SetInteger ("PlayerState", 200);
			Player_State = PlayerAction.Overhead_Left;
			break;
		case "a":
			BoxerAnimController.SetInteger ("PlayerState", 6);
			UI_Handler.Instance.DodgePressed = false;
			break;
		case "s":
			BoxerAnimController.SetInteger ("PlayerState", 6);
			break;
		case "d":
			BoxerAnimController.SetInteger ("PlayerState", 7);
			break;
		case "f":
			BoxerAnimController.SetInteger ("PlayerState", 8);
			break;
		case "g":
			Player_Getup ();
			break;
		case "h":
			CallKO ();
			break;
		case "l":
			AIBoxer.Instance.CallKO ();
			break;
		}
		// The dodge flag is cleared after one use. BlockPressed is left set, so block state 9 and
		// the 400 stamina call repeat every frame while it stays true.
		if (UI_Handler.Instance.DodgePressed) {
			BoxerAnimController.SetInteger ("PlayerState", 6);
			UI_Handler.Instance.DodgePressed = false;
		}
		if (UI_Handler.Instance.BlockPressed) {
			BoxerAnimController.SetInteger ("PlayerState", 9);
			UI_Handler.Instance.Player_Gain_Stamina(400);
			}
		// Called on every frame that is not paused or on the judge card, in addition to the block
		// call above.
		UI_Handler.Instance.Player_Gain_Stamina (1800);
		if (PlayerWalk && !Player_KO) {
			PlayerWalk_RingEnd ();
		}
	}
	public void AttackStarted(){
		Audio_Manager.Instance.Punch_Start ();
	}
	/// <summary>
	/// Setting PlayerState back to 0 reopens input in Player_InputState. This method also restores
	/// timeScale to 1.
	/// </summary>
	public void AfterAttack_Player(){
		Player_State = PlayerAction.None;
		BoxerAnimController.SetInteger("PlayerState" , 0);
		Time.timeScale = 1.0f;
	}
	public void StaminaUseage(){
		// Drains Stamina_Gaintime through UI_Handler, then resets to idle like AfterAttack_Player
		// but leaves timeScale alone.
		UI_Handler.Instance.Player_Drain_Stamina (Stamina_Gaintime);
		Player_State = PlayerAction.None;
		BoxerAnimController.SetInteger("PlayerState" , 0);
	}
	/// <summary>
	/// Sets the game state to Player_KO, which stops Update from turning the boxer. It starts the
	/// AI walk after 2 s and the count display after 3 s.
	/// </summary>
	public void CallKO(){
		Audio_Manager.Instance.KO_Sound ();
		BoxerAnimController.SetTrigger("KO");
		GameManager.Instance.Game_State = GameManager.GameStates.Player_KO;
		Player_KO = true;
		Invoke ("CallAIWalk", 2.0f);
		// Clearing KOcam makes CameraController aim at Player_Head, because Player_KO was set just
		// above.
		CameraController.Instance.KOcam = false;
		BoxerAnimController.SetInteger ("PlayerState", 1111);
		Invoke ("Start_Count", 3.0f);
		// CancelInvoke with no arguments drops every pending Invoke on that AIBoxer component.
		AIBoxer.Instance.CancelInvoke ();
	}
	public void Start_Count(){
		UI_Handler.Instance.KO_UI.SetActive(true);
		HUDRoundAnimation.Instance.ShowCount ();
	}
	public void PlayerWalk_RingEnd(){
		float DistanceFromTarget = Vector3.Distance(gameObject.transform.position , Player_RingEnd.transform.position);
		// MoveTowards never overshoots, so the distance reaches exactly 0 and the else branch
		// runs. At 1 unit per second, a start 2.5 units away takes about 2.5 s. PlayerState is 500
		// while moving and 501 on arrival.
		if(DistanceFromTarget != 0){
			transform.LookAt (Player_RingEnd.transform);
			BoxerAnimController.SetInteger ("PlayerState" , 500);
			transform.position = Vector3.MoveTowards (transform.position, Player_RingEnd.transform.position , 1* Time.deltaTime); 
		}else{
			 BoxerAnimController.SetInteger ("PlayerState" , 501);
			PlayerWalk = false;
		}
	}
	/// <summary>
	/// Clears the AI knockdown flag, teleports the player to the fight position and puts both
	/// animators back to state 0.
	/// </summary>
	public void PlayerMove_FightPos(){
		AIBoxer.Instance.AI_KO = false;
		transform.position = Fight_Pos_Player.transform.position;
		AIBoxer.Instance.AI_AnimController.SetInteger ("AI_State", 0);
		BoxerAnimController.SetInteger ("PlayerState" , 0);
	}
	public void Player_Getup(){
		BoxerAnimController.SetTrigger ("Getup");
	}
	public void AfterGetUP(){
		GameManager.Instance.Game_State = GameManager.GameStates.Is_Playing;
		HUDRoundAnimation.Instance.HideCount ();
		CameraController.Instance.KOcam = true;
		BoxerAnimController.SetInteger ("PlayerState", 0);
		Player_State = PlayerAction.None;
		AIBoxer.Instance.AI_AnimController.SetInteger ("AI_State", 0);
		Debug.Log ("Calledddd AIIIIII");
		AIBoxer.Instance.AI_Move_FightPos ();
		AIBoxer.Instance.AfterGetUP ();
		// The player gets up with health 25, shown as a bar fill of 25/100 = 0.25.
		Player_Health = 25;
		UI_Handler.Instance.Player_HealthBar.fillAmount = Player_Health/100;
		UI_Handler.Instance.KO_Slider.value = 0;
	}
	/// <summary>
	/// Reports a player loss through GameManager.PlayerKOFail, plays the ten-count sound, starts
	/// the AI walk at once and cancels any pending Invoke of this method.
	/// </summary>
	public void Check_Player_KO(){
		Debug.Log ("KO COUNT = " + KO_count);
		Debug.Log ("KOCOUNT Done" + BoxerAnimController.GetInteger ("PlayerState"));
		Debug.Log ("PLAYERRRR LOSTTTTTTTTTT");
		GameManager.Instance.PlayerKOFail ();
		Audio_Manager.Instance.KO10_Sound ();
		CallAIWalk ();
		KO_count = 0;
		CancelInvoke ("Check_Player_KO");
	}
	void CallAIWalk(){
		AIBoxer.Instance.AI_Walk = true;
	}
	public void Call_Camshake(){
		// CameraShake runs its shake in OnEnable and disables itself afterward, so each call gives
		// one shake.
		GameManager.Instance.MainCam.GetComponent<CameraShake> ().enabled = true;
	}
	public enum PlayerAction {
		None,
		Cross,
		Uppercut,
		Uppercut_Left,
		Hook,
		Left_Hook,
		Jab,
		Overhead,
		Overhead_Left,
		Block
	}
}
