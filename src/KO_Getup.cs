/*
 * On the knockdown screen. Img holds its tap prompts: GameManager.Player_lose hides Img[0] and
 * Player_Getup hides Img[1] once the player taps.
 */
using UnityEngine;

public class KO_Getup : MonoBehaviour {

	public static KO_Getup Instance;
	public GameObject[] Img;

	void Awake () {
		Instance = this;
	}
}
