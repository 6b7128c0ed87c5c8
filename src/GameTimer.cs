/*
 * Runs the round clock. While not paused or judging, Update counts Round_Time down and shows it as
 * mm:ss with the round number. When time reaches zero with no knockout during live play, it
 * advances the round and calls Reset_Timer. Reset_Timer ends the round and schedules either the
 * judges' decision after the last round, or an ad followed by the round-finished panel.
 * Start_Fight begins the next round with 25 extra health for each boxer and an 80-second clock.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {

    public static GameTimer Instance;

    public float Round_Time;
    int Minute;
    int Seconds;

    public bool Start_Timer;

    public int Round_No = 1;

    private void OnEnable()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Start_Timer = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Returning here also freezes the timeout check and the O and P debug keys.
        if (GameManager.Instance.Game_State == GameManager.GameStates.Paused || GameManager.Instance.Game_State == GameManager.GameStates.JudgeCard)
        {
            return;
        }

        if (Start_Timer)
        {
            Round_Time -= Time.deltaTime;
            // Ceiling rounding keeps the display from showing zero early. 59.2 rounds to 60 and
            // shows 01:00, and 0.3 shows 00:01.
            Minute = Mathf.CeilToInt(Round_Time) / 60;
            Seconds = Mathf.CeilToInt(Round_Time) % 60;

            UI_Handler.Instance.Timer_Txt.text = (Minute.ToString("00") + ":" + Seconds.ToString("00"));
            UI_Handler.Instance.Round_Txt.text = "" + Round_No;

            if (Round_Time <= 0)
            {
                Round_Time = 0;
            }
        }


        // The countdown also runs in states such as RoundFinished, but only a live round with no
        // knockout can end by timeout. Start_Timer being false after Reset_Timer stops this from
        // firing twice.
        if (Round_Time <= 0 && Start_Timer && !AIBoxer.Instance.AI_KO && !BoxerControls.Instance.Player_KO && GameManager.Instance.Game_State == GameManager.GameStates.Is_Playing)
        {
            Debug.Log("TIMER SCRIPT RESET TIMER");
            if (KO_Handler.Instance != null)
            {
                KO_Handler.Instance.count = 0;
            }

            Round_Time = 0;
            // After this, Round_No names the next round. With MaxRounds 3, round 3 timing out
            // makes Round_No 4, and Reset_Timer's check 3 == 4 - 1 sends the match to the judges.
            Round_No++;
            Reset_Timer();
        }

        // O and P force a round end and a round start from the keyboard.
        if (Input.GetKeyDown(KeyCode.O))
        {
            Reset_Timer();
        }

        if (Input.GetKeyDown(KeyCode.P))
        {
            Start_Fight();
        }



    }

    public void Reset_Timer()
    {

        // Setting RoundFinished also blocks pausing in GameManager.On_Pause until Start_Fight sets
        // Is_Playing again.
        BoxerControls.Instance.PlayerWalk = true;
        AIBoxer.Instance.AI_Walk = true;
        Start_Timer = false;
        GameManager.Instance.Game_State = GameManager.GameStates.RoundFinished;
        HUDRoundAnimation.Instance.ShowRoundFinish();
        Debug.Log("MAX ROUNDS =" + PlayerPrefs.GetInt("MaxRounds"));
        Debug.Log("ROUND NO" + Round_No);
        
        if (PlayerPrefs.GetInt("MaxRounds") == (Round_No - 1) )
        {
            Debug.Log("MAX ROUNDS REACHED JUDGES CARD");
            // Invoke looks methods up by name, so these strings must match the method names below.
            Invoke("JudgeCard", 3);
        }
        else {
          
            Invoke("Call_Ad", 2f);
            Invoke("RoundFinished", 4f);
        }

    }
    public void Call_Ad()
    {
        if (AdsManager.myScript != null)
        {
            AdsManager.myScript.LevelCompAd(PlayerPrefs.GetInt("Carrer_AI"));

        }
    }
    public void RoundFinished()
    {
        UI_Handler.Instance.RoundFinishedPage.SetActive(true);
        UI_Handler.Instance.RoundFinishedTxt.text = " ROUND " + (Round_No - 1) + " FINISHED";

      
    }

    public void JudgeCard()
    {
        GameManager.Instance.Game_State = GameManager.GameStates.JudgeCard;
        GameManager.Instance.JudgesCard();
    }

    public void Start_Fight()
    {
        UI_Handler.Instance.RoundFinishedPage.SetActive(false);
        // The final-round banner is scheduled when the round about to start equals MaxRounds.
        if (Round_No == PlayerPrefs.GetInt("MaxRounds")  ) {
            Invoke("ShowFinal", 2f);
        }
        HUDRoundAnimation.Instance.mtRoundNo = Round_No;
        HUDRoundAnimation.Instance.ScalingFunction();
        // Each new round adds 25 health to both boxers before their bars are redrawn, so 60
        // becomes 85.
        BoxerControls.Instance.Player_Health += 25;
        UI_Handler.Instance.Player_HealthBar.fillAmount = BoxerControls.Instance.Player_Health / 100f;
        AIBoxer.Instance.AI_Health += 25;
        UI_Handler.Instance.AI_HealthBar.fillAmount = AIBoxer.Instance.AI_Health / 100f;
        BoxerControls.Instance.PlayerMove_FightPos();
        AIBoxer.Instance.AI_Move_FightPos();

        // The AI's punch integer is cleared before Attack, so no stale punch type carries into the
        // new round.
        AIBoxer.Instance.AI_AnimController.SetInteger("AI_State", 0);
        AIBoxer.Instance.Attack();
        // Every round after the first lasts 80 seconds, whatever value the inspector held.
        Round_Time = 80;
        Start_Timer = true;
        GameManager.Instance.Game_State = GameManager.GameStates.Is_Playing;
    }

	void ShowFinal(){
		HUDRoundAnimation.Instance.ShowFinal();
	}

}
