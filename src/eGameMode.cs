// Saved under StaticVaraiables.Gamemodestring; some scripts compare the plain numbers.
public enum eGameMode {
	QUICK = 1,
	TROPHY = 2,
	CHAMPIONSHIP = 3
}
