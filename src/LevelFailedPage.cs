/*
 * Fills in the defeat page when it is enabled. It marks the game state as failed, picks the
 * restart, belt and reward widgets by game mode, writes the punch and round numbers, and starts
 * the reward cash count into mtCash.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailedPage : MonoBehaviour {

	public static LevelFailedPage myScript;
	public  GameObject  _goRestartButton,_goBeltImage,_Rewardobj;
	public GameObject _goBg;
	public Text mtTotalPunch, mtHitsTaken, mtRounds, mtCash;
	int TotalGivenCount = 0;
	int TotalGetCount = 0;
	public GameObject Btn_2XReward;

	void OnEnable () {
		myScript = this;
		_goBg.SetActive(true);
		StaticVaraiables.mGameState = eGAME_STATE.LEVELFAILED;

		// Together with the check below: mode 1 shows restart and reward; mode 2 hides restart and
		// reward and shows the belt; any other mode hides restart and shows the reward.
		if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.QUICK)
		{
			
			_goRestartButton.SetActive (true);

		}

		else
		{
			_goRestartButton.SetActive (false);
			_Rewardobj.SetActive(true);

		}

		if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.TROPHY)
		{
			_goBeltImage.SetActive(true);
			_Rewardobj.SetActive(false);
		}
		else
		{
			_goBeltImage.SetActive(false);
			_Rewardobj.SetActive(true);
		}

		SettingWinnerDetails ();
		StartCoroutine (RewardManager.staticScript.GetRewardCash (mtCash, 1f));
	}

	void SettingWinnerDetails()
	{
		// The counts are only copied after a player knockout; otherwise they keep their earlier
		// values, which are 0 on the first enable.
		if(GameManager.Instance.Game_State == GameManager.GameStates.Player_KO)
		{
			TotalGetCount = StaticVaraiables.sv_ipunchesGiven;
			TotalGivenCount = StaticVaraiables.sv_ipunchesTaken;
		}


		mtTotalPunch.text = TotalGivenCount.ToString ();
		mtHitsTaken.text = TotalGetCount.ToString();

		mtRounds.text =  GameTimer.Instance.Round_No.ToString();
	}
	void OnDisable()
	{
		if(_goBg != null)
		_goBg.SetActive(false);
	}

	/// <summary>
	/// Hides the button after starting the doubled count, so it cannot be pressed twice.
	/// </summary>
	public void DoubleReward(){
		StartCoroutine (RewardManager.staticScript.GetDoubleRewardCash (mtCash, 1f));
		Btn_2XReward.gameObject.SetActive (false);
	}
}
