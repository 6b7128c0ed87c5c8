/*
 * Marks the menu scene of the older UI: UIHandler's back button opens page 0 while it is present.
 */
using UnityEngine;

public class Menuhandler : MonoBehaviour {

	public static Menuhandler Instance;

	void Awake () {
		Instance = this;
	}
}
