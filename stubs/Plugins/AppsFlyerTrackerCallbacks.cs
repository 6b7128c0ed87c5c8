// Stand-in for the AppsFlyer tracking plug-in (AppsFlyerTrackerCallbacks): no network; a tracked
// event is only logged.
using UnityEngine;

public class AppsFlyerTrackerCallbacks {
	public static void TrackEvent (string eventName, string[] keys, string[] values) {
		Debug.Log ("AppsFlyer: would track " + eventName + " " + string.Join (",", keys) + " = " + string.Join (",", values));
	}
}
