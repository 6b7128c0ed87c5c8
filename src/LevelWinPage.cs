/*
 * Fills in the victory page when it is enabled. It marks the state as passed, shows the belt
 * instead of the reward only in mode 2 with sv_bSemiOrFinal set, writes the punch and round
 * numbers, and starts the reward cash count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelWinPage : MonoBehaviour {
	public static LevelWinPage myScript;
	public GameObject _goBeltImage, _Rewardobj;
	public GameObject _goBg;
	public Text mtTotalPunch, mtHitsTaken, mtRounds, mtCash;
	int TotalGivenCount = 0;
	int TotalGetCount = 0;
	public GameObject Btn_2XReward;

	void OnEnable () {
		myScript = this;
		_goBg.SetActive(true);
		StaticVaraiables.mGameState = eGAME_STATE.LEVELPASSED;
		if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.TROPHY)
		{
			if(StaticVaraiables.sv_bSemiOrFinal == true)
			{
				_goBeltImage.SetActive(true);
				_Rewardobj.SetActive(false);
			}
			else
			{
				_goBeltImage.SetActive(false);
				_Rewardobj.SetActive(true);
			}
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
		// The counts are set only after an opponent knockout; otherwise they stay 0 or keep the
		// values from an earlier enable.
		if(GameManager.Instance.Game_State == GameManager.GameStates.AI_KO)
		{
			TotalGivenCount = StaticVaraiables.sv_ipunchesGiven;
			TotalGetCount = StaticVaraiables.sv_ipunchesTaken;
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
