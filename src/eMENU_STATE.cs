// The menu page shown. UI_Manager opens the upgrade page as UPGRADE_MODE and UpgradePage acts
// under UPGRADES: one state under two names.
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
	FIXTURE_MODE,
	UPGRADES = UPGRADE_MODE
}
