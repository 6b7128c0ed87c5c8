/*
 * Drives the computer boxer. Each frame it walks toward GameManager's attack position. Once it is
 * exactly there, it plays a random attack and waits a random reaction time before it can attack
 * again. Every behaviour is an integer written to the Animator parameter "AI_State", so the
 * animator controller decides what each number looks like. Other scripts reach it through the
 * static Instance to make it react to player punches and blocks, and to run the knockdown sequence
 * that CallKO starts with timed Invokes.
 */
using UnityEngine;

public class AIBoxer : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake so other components can use it from their Start methods; if several
	/// AIBoxers exist, the last one to wake is kept.
	/// </summary>
	public static AIBoxer Instance;

	public Animator AI_AnimController;
	public GameObject AI_Head;
	public GameObject AI_RingEnd;
	public GameObject AI_Fightpos;
	public float AI_PunchPower;
	public float AI_Health;
	public float AI_Stamina;
	public float AI_StaminaGain_Time;
	public bool AI_KO;
	public Vector3 Offset;
	public bool AI_Lose;
	/// <summary>
	/// Refreshed at the start of each active Update; MoveTowards lands exactly on its target, so
	/// this reaches exactly zero when the boxer arrives.
	/// </summary>
	float Dist;
	public float AI_ReactionMin;
	public float AI_ReactionMax;

	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		AI_AnimController = this.gameObject.GetComponent<Animator>();
	}

	private float Move_Speed = 3f;
	/// <summary>
	/// True while no attack cycle is pending; Attack clears it and ReadytoAttack sets it again, so
	/// only one cycle runs at a time.
	/// </summary>
	private bool once = true;
	private float Move_Direction;
	private Vector2 Move_Pos;
	public int BlockFrequency;
	private int Block_count;
	private int KO_count;

	// Update is called once per frame
	void Update () {
		// While paused or showing the judge card, nothing here runs: no movement, no stamina gain
		// and no walk to the ring end.
		if (GameManager.Instance.Game_State == GameManager.GameStates.Paused||GameManager.Instance.Game_State == GameManager.GameStates.JudgeCard)
						return;
		 	Dist = Vector3.Distance (this.gameObject.transform.position, GameManager.Instance.Attackpos.transform.position);
		if(GameManager.Instance.Game_State != GameManager.GameStates.AI_KO)
			transform.LookAt (GameManager.Instance.Player.transform);

		// The else branch also runs when the player is knocked out or the round is finished,
		// whatever the distance, as long as this boxer is not KO.
		if(Dist != 0 && !AI_KO && !BoxerControls.Instance.Player_KO && GameManager.Instance.Game_State!=GameManager.GameStates.RoundFinished)
		{
			WalkForward ();
		}
		else if (once && !AI_KO) {
			Attack();
		}

		if(Input.GetKeyDown(KeyCode.Z))
			AI_AfterAttack ();
		UI_Handler.Instance.AI_Gain_Stamina (300);
		if (AI_Walk && !AI_KO) {
			AIWalk_RingEnd();
				}
	}

	public void Attack()
	{
		// The integer Random.Range excludes its upper bound, so attackState is 0 to 4, and 0 is
		// the same idle value ReadytoAttack restores.
		int attackState = Random.Range (0, 5);
		float reactionTime = Random.Range (AI_ReactionMin, AI_ReactionMax);
		AI_AnimController.SetInteger ("AI_State", attackState);
		once = false;
		Invoke ("ReadytoAttack", reactionTime);
	}

	void ReadytoAttack()
	{
		AI_AnimController.SetInteger ("AI_State", 0);
		once = true;
		// Drops any other queued ReadytoAttack, so a second Attack call cannot reset the state
		// twice.
		CancelInvoke ("ReadytoAttack");
	}

	void WalkForward()
	{
		transform.position = Vector3.MoveTowards(transform.position,GameManager.Instance.Attackpos.transform.position,Time.deltaTime*0.5f);
		AI_AnimController.SetInteger ("AI_State", -1);
	}

	void WalkBackward()
	{
		transform.position = Vector3.MoveTowards(transform.position,GameManager.Instance.Attackpos.transform.position,Time.deltaTime*0.5f);
		AI_AnimController.SetInteger ("AI_State", -1);
	}

	/// <summary>
	/// Drains stamina first, then maps the player's current action to a reaction state: Cross 5,
	/// Uppercut and Overhead 6, both hooks 7, Jab 8, None 0; any other action leaves the state
	/// unchanged.
	/// </summary>
	public void AI_AfterAttack()
	{
		UI_Handler.Instance.AI_Drain_Stamina (AI_StaminaGain_Time);
		switch (BoxerControls.Instance.Player_State) 
		{
		case BoxerControls.PlayerAction.None:
			AI_AnimController.SetInteger ("AI_State", 0);
			break;
		case BoxerControls.PlayerAction.Cross:
			AI_AnimController.SetInteger ("AI_State", 5);
			break;
		case BoxerControls.PlayerAction.Uppercut:
			AI_AnimController.SetInteger ("AI_State", 6);
			break;
		case BoxerControls.PlayerAction.Overhead:
			AI_AnimController.SetInteger ("AI_State", 6);
			break;
		case BoxerControls.PlayerAction.Hook:
			AI_AnimController.SetInteger ("AI_State", 7);
			break;
		case BoxerControls.PlayerAction.Left_Hook:
			AI_AnimController.SetInteger ("AI_State", 7);
			break;
		case BoxerControls.PlayerAction.Jab:
			AI_AnimController.SetInteger ("AI_State", 8);
			break;
		}
	}

	public void AI_Block()
	{
		// Reacts only when the counter equals BlockFrequency. With BlockFrequency 2, the first
		// reaction comes on the third call, because the counter is reset to 0 and then incremented
		// to 1, and after that on every second call.
		if (Block_count == BlockFrequency) 
		{
			switch (BoxerControls.Instance.Player_State) 
			{
			case BoxerControls.PlayerAction.None:
				AI_AnimController.SetInteger ("AI_State", 0);
				break;
			case BoxerControls.PlayerAction.Cross:
				AI_AnimController.SetInteger ("AI_State", 5);
				break;
			case BoxerControls.PlayerAction.Uppercut:
				AI_AnimController.SetInteger ("AI_State", 6);
				break;
			case BoxerControls.PlayerAction.Overhead:
				AI_AnimController.SetInteger ("AI_State", 6);
				break;
			case BoxerControls.PlayerAction.Hook:
				AI_AnimController.SetInteger ("AI_State", 7);
				break;
			case BoxerControls.PlayerAction.Left_Hook:
				AI_AnimController.SetInteger ("AI_State", 7);
				break;
			case BoxerControls.PlayerAction.Jab:
				AI_AnimController.SetInteger ("AI_State", 8);
				break;
			}
			Block_count = 0;
		}
		Block_count++;
	}

	public void AI_AfterBlock()
	{
		AI_AnimController.SetInteger ("AI_State", 0);
	}

	public void CallKO()
	{

		Audio_Manager.Instance.KO_Sound ();
		GameManager.Instance.Game_State = GameManager.GameStates.AI_KO;
		// Cancelling all Invokes drops a queued ReadytoAttack, so no attack state overwrites the
		// KO state 1111.
		CancelInvoke ();
		AI_AnimController.SetTrigger("KO");
		AI_AnimController.SetInteger ("AI_State", 1111);
		AI_KO = true;
		Invoke ("CallPlayerwalk", 2f);
		CameraController.Instance.KOcam = false;
		Invoke ("Start_Count", 3f);
		// Rand is 3 to 9. Only 3, 4 and 5 schedule a get-up, at 6, 7 or 8 seconds; for 6 to 9 no
		// get-up is scheduled here.
		int Rand = Random.Range (3, 10);
		if(Rand <6)
			Invoke("AI_Getup",Rand + 3);
		Debug.Log (Rand);
	}

	public void Start_Count()
	{
		HUDRoundAnimation.Instance.CountDown (1);
	}

	public void AI_Getup()
	{
		Debug.Log ("GETTING" + "UP");
		AI_AnimController.SetTrigger ("Getup");
	}

	/// <summary>
	/// Puts both boxers back at their fight positions, restores the camera flag and resumes play.
	/// Health is set to 25 and the bar fill to 0.25, because the bar treats 100 as full. A new
	/// attack cycle starts after 2 seconds.
	/// </summary>
	public void AfterGetUP()
	{
		HUDRoundAnimation.Instance.HideCount();
		CameraController.Instance.KOcam = true;
		AI_AnimController.SetInteger ("AI_State",0);
		Invoke ("Attack", 2);
		BoxerControls.Instance.PlayerMove_FightPos ();
		AI_Move_FightPos ();
		AI_Health = 25;
		UI_Handler.Instance.AI_HealthBar.fillAmount = AI_Health/100;
		GameManager.Instance.Game_State = GameManager.GameStates.Is_Playing;
	}

	void CallPlayerwalk()
	{
		BoxerControls.Instance.PlayerWalk = true;
	}

	public bool AI_Walk;

	/// <summary>
	/// Runs from Update every frame while AI_Walk is set, and cancels every pending Invoke on this
	/// component each time. It moves at 1 unit per second with state 500 until it is within 0.25
	/// units, then sets state 501 and clears AI_Walk to stop.
	/// </summary>
	public void AIWalk_RingEnd()
	{
		CancelInvoke ();
		float Dist = Vector3.Distance (this.gameObject.transform.position, AI_RingEnd.transform.position);
		if(Dist >= 0.25f)
		{
			transform.LookAt(AI_RingEnd.transform);
			AI_AnimController.SetInteger ("AI_State", 500);
			transform.position = Vector3.MoveTowards(transform.position,AI_RingEnd.transform.position, 1f * Time.deltaTime);
		}
		else
		{
			AI_AnimController.SetInteger ("AI_State",501);
			AI_Walk = false;
		}
	}

	public void AI_Move_FightPos()
	{
		// Clearing the player's KO flag lets Update's walk-forward condition pass again.
		BoxerControls.Instance.Player_KO = false;
		transform.position = AI_Fightpos.transform.position;
		transform.rotation = AI_Fightpos.transform.rotation;
		AI_AnimController.SetInteger ("AI_State",0);
	}

	public void Check_AI_KO()
	{
		Debug.Log ("AI LOSTTTTTTTTTT");
		AI_AnimController.SetTrigger("KO");
		GameManager.Instance.AI_KOFail ();
		Audio_Manager.Instance.KO10_Sound ();
		// Also drops any further queued calls of this method, so the loss is reported only once
		// from the queue.
		CancelInvoke ("Check_AI_KO");
	}
}
