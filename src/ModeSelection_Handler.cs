/*
 * Marks the ModeSelection scene: UIHandler's back button opens page 3 while it is present.
 */
using UnityEngine;

public class ModeSelection_Handler : MonoBehaviour {

	public static ModeSelection_Handler Instance;

	void Awake () {
		Instance = this;
	}
}
