/*
 * The LoadingScene's component: opens the scene named in StaticVaraiables._SceneToLoad, which the
 * scene that loaded this one has set ("Menu_New" when the game starts here).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {

	void Start () {
		SceneManager.LoadScene (StaticVaraiables._SceneToLoad);
	}
}
