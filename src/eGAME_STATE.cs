// The fight scene's page state. GameManager.On_Pause sets GAME_IS_PAUSED and the pause page's
// buttons answer under QUIT: one state under two names.
public enum eGAME_STATE {
	GAME_IS_PLAYING,
	GAME_IS_PAUSED,
	LEVELFAILED,
	LEVELPASSED,
	SHOPSELECTION,
	QUIT = GAME_IS_PAUSED
}
