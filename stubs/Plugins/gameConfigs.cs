// Stand-in for the publisher kit's ad and config script (gameConfigs): no ad network and no server.
// The values are public statics and fields the host sets, as the publisher's server would; ad
// actions, toasts and the feedback mail are only logged. The host puts it on the services object.
using UnityEngine;

public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee;
	public static string MENU_page = "MENU";
	public static string INGAME_page = "INGAME";
	public static float LcAdDelay;
	public static float LfAdDelay;
	public static string NoAdsDone = "NoAdsDone";
	public static bool IsSubscribePopupOpened;
	public string gameName = "Boxing";

	void Awake () {
		mee = this;
	}

	public void runActions (string page, int level) {
		Debug.Log ("Ads: would run the " + page + " page ads (level " + level + ")");
	}

	public void jarToast (string message) {
		Debug.Log ("Toast: " + message);
	}

	public void sendGmailFeebBack (string subject, string body) {
		Debug.Log ("Feedback mail: would open a mail \"" + subject + "\" " + body);
	}
}
