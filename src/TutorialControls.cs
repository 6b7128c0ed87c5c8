/*
 * Controls the player's boxer during the tutorial. Player_InputState reads the current pad and
 * gesture from SwipeController and acts only when they match TutorialHandler's current Step; it
 * then sets the Animator's PlayerState, drains stamina through UI_Handler, advances Step and calls
 * TutorialSteps to show the next prompt. Update handles dodge and block from keys or UI flags,
 * regains stamina every frame, and walks the boxer to the ring end while PlayerWalk is set. CallKO
 * starts a knockdown whose timers either let the player get up or report a loss through
 * GameManager. Instance is assigned in OnEnable, so other scripts reach the most recently enabled
 * copy.
 */
using UnityEngine;

public class TutorialControls : MonoBehaviour {

	
	/// <summary>
	/// Which attack the player last started; Player_InputState sets it, and AfterAttack_Player and
	/// AfterGetUP reset it to None.
	/// </summary>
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
		Block,
	}

    public static TutorialControls Instance;
	public PlayerAction Player_State;	
    public Animator BoxerAnimController;
    public GameObject Attack_Pos;
    public float Player_PunchPower;
    public float Player_Health;
    public float Player_Stamina;
    public float Stamina_Gaintime;
    public GameObject Player_Head;
    public GameObject Player_RingEnd;
    public GameObject Fight_Pos_Player;
    public bool Player_KO;
	/// <summary>
	/// Number of Check_Player_KO calls in the current knockdown; it returns to 0 once it reaches
	/// 10.
	/// </summary>
	private int KO_count;
    public bool PlayerWalk;

		
		


	void Awake () {
    }

    void OnEnable()
    {
        Instance = this;
        BoxerAnimController = gameObject.GetComponent<Animator>();
    }
	
	// Use this for initialization
	void Start ()
    {
	
	}
	
    /// <summary>
    /// Steps 1 to 7 form a chain: a branch fires only when the pad, the gesture and Step all match,
    /// and it then raises Step by one, so gestures made out of order are ignored. Example: at Step
    /// 2, a swipe up on the right pad sets PlayerState 2 and Step 3, and TutorialSteps shows the
    /// left-uppercut prompt.
    /// </summary>
    public void Player_InputState()
    {
        if (SwipeController.Instance.Touch_Pad == Touchpad.Left)
        {
            if (SwipeController.Instance.Swipe_Direction == Swipe.Up && TutorialHandler.Instance.Step == 3)
            {

                BoxerAnimController.SetInteger("PlayerState", 22);
                Player_State = PlayerAction.Uppercut_Left;
				UI_Handler.Instance.Player_Drain_Stamina(Stamina_Gaintime);
                TutorialHandler.Instance.Step = 4;
                TutorialHandler.Instance.TutorialSteps();
            }
            else if (SwipeController.Instance.Swipe_Direction == Swipe.Down && TutorialHandler.Instance.Step == 7)
            {
                BoxerAnimController.SetInteger("PlayerState", 200);
                Player_State = PlayerAction.Overhead_Left;
				UI_Handler.Instance.Player_Drain_Stamina(Stamina_Gaintime);
                TutorialHandler.Instance.Step = 8;
                TutorialHandler.Instance.TutorialSteps();
            }
            else if ((SwipeController.Instance.Swipe_Direction == Swipe.Right || SwipeController.Instance.Swipe_Direction == Swipe.Left) && TutorialHandler.Instance.Step == 5)
            {
                BoxerAnimController.SetInteger("PlayerState", 33);
                Player_State = PlayerAction.Left_Hook;
				UI_Handler.Instance.Player_Drain_Stamina(Stamina_Gaintime);
				TutorialHandler.Instance.Step = 6;
                TutorialHandler.Instance.TutorialSteps();
            }
            else if (SwipeController.Instance.Tap_Status == Tap.TapOn && TutorialHandler.Instance.Step == 1)
            {
                BoxerAnimController.SetInteger("PlayerState", 1);
                Player_State = PlayerAction.Cross;
                UI_Handler.Instance.Player_Drain_Stamina(Stamina_Gaintime);
                TutorialHandler.Instance.Step = 2;
                TutorialHandler.Instance.TutorialSteps();
				Debug.Log ("STEP1");
            }

        }

        if (SwipeController.Instance.Touch_Pad == Touchpad.Right)
        {
            if (SwipeController.Instance.Swipe_Direction == Swipe.Up && TutorialHandler.Instance.Step==2)
            {

                BoxerAnimController.SetInteger("PlayerState", 2);
                Player_State = PlayerAction.Uppercut;
				UI_Handler.Instance.Player_Drain_Stamina(Stamina_Gaintime);
                TutorialHandler.Instance.Step = 3;
                TutorialHandler.Instance.TutorialSteps();
            }
            else if (SwipeController.Instance.Swipe_Direction == Swipe.Down && TutorialHandler.Instance.Step == 6)
            {
                BoxerAnimController.SetInteger("PlayerState", 100);
                Player_State = PlayerAction.Overhead;
				UI_Handler.Instance.Player_Drain_Stamina(Stamina_Gaintime);
                TutorialHandler.Instance.Step = 7;
                TutorialHandler.Instance.TutorialSteps();
            }
            else if ((SwipeController.Instance.Swipe_Direction == Swipe.Right || SwipeController.Instance.Swipe_Direction == Swipe.Left) && TutorialHandler.Instance.Step == 4)
            {
                BoxerAnimController.SetInteger("PlayerState", 3);
                Player_State = PlayerAction.Hook;
				UI_Handler.Instance.Player_Drain_Stamina(Stamina_Gaintime);
                TutorialHandler.Instance.Step = 5;
                TutorialHandler.Instance.TutorialSteps();
            }
            else if (SwipeController.Instance.Tap_Status == Tap.TapOn && TutorialHandler.Instance.Step == 1)
            {
                BoxerAnimController.SetInteger("PlayerState", 1);
                Player_State = PlayerAction.Cross;
				// Drains 0.4 less than the left-pad tap does for the same cross.
				UI_Handler.Instance.Player_Drain_Stamina(Stamina_Gaintime-0.4f);
                TutorialHandler.Instance.Step = 2;
                TutorialHandler.Instance.TutorialSteps();
            }

        }
    }
	public void PlayerRandomBlock()
	{
		// The integer overload of Random.Range excludes its upper bound, so val is 6, 7 or 8.
		int val = UnityEngine.Random.Range (6,9);
		BoxerAnimController.SetInteger("PlayerState", val);
		Debug.Log ("CLICKED" + val);
	}
  

	// Update is called once per frame
	void Update () {

        #region KEYBOARD
        // GetKeyDown fires once per press, and the UI flag is cleared here, so one button press
        // gives one dodge.
        if (Input.GetKeyDown(KeyCode.A) || UI_Handler.Instance.DodgePressed)
        {
            BoxerAnimController.SetInteger("PlayerState", 6);
            UI_Handler.Instance.DodgePressed = false;
        }

        // GetKey is true on every frame the key is held, and BlockPressed is not cleared here, so
        // the block pose and the 400 stamina gain repeat each frame while either holds; H is
        // checked only when not blocking.
        if (Input.GetKey(KeyCode.G) || UI_Handler.Instance.BlockPressed)
        {
			BoxerAnimController.SetInteger ("PlayerState", 9);
			UI_Handler.Instance.Player_Gain_Stamina(400);
        }
		else if (Input.GetKeyDown(KeyCode.H))
		{
			CallKO();
		}
        #endregion
		// Runs every frame whether or not the player is blocking, so a blocking frame gains 400 on
		// top of this 1800.
		UI_Handler.Instance.Player_Gain_Stamina (1800);

        if (PlayerWalk && !Player_KO)
        {
            PlayerWalk_RingEnd();
        }
	}

    public void AfterAttack_Player()
    {
        Player_State = PlayerAction.None;
        BoxerAnimController.SetInteger("PlayerState",0);
    }

    /// <summary>
    /// Timers: CallAIWalk fires after 2 s, Check_Player_KO runs every 1.2 s starting at 3 s, and
    /// Player_Getup fires after 5 to 9 s, because the integer Range excludes 10. PlayerState 1111
    /// marks the player as down. AIBoxer.CancelInvoke stops every Invoke pending on the AI.
    /// </summary>
    public void CallKO()
    {
        BoxerAnimController.SetTrigger("KO");
        GameManager.Instance.Game_State = GameManager.GameStates.Player_KO;
		Player_KO = true;
        Invoke("CallAIWalk", 2);
        CameraController.Instance.KOcam = false;
        BoxerAnimController.SetInteger("PlayerState", 1111);
        InvokeRepeating("Check_Player_KO", 3f, 1.2f);
        int waitTime = UnityEngine.Random.Range(5, 10);
        Invoke("Player_Getup", waitTime);
        Debug.Log(waitTime);
        AIBoxer.Instance.CancelInvoke();
    }

    public void PlayerWalk_RingEnd()
    {
        // Sets PlayerState 500 while moving and 501 on arrival. MoveTowards returns the target
        // exactly once it is within one step, so the distance does reach 0. At 0.75 units per
        // second, a 3-unit gap takes 4 s.
        float distance = Vector3.Distance(this.gameObject.transform.position, Player_RingEnd.transform.position);
        if (distance != 0)
        {
            transform.LookAt(Player_RingEnd.transform);

            BoxerAnimController.SetInteger("PlayerState", 500);
            transform.position = Vector3.MoveTowards(transform.position, Player_RingEnd.transform.position, 0.75f * Time.deltaTime);
        }
        else
        {
            BoxerAnimController.SetInteger("PlayerState", 501);
            PlayerWalk = false;
        }
    }

    /// <summary>
    /// Places the player at Fight_Pos_Player, clears the AI's KO flag and sets both animators back
    /// to state 0.
    /// </summary>
    public void PlayerMove_FightPos()
    {        
		AIBoxer.Instance.AI_KO = false;
        this.transform.position = Fight_Pos_Player.transform.position;
        AIBoxer.Instance.AI_AnimController.SetInteger("AI_State", 0);
        BoxerAnimController.SetInteger("PlayerState", 0);
    }

    void Player_Getup()
    {
        BoxerAnimController.SetTrigger("Getup");
    }

    /// <summary>
    /// Reverses CallKO: re-enables KOcam, puts both boxers in idle, sends the AI back to its fight
    /// position, sets Player_Health to 25 and returns the game to Is_Playing.
    /// </summary>
    public void AfterGetUP()
    {
        CameraController.Instance.KOcam = true;
        BoxerAnimController.SetInteger("PlayerState", 0);
        Player_State = PlayerAction.None;
        AIBoxer.Instance.AI_AnimController.SetInteger("AI_State", 0);
        Debug.Log("Calledddd AIIIIII");
        AIBoxer.Instance.AI_Move_FightPos();
        AIBoxer.Instance.AfterGetUP();
        Player_Health = 25;
        GameManager.Instance.Game_State = GameManager.GameStates.Is_Playing;
    }

    /// <summary>
    /// The eleventh call sees KO_count == 10, which is 3 + 10 × 1.2 = 15 s after the KO and so
    /// after Player_Getup has fired. The loss branch runs only if PlayerState is still 1111 by
    /// then. Both paths reset the count before cancelling, so the next knockdown counts again from
    /// 0.
    /// </summary>
    void Check_Player_KO()
    {
        Debug.Log("KO COUNT = " + KO_count);
        if (KO_count == 10)
        {
            Debug.Log("KOCOUNT Done" + BoxerAnimController.GetInteger("PlayerState"));

            if (BoxerAnimController.GetInteger("PlayerState") == 1111)
            {

                Debug.Log("PLAYERRRR LOSTTTTTTTTTT");
                BoxerAnimController.SetTrigger("KO");
                GameManager.Instance.PlayerKOFail();
                KO_count = 0;
                CallAIWalk();                
            }
            KO_count = 0;
            CancelInvoke("Check_Player_KO");
            return;
        }
		KO_count ++;
    }
    
    /// <summary>
    /// Called by name through Invoke in CallKO, so renaming it breaks that string call.
    /// </summary>
    void CallAIWalk()
    {
        AIBoxer.Instance.AI_Walk = true;
    }

    public void Call_Camshake()
    {
        // Turns on the CameraShake component of GameManager's main camera.
        GameManager.Instance.MainCam.GetComponent<CameraShake>().enabled = true;
    }

    public void AttackStarted()
    {
        Audio_Manager.Instance.Punch_Start();
    }

    public void StaminaUseage()
    {
        
    }

}
