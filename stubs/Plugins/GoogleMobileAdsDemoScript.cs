// Stand-in for the Google Mobile Ads script (GoogleMobileAdsDemoScript): no ad network. Showing a
// rewarded video opens it (logged), and it stays open until the player has watched it to the end,
// which the host gives as Finish. Finish hands the reward to the game's handler, WatchSuccess on
// the active fighter selection. The host puts it on the services object.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public static GoogleMobileAdsDemoScript myScript;
	public int SelectedRewardVideoType;
	bool videoOpen;

	void Awake () {
		myScript = this;
	}

	public void ShowRewardBasedVideo () {
		videoOpen = true;
		Debug.Log ("Ads: rewarded video open (type " + SelectedRewardVideoType + ")");
	}

	/// <summary>The player has watched the open video to the end.</summary>
	public void Finish () {
		if (!videoOpen) {
			Debug.Log ("Ads: no rewarded video is open");
			return;
		}
		videoOpen = false;
		PlayerSelectionScript selection = PlayerSelectionScript.Instance;
		if (selection != null && selection.enabled && selection.gameObject.activeInHierarchy) {
			Debug.Log ("Ads: rewarded video watched, reward given");
			selection.WatchSuccess ();
		} else {
			Debug.Log ("Ads: rewarded video watched (type " + SelectedRewardVideoType + "), nothing to reward");
		}
	}
}
