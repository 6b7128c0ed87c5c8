// Stand-in for the Google Mobile Ads script (GoogleMobileAdsDemoScript): no ad network; showing
// a rewarded video is only logged, and no video is watched, so no reward follows. The host puts
// it on the services object.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public static GoogleMobileAdsDemoScript myScript;
	public int SelectedRewardVideoType;

	void Awake () {
		myScript = this;
	}

	public void ShowRewardBasedVideo () {
		Debug.Log ("Ads: would show a rewarded video (type " + SelectedRewardVideoType + ")");
	}
}
