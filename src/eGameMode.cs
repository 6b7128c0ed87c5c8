// Saved under StaticVaraiables.Gamemodestring.
public enum eGameMode {
	QUICK = 1,
	TROPHY = 2,
	CHAMPIONSHIP = 3
}
