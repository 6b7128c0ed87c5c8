// The fight scene's page state. GameManager.On_Pause sets GAME_IS_PAUSED.
public enum eGAME_STATE {
	GAME_IS_PLAYING,
	GAME_IS_PAUSED,
	LEVELFAILED,
	LEVELPASSED,
	SHOPSELECTION
}
