/*
 * Tallies the cash and gems earned in one match and adds them to the stored totals when it ends.
 * OnEnable zeroes the tallies, OnDisable clears the static reference, and Start resets the shared
 * punch counters and seeds the starting balances. PlayerEnemyBuildType must be called before
 * MatchComplete for the build bonus to count. The coroutines write stored or tallied values to a
 * Text after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RewardManager : MonoBehaviour
{


	public static RewardManager staticScript;

	[Header("Player will earn CASH on each Successful Hit")]
	public int mi_playerCash;

	[Header("Player will earn GEMS on 10 Successful Hit only in the SEMI/ FINAL")]
	public int mi_playerGem;

	[Header("Player build type to compare with enemy build type to earn rewards")]
	public int mi_playerBuildType;
	public int mi_enemyBuildType;

	void OnEnable()
	{
		// Only the first enabled instance claims staticScript, but disabling any instance clears
		// it.
		if (staticScript == null) {
			staticScript = this;
		}

		//Initializing....
		mi_playerGem = 0;
		mi_playerCash = 0;
		mi_playerBuildType = 0;
		mi_enemyBuildType = 0;
	}

	void OnDisable()
	{
		if (staticScript != null) {
			staticScript = null;
		}
	}

	// Use this for initialization
	void Start ()
    {
		StaticVaraiables.sv_ipunchesTaken = 0 ;
		StaticVaraiables.sv_ipunchesGiven = 0;
		StaticVaraiables.sv_itotalRounds = 0;
		
		InitializeRewardPrefs ();
	}
    void InitializeRewardPrefs()
    {
        // The starting balances of 1000 and 10 are written only when their keys are absent, so
        // saved values are kept.
        if (!PlayerPrefs.HasKey(StaticVaraiables.sv_iprefCashEarned))
      {
			PlayerPrefs.SetInt(StaticVaraiables.sv_iprefCashEarned, 1000);
		}

		if (!PlayerPrefs.HasKey(StaticVaraiables.sv_iprefGemEarned))
      {
			PlayerPrefs.SetInt(StaticVaraiables.sv_iprefGemEarned, 10);
		}
    }
    public void PlayerEnemyBuildType(int _playerBuildType, int _enemyBuildType)
    {
        mi_playerBuildType = _playerBuildType;
        mi_enemyBuildType = _enemyBuildType;
    }
	/// <summary>
	/// Gems for uppercuts and overheads count only in a semi-final or final. Punch states not
	/// listed here earn nothing.
	/// </summary>
	public void CashRewardOnSuccessPunch(ePunch_STATE _punchState)
    {
		switch (_punchState) {
			case ePunch_STATE.JAB:
				mi_playerCash = mi_playerCash + 25;
				break;
			case ePunch_STATE.HOOK:
				mi_playerCash = mi_playerCash + 50;
				break;
			case ePunch_STATE.UPPERCUT:
				mi_playerCash = mi_playerCash + 75;
			GemRewardOnSuccessPunch (1);
				break;
			case ePunch_STATE.OVERHEAD:
				mi_playerCash = mi_playerCash + 100;
			GemRewardOnSuccessPunch(2);
				break;
		}    
	}

	void GemRewardOnSuccessPunch(int _gemValue)
	{
		if (StaticVaraiables.sv_bSemiOrFinal) {
		mi_playerGem = mi_playerGem + _gemValue;       
		}
	}

    /// <summary>
    /// A win against an equal or stronger build adds 1 cash when the builds match, and otherwise
    /// 150 per build step: player 1 against enemy 3 gives 300 cash, plus 4 gems in a semi-final or
    /// final. A loss, or a win against a weaker build, adds a flat 500. The tallies are then added
    /// to the stored gem count and Totalcash, so each extra call adds them again.
    /// </summary>
    public void MatchComplete(bool _won)
    {
		if (mi_playerBuildType <= mi_enemyBuildType && _won) {
			mi_playerCash = mi_playerCash + ((mi_enemyBuildType - mi_playerBuildType)==0?1:(mi_enemyBuildType - mi_playerBuildType)*150);
						if (StaticVaraiables.sv_bSemiOrFinal) {
							mi_playerGem += (mi_enemyBuildType - mi_playerBuildType)==0?1:(mi_enemyBuildType - mi_playerBuildType) * 2;
						}
		} else {
						mi_playerCash = mi_playerCash + 500;
		}
		
		PlayerPrefs.SetInt (StaticVaraiables.sv_iprefGemEarned, PlayerPrefs.GetInt (StaticVaraiables.sv_iprefGemEarned) + mi_playerGem);
		PlayerPrefs.SetInt (StaticVaraiables.Totalcash, PlayerPrefs.GetInt (StaticVaraiables.Totalcash) + mi_playerCash);
		CoinsStatus.mee.updateCoins ();
	}
    /// <summary>
    /// Reads the preference only after the delay, so the text shows the value stored at that
    /// moment.
    /// </summary>
    public IEnumerator GetGemsValue(Text _textShow, float _delay)
    {
        yield return new WaitForSeconds(_delay);
        _textShow.text  = PlayerPrefs.GetInt(StaticVaraiables.sv_iprefGemEarned).ToString();
    }
    public IEnumerator GetCashValue(Text _textShow, float _delay)
    {
        yield return new WaitForSeconds(_delay);
        _textShow.text = PlayerPrefs.GetInt(StaticVaraiables.sv_iprefCashEarned).ToString();
    }
    public IEnumerator GetRewardCash(Text _textShow, float _delay)
    {
        yield return new WaitForSeconds(_delay);
        _textShow.text = mi_playerCash.ToString();
    }

    public void HitsTaken()
    {
		StaticVaraiables.sv_ipunchesTaken++;
	}
	public void HitsGiven()
	{
		StaticVaraiables.sv_ipunchesGiven++;
	}
	/// <summary>
	/// Adds one more mi_playerCash to Totalcash. After MatchComplete has already added it once, the
	/// stored gain equals the doubled figure shown.
	/// </summary>
	public IEnumerator GetDoubleRewardCash(Text _textShow, float _delay)
	{
		yield return new WaitForSeconds(_delay);
		_textShow.text = (mi_playerCash *2).ToString();
		PlayerPrefs.SetInt (StaticVaraiables.Totalcash, PlayerPrefs.GetInt (StaticVaraiables.Totalcash) + mi_playerCash);
		CoinsStatus.mee.updateCoins ();
	}
}
