// Stand-in for the Google+ buttons plug-in (PlusButtonsAPIExample): no native buttons; showing
// and hiding them is only logged. The host puts it on the services object.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour {
	public static PlusButtonsAPIExample mee;

	void Awake () {
		mee = this;
	}

	public void ShoweButtons () {
		Debug.Log ("Google+ buttons: would show");
	}

	public void HideButtons () {
		Debug.Log ("Google+ buttons: would hide");
	}
}
