// Stand-in for the Facebook SDK (FB): no network. Login connects a local user at once (IsLoggedIn,
// settable) and tells FBMainMenu, as the SDK's login result would.
using UnityEngine;

public class FB {
	public static bool IsLoggedIn;

	public static void Login (string permissions, System.Action callback) {
		IsLoggedIn = true;
		Debug.Log ("Facebook: logged in the local user (" + permissions + ")");
		if (callback != null) {
			callback ();
		}
		FBMainMenu.LoggedIn (true);
	}
}
