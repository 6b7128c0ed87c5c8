/*
 * On the knockout count. GameTimer clears count when a round ends.
 */
using UnityEngine;

public class KO_Handler : MonoBehaviour {

	public static KO_Handler Instance;
	public int count;

	void Awake () {
		Instance = this;
	}
}
