/*
 * Runs the in-fight text banners and the knockout count. Enabling the object plays the intro: the
 * round banner grows, then the fight banner grows, then the bell rings. Other calls show the
 * final-round and round-finished banners, and the "+1" hit pops with their running totals. The
 * knockout count is a chain of tweens: each number's tween calls ScaleZero when it completes,
 * which raises kocount and calls CountDown for the next number, so the count only advances while a
 * tween keeps finishing.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDRoundAnimation : MonoBehaviour {

    public static HUDRoundAnimation Instance;

	public GameObject mtRoundText, mtfiGHTText,mtFinalRoundText,mtRoundFinishedText,mtKOCount;
	public GameObject PlayerHit,AIHit,PlayerHitDisplay,AIHitDisplay;
    /// <summary>
    /// Read when the object is enabled, so it must be set beforehand; a value of 3 gives "ROUND 3".
    /// </summary>
    public int mtRoundNo;
	public float Delay;



	private void OnEnable()
	{
        Instance = this;
		ScalingFunction();
	}

	/// <summary>
	/// All four banners are left active at zero scale, so they stay hidden until a tween grows
	/// them. Only the round banner grows here; its completion calls DeActivateRound, which grows
	/// the fight banner, and that banner's completion calls DeActivateText.
	/// </summary>
	public void ScalingFunction()
	{
		mtRoundText.SetActive (true);
		mtfiGHTText.SetActive (true);
		mtFinalRoundText.SetActive (true);
		mtRoundFinishedText.SetActive (true);
		mtfiGHTText.transform.localScale = Vector3.zero;
		mtRoundText.transform.localScale = Vector3.zero;
		mtFinalRoundText.transform.localScale = Vector3.zero;
		mtRoundFinishedText.transform.localScale = Vector3.zero;
		InGameUI_mananger.Instance.Alphaval_HUD();
        mtRoundText.GetComponent<Text>().text = "ROUND " + mtRoundNo;

		iTween.ScaleTo (mtRoundText, iTween.Hash ("x", 2, "y", 2, "time", 1f, "easetype", "delay", 0.2f,
			iTween.EaseType.linear, "islocal", true, "oncomplete", "DeActivateRound", "oncompletetarget", this.gameObject));

	}

	public void PlayerHitTextAnimation()
	{
		// Tweens left over from an earlier hit are destroyed, so a quick second hit restarts the
		// pop from zero.
		if(PlayerHit.GetComponent<iTween> ())
		{
			iTween[] tmpArray = PlayerHit.GetComponents<iTween> ();
			foreach(iTween i in tmpArray)
			{
				Destroy (i);
			}
		}
		PlayerHit.transform.localScale = Vector3.zero;
		PlayerHit.GetComponent<Text> ().text = "+1";
		// A PlayerHitVal of 7 reads "7 HITS".
		PlayerHitDisplay.GetComponent<Text> ().text = CollisionHandler.PlayerHitVal.ToString()+" HITS";
		// Grows to double size in 0.25 s, then the second tween, held back 0.25 s, shrinks it to
		// zero, so one pop lasts about half a second.
		iTween.ScaleTo (PlayerHit, iTween.Hash ("scale", Vector3.one * 2f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo (PlayerHit, iTween.Hash ("scale", Vector3.zero, "time", 0.25f, "delay", 0.25f, "easetype", iTween.EaseType.easeInBack));
	}

	public void AIHitTextAnimation()
	{
		if(AIHit.GetComponent<iTween> ())
		{
			iTween[] tmpArray = AIHit.GetComponents<iTween> ();
			foreach(iTween i in tmpArray)
			{
				Destroy (i);
			}
		}
		AIHit.transform.localScale = Vector3.zero;
		AIHit.GetComponent<Text> ().text = "+1";
		AIHitDisplay.GetComponent<Text> ().text = CollisionHandler.AIHitval.ToString()+" HITS";
		iTween.ScaleTo (AIHit, iTween.Hash ("scale", Vector3.one * 2f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo (AIHit, iTween.Hash ("scale", Vector3.zero, "time", 0.25f, "delay", 0.25f, "easetype", iTween.EaseType.easeInBack));
	}

	/// <summary>
	/// Tween completion callbacks are looked up by the name written in the hash string, so renaming
	/// this method or the other callbacks here breaks the chain that reaches them.
	/// </summary>
	void DeActivateRound()
    { 
		iTween.ScaleTo (mtfiGHTText, iTween.Hash ("x", 2, "y", 2, "time", 1f, "easetype", "delay", Delay,
			iTween.EaseType.linear, "islocal", true, "oncomplete", "DeActivateText", "oncompletetarget", this.gameObject));
		mtRoundText.SetActive(false);
    }

    void DeActivateText()

    {
		mtfiGHTText.SetActive(false);
		Audio_Manager.Instance.Bell_Sound ();
    }

	/// <summary>
	/// The final-round banner must still be active from ScalingFunction; DeActivateFinal hides it
	/// when the tween completes.
	/// </summary>
	public void ShowFinal()
	{
		mtFinalRoundText.GetComponent<Text>().text = "FINAL ROUND";
		iTween.ScaleTo (mtFinalRoundText, iTween.Hash ("x", 2, "y", 2, "time", 1f, "easetype", "delay", Delay,
			iTween.EaseType.linear, "islocal", true, "oncomplete", "DeActivateFinal", "oncompletetarget", this.gameObject));
	}

	void DeActivateFinal()
	{
		mtFinalRoundText.SetActive(false);
	}

	public void ShowRoundFinish()
	{
		InGameUI_mananger.Instance.Alphaval_HUD();
		Audio_Manager.Instance.Bell_Sound ();
		mtRoundFinishedText.GetComponent<Text>().text = "ROUND FINISHED";
		iTween.ScaleTo (mtRoundFinishedText, iTween.Hash ("x", 2, "y", 2, "time", 1f, "easetype", "delay", Delay,
			iTween.EaseType.linear, "islocal", true, "oncomplete", "DeActivateFinish", "oncompletetarget", this.gameObject));
	}

	void DeActivateFinish()
	{
		mtRoundFinishedText.SetActive(false);
	}

	/// <summary>
	/// Shows one count step and starts a tween whose completion, through ScaleZero, calls back here
	/// with cnt plus one. Values outside one to ten match no case and start no tween, which ends
	/// the chain.
	/// </summary>
	public void CountDown(int cnt)
	{
		// While paused it returns before storing cnt or starting a tween, so the count stops
		// instead of waiting for the game to resume.
		if(GameManager.Instance.Game_State == GameManager.GameStates.Paused )
		{

			return;
		}

		kocount = cnt;

		switch (cnt) {

		case 1:
            Audio_Manager.Instance.One();
			mtKOCount.GetComponent<Text> ().text = " 1 ";
			iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
		           iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));
			break;
		case 2:
            Audio_Manager.Instance.Two();
			mtKOCount.GetComponent<Text> ().text = " 2 ";
			iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
		           iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));
			break;
		case 3:
            Audio_Manager.Instance.Three();
			mtKOCount.GetComponent<Text> ().text = " 3 ";
			iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
		           iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));
			break;
		case 4:
            Audio_Manager.Instance.Four();
			mtKOCount.GetComponent<Text> ().text = " 4 ";
			iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
		           iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));
			break;
		case 5:
            Audio_Manager.Instance.Five();
			mtKOCount.GetComponent<Text> ().text = " 5 ";
			// A full KO_Slider lets the count go on while the player gets up. Otherwise, if the
			// player is the one down, no tween starts: the count holds at five, the game timer
			// stops, and the revive offer stays up until ShowReviveAdd or CloseReviveAdd restarts
			// the tween. In any other state the count continues.
			if(UI_Handler.Instance.KO_Slider.value == 1)
			{
				iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
					iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));
				BoxerControls.Instance.Player_Getup();
			}
			else if(GameManager.Instance.Game_State == GameManager.GameStates.Player_KO)
			{
				Debug.Log("SHOW ADD");
				GameTimer.Instance.Start_Timer = false;
				UI_Handler.Instance.ReviveAdd.SetActive(true);
			}
			else
			{
				iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
					iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));
			}

			UI_Handler.Instance.KO_UI.SetActive(false);
			break;
		case 6:
            Audio_Manager.Instance.Six();
			mtKOCount.GetComponent<Text> ().text = " 6 ";
			iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
		           iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));
			break;
		case 7:
            Audio_Manager.Instance.Seven();
			mtKOCount.GetComponent<Text> ().text = " 7 ";
			iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
		           iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));
			break;
		case 8:
            Audio_Manager.Instance.Eight();
			mtKOCount.GetComponent<Text> ().text = " 8 ";
			iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
		           iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));
			break;
		case 9:
            Audio_Manager.Instance.Nine();
			mtKOCount.GetComponent<Text> ().text = " 9 ";
			iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
		           iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));
			break;
		// Ten still starts a tween, so ScaleZero calls in with eleven, which matches nothing and
		// ends the count. The knockout check goes to whichever side the game state marks as down.
		case 10:
            Audio_Manager.Instance.Ten();
			mtKOCount.GetComponent<Text> ().text = " KO ";
			iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
		           iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));

				if(GameManager.Instance.Game_State == GameManager.GameStates.AI_KO)
				{
					AIBoxer.Instance.Check_AI_KO();
				}

				else if (GameManager.Instance.Game_State == GameManager.GameStates.Player_KO)
				{
					BoxerControls.Instance.Check_Player_KO();
				}

			break;
				
		}
	}

	/// <summary>
	/// Accepting the revive resumes the count toward six, restarts the game timer and gets the
	/// player up.
	/// </summary>
	public void ShowReviveAdd()
	{
		UI_Handler.Instance.ReviveAdd.SetActive(false);
		iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
			iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));

		Debug.Log("ADD FINISHED");
		GameTimer.Instance.Start_Timer = true;
		BoxerControls.Instance.Player_Getup();

	}

	/// <summary>
	/// Declining only resumes the count, so with the player still down it runs on to ten and
	/// Check_Player_KO.
	/// </summary>
	public void CloseReviveAdd()
	{

		UI_Handler.Instance.ReviveAdd.SetActive(false);
		iTween.ScaleTo (mtKOCount, iTween.Hash ("x", 2, "y", 2, "time", 1.5f, "easetype", "delay", Delay, 
			iTween.EaseType.linear, "islocal", true, "oncomplete", "ScaleZero", "oncompletetarget", this.gameObject));

		
	}

	/// <summary>
	/// For example, after the "3" tween completes, kocount becomes 4 and "4" is shown; the banner
	/// is then reset to zero scale.
	/// </summary>
	void ScaleZero()
	{	kocount++;
		CountDown (kocount);
		mtKOCount.transform.localScale = Vector3.zero;
	}

    public int kocount = 1;

	public void ShowCount()
	{	kocount = 1;
		CountDown (1);
	}

	/// <summary>
	/// -1 matches no case. If a count tween is still running, its ScaleZero raises the value to 0,
	/// which also matches nothing, so the chain ends either way.
	/// </summary>
	public void HideCount()
	{	kocount = -1;
		CountDown (-1);
	}




	public void FightStart()
	{
		if (AdsManager.myScript != null) {
			AdsManager.HideGPlusBtn();
		}

		GameTimer.Instance.Start_Fight();
	}
}
