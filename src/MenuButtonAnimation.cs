/*
 * Loops a ripple over the assigned buttons: each in turn swells to 1.02 and settles back, 0.1 s
 * apart, then after a 2 s pause the sequence starts again for as long as the object stays enabled.
 */
using UnityEngine;
using System.Collections;


public class MenuButtonAnimation : MonoBehaviour {


	public GameObject[] _popUpobjects;

	void OnEnable () {

		StartCoroutine(OnEntryAnimation());
	}

	public IEnumerator OnEntryAnimation()
	{
		int i = 0;
		while (i < _popUpobjects.Length) {
			iTween.ScaleTo (_popUpobjects [i].gameObject, iTween.Hash ("x", 1.02f, "y", 1.02f, "time", 0.1, "delay",0.1f, "easetype", iTween.EaseType.linear));

			yield return new WaitForSeconds (0.1f);

			iTween.ScaleTo (_popUpobjects [i].gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 0.1, "delay",0.1f, "easetype", iTween.EaseType.linear));
			i++;
		}
		yield return new WaitForSeconds (2f);
		StartCoroutine (OnEntryAnimation ());
	}
}
