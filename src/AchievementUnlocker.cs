/*
 * Unlocks Play Games achievements from saved progress through Prime31.PlayGameServices: the
 * unlocked-level count in PlayerPrefs drives ACH_1, ACH_3, ACH_5, ACH_7 and ACH_9, a
 * five-character status string drives ACH_2, ACH_4, ACH_6 and ACH_8, and both together drive
 * ACH_10. Awake publishes the instance through myScript, and AdsManager.CheckAch uses that handle
 * to run the check.
 */
using UnityEngine;

public class AchievementUnlocker : MonoBehaviour {
	public  static AchievementUnlocker myScript;
	// Use this for initialization
	void Awake()
	{
		// Callers reach the component only through this field, so an instance must have woken in
		// the scene before CheckAch_Unlock is called.
		myScript = this;
	}
	void Start () {
		
	}


	// Update is called once per frame
	void Update () {
		
	}

//------------------------------------------------------------------------------
//  Mark: Achivement Functions Here
//------------------------------------------------------------------------------




	public void CheckAch_Unlock()
	{
		// Thresholds are cumulative and rechecked on every call: with 5 levels unlocked, ACH_1,
		// ACH_3 and ACH_5 are all sent again each time.
		if(PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo) >= 2)
		{
			Prime31.PlayGameServices.unlockAchievement( GSConfig.ACH_1, true );
		}
		if(PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo) >= 3)
		{
			Prime31.PlayGameServices.unlockAchievement( GSConfig.ACH_3, true );
		}
		if(PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo) >= 5)
		{
			Prime31.PlayGameServices.unlockAchievement( GSConfig.ACH_5, true );
		}
		if(PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo) >= 7)
		{
			Prime31.PlayGameServices.unlockAchievement( GSConfig.ACH_7, true );
		}
		if(PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo) >= 10)
		{
			Prime31.PlayGameServices.unlockAchievement( GSConfig.ACH_9, true );
		}

		// Index 0 is never read and positions 1 to 4 map to achievements, so the saved string must
		// hold at least five characters or the indexing throws.
		char[] tempArray = PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus).ToCharArray();
		if(tempArray[1] == '1')
		{
			Prime31.PlayGameServices.unlockAchievement( GSConfig.ACH_2, true );
		}
		if(tempArray[2] == '1')
		{
			Prime31.PlayGameServices.unlockAchievement( GSConfig.ACH_4, true );
		}
		if(tempArray[3] == '1')
		{
			Prime31.PlayGameServices.unlockAchievement( GSConfig.ACH_6, true );
		}
		if(tempArray[4] == '1')
		{
			Prime31.PlayGameServices.unlockAchievement( GSConfig.ACH_8, true );
		}

		// Needs the exact string 11111, which AdsManager.UnlockAll_Upgrades writes, together with
		// 10 or more unlocked levels.
		if((PlayerPrefs.GetString(StaticVaraiables.PlayerUnlockedStatus) == "11111") && (PlayerPrefs.GetInt(StaticVaraiables.UnlockedLevelsNo) >= 10))
		{
			Prime31.PlayGameServices.unlockAchievement( GSConfig.ACH_10, true );
		}

	}

}
