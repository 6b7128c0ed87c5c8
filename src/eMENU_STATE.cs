// The menu page shown.
public enum eMENU_STATE {
	NONE,
	TITLE_MODE,
	MENU_MODE,
	PLAYER_MODE,
	TROPHY_MODE,
	SELECTION_MODE,
	SETTINGS_MODE,
	UPGRADE_MODE,
	Shop_Page,
	CreditPage,
	StorePage,
	FIXTURE_MODE
}
