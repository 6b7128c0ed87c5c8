// Stand-in for the publisher kit's Facebook menu (FBMainMenu): no network. It answers
// FBLoginButton.LoginEvent (logs in through FB, or out when already in), tells the buttons through
// LoggedInEvent, shares once logged in when IsShareOnLoggedIn is set, and records each share in
// Shares (logged). The flags are public statics. The host puts it on the services object.
using UnityEngine;
using System.Collections.Generic;

public class FBMainMenu : MonoBehaviour {
	public static FBMainMenu Instance;
	public static bool IsFBPopupOpened;
	public static bool IsShareOnLoggedIn;
	public static bool OpenPopupOnLoggedIn;
	public static bool ShoouldShowScores;
	public static event System.Action<bool> LoggedInEvent;
	public static List<string> Shares = new List<string> ();

	void Awake () {
		Instance = this;
	}

	void OnEnable () {
		FBLoginButton.LoginEvent += OnLoginButton;
	}

	void OnDisable () {
		FBLoginButton.LoginEvent -= OnLoginButton;
	}

	void OnLoginButton () {
		if (FB.IsLoggedIn) {
			FB.IsLoggedIn = false;
			Debug.Log ("Facebook: logged out");
			LoggedIn (false);
		} else {
			FB.Login ("public_profile,email", null);
		}
	}

	public void ShareLevelComplete () {
		Shares.Add ("level complete");
		Debug.Log ("Facebook: shared the game (level complete)");
	}

	public void InviteShare () {
		Shares.Add ("invite");
		Debug.Log ("Facebook: shared an invite");
	}

	internal static void LoggedIn (bool isLoggedIn) {
		if (LoggedInEvent != null) {
			LoggedInEvent (isLoggedIn);
		}
		if (isLoggedIn && IsShareOnLoggedIn && Instance) {
			IsShareOnLoggedIn = false;
			Instance.ShareLevelComplete ();
		}
	}
}
