// Stand-in for the native popup plug-in (MNUseExample): no device dialogs. A popup is logged and
// stays open (Title, Message) until the player answers: the host calls Answer("yes") or
// Answer("no"), which runs the game's own NativePopUp callback for that popup, as the native
// dialog's buttons would. The host puts it on the services object.
using UnityEngine;

public class MNUseExample : MonoBehaviour {
	public static MNUseExample myScript;
	public string Title;
	public string Message;
	System.Action onYes, onNo;

	void Awake () {
		myScript = this;
	}

	public void ShowUnLockLevelsPopUp (string title, string message) {
		Open (title, message, null, null);
	}

	public void ShowUnLockTrainsPopUp (string title, string message) {
		Open (title, message, null, null);
	}

	public void ShowRatePopUp1 (string title, string message) {
		Open (title, message, () => NativePopUp.myScript.Yes_Show_Rate1 (), null);
	}

	public void ShowShare (string title, string message) {
		Open (title, message, () => NativePopUp.myScript.Share_Click (), null);
	}

	public void ShowFBRewardShare (string title, string message) {
		Open (title, message, () => NativePopUp.myScript.FBRewardShare_Click (), null);
	}

	public void ShowDownloadGame (string title, string message) {
		Open (title, message, () => NativePopUp.myScript.Yes_DownloadGame (), () => NativePopUp.myScript.No_DownloadGame ());
	}

	public void ShowDownloadGameRetry (string title, string message) {
		Open (title, message, () => NativePopUp.myScript.Yes_DownloadGame (), () => NativePopUp.myScript.No_DownloadGameRetry ());
	}

	// The player's answer to the open popup: "yes" or "no".
	public void Answer (string button) {
		if (Title == null) {
			Debug.Log ("Popup: none open");
			return;
		}
		System.Action action = button == "yes" ? onYes : onNo;
		Debug.Log ("Popup: " + Title + " answered " + button);
		Title = null;
		Message = null;
		onYes = null;
		onNo = null;
		if (action != null) {
			action ();
		}
	}

	void Open (string title, string message, System.Action yes, System.Action no) {
		Title = title;
		Message = message;
		onYes = yes;
		onNo = no;
		Debug.Log ("Popup: " + title + ": " + message + " [yes/no]");
	}
}
