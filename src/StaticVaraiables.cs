/*
 * The PlayerPrefs key names and the values the scenes share. Statics outlive scene loads, so the
 * menu, the loading scene and the fight read what the previous scene left here.
 */
using UnityEngine;

public static class StaticVaraiables {

	// PlayerPrefs keys
	public const string Gamemodestring = "Gamemode";
	public const string Totalcash = "Totalcash";
	public const string SoundStatus = "SoundStatus";
	public const string PlayerUnlockedStatus = "PlayerUnlockedStatus";
	// A fighter number is appended to these two.
	public const string PlayerUpgrade = "PlayerUpgrade";
	public const string PlayerGloveDetails = "PlayerGloveDetails";
	public const string UnlockedLevelsNo = "UnlockedLevels";
	public const string UnlockedTrophysNo = "UnlockedTrophys";
	public const string sv_iprefCashEarned = "CashEarned";
	public const string sv_iprefGemEarned = "GemEarned";

	// Shared values
	public static int PlayerNo;
	public static int TutotialPageNo;
	public const int TotalTrophyNo = 4;
	public static int sv_ipunchesGiven;
	public static int sv_ipunchesTaken;
	public static int sv_itotalRounds;
	public static bool sv_bSemiOrFinal;
	// The game starts in the loading scene, which opens the menu.
	public static string _SceneToLoad = "Menu_New";
	public static eGAME_STATE mGameState;
	public static eGAME_STATE mPreviousGamestate;
	public static eMENU_STATE mMenuState = eMENU_STATE.NONE;
	public static eMENU_STATE mPreviousMenuState = eMENU_STATE.NONE;
}
