/*
 * On every menu page. UI_Manager shows a page and starts OnEntryAnimation, which makes the page's
 * state the current menu state at once (button clicks route on it) and pops the page in. Closing
 * starts OnExitAnimation, which hides the page a moment later, unless it was shown again meanwhile.
 */
using System.Collections;
using UnityEngine;

public class MenuPopupAnimationEffect : MonoBehaviour {

	Vector3 mScale;
	int mShownCount;

	void Awake () {
		mScale = transform.localScale;
	}

	public IEnumerator OnEntryAnimation (eMENU_STATE _state) {
		mShownCount++;
		// Showing the same page twice keeps the page before it, so the shop's back still returns there.
		if (StaticVaraiables.mMenuState != _state) {
			StaticVaraiables.mPreviousMenuState = StaticVaraiables.mMenuState;
			StaticVaraiables.mMenuState = _state;
		}
		transform.localScale = mScale * 0.8f;
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", mScale, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
		yield break;
	}

	public IEnumerator OnExitAnimation () {
		int shown = mShownCount;
		yield return new WaitForSeconds (0.2f);
		if (shown == mShownCount) {
			gameObject.SetActive (false);
		}
	}
}
