/*
 * On the career level page. StopPos is where the fighters there (PS_Anims, PlayerselcnAnims)
 * walk to.
 */
using UnityEngine;

public class LevelSelection_Handler : MonoBehaviour {

	public static LevelSelection_Handler Instance;
	public GameObject StopPos;

	void Awake () {
		Instance = this;
	}
}
