// Stand-in for the publisher kit's installed-app check (AppInstallCheck): no device. The apps on
// the "device" are the settable list InstalledApps (bundle ids; the host's --installed setting),
// and Install adds one while the game runs, as the player would from the store; IsAppInstalled
// answers in Is_Installed. The host puts it on the services object.
using UnityEngine;
using System.Collections.Generic;

public class AppInstallCheck : MonoBehaviour {
	public static AppInstallCheck myScript;
	public static List<string> InstalledApps = new List<string> ();
	public bool Is_Installed;

	void Awake () {
		myScript = this;
	}

	public void Install (string bundleId) {
		InstalledApps.Add (bundleId);
	}

	public void IsAppInstalled (string bundleId) {
		Is_Installed = InstalledApps.Contains (bundleId);
	}
}
