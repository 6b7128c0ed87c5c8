// Temporary: scenes not built yet.
static partial class Scenes
{
	static void MenuNew() { }
	static void TutorialNew() { }
	static void Menu() { }
	static void ModeSelection() { }
	static void PlayerSelection() { }
	static void Loading() { }
	public static void Services() { }
}
