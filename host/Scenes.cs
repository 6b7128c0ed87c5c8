// The scenes the game loads by name, built as the scene files would hold them. Each scene's
// builder lives in its own file (Scenes.*.cs).
using UnityEngine;

static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("LoadingScene", LoadingScene);
		Engine.RegisterScene("Menu_New", MenuNew);
		Engine.RegisterScene("Boxing", Boxing);
		Engine.RegisterScene("TutorialNew", TutorialNew);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("ModeSelection", ModeSelection);
		Engine.RegisterScene("PlayerSelection", PlayerSelection);
		Engine.RegisterScene("Loading", Loading);
	}

	/// <summary>The first scene: it opens the scene named in StaticVaraiables._SceneToLoad.</summary>
	static void LoadingScene()
	{
		Build.Label("LoadingText", Build.Obj("Canvas"), "LOADING...");
		Build.Obj("Loader").AddComponent<LoadingScreen>();
	}
}
