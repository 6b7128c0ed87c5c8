/*
 * Slides the fighter detail panels in and out. After 0.2 s, each panel moves to its own local x
 * from the array for its side, with a 0.05 s stagger; the exit moves them in reverse order to
 * local x 350. The glitch methods give a name board a short shake.
 */
using UnityEngine;
using System.Collections;

public class PlayerDetailsAnimation : MonoBehaviour {


	public static PlayerDetailsAnimation Instance;
	public GameObject[] PouUpobjects;

	public GameObject Nameboard,RightBoard;
	public eSide mside;
	/// <summary>
	/// Indexed in step with PouUpobjects, so each array needs at least as many entries as there are
	/// panels.
	/// </summary>
	public float[] XRightValArray, XLeftValArray;

	void OnEnable () {
		Instance = this;
		DeactivateTime ();
		StartCoroutine(OnEntryAnimation());
	}

	void DeactivateTime()
	{
	}

	public IEnumerator OnEntryAnimation()
	{
		
		yield return new WaitForSeconds (0.2f);

		int i = 0;
		while (i < PouUpobjects.Length) {


			if(mside == eSide.Right)
			{
				iTween.MoveTo(PouUpobjects [i], iTween.Hash ("x", XRightValArray[i], "time", 0.65f, "easetype", iTween.EaseType.linear,"islocal",true));
			}
			else if(mside == eSide.Left)
			{
				iTween.MoveTo(PouUpobjects [i], iTween.Hash ("x", XLeftValArray[i], "time", 0.65f, "easetype", iTween.EaseType.linear,"islocal",true));
			}

			yield return new WaitForSeconds (0.05f);
			i++;
		}
	}

	/// <summary>
	/// Returned as an enumerator, so callers must run it with StartCoroutine for it to do anything.
	/// </summary>
	public IEnumerator OnExitAnimation()
	{
		int i = PouUpobjects.Length - 1;
		while (i >= 0) {
			iTween.MoveTo(PouUpobjects [i], iTween.Hash ("x", 350, "time", 0.1f, "easetype", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (0.05f);
			i--;
		}
	}

	public void GlitchingEffect()
	{
		iTween.ShakePosition (Nameboard, iTween.Hash ("x", 1f, "y", 1f, "time", 0.1f, "oncompletetarget", this.gameObject, "oncomplete", "Disable"));
	}

	public void GlitchingRightEffect()
	{
		iTween.ShakePosition (RightBoard, iTween.Hash ("x", 1f, "y", 1f, "time", 0.1f, "oncompletetarget", this.gameObject, "oncomplete", "Disable"));
	}
}
