// Stand-in for the PlayerPrefsX array prefs script: a string array is kept in PlayerPrefs as one
// string, its items joined with '|'.
using UnityEngine;

public class PlayerPrefsX {
	public static void SetStringArray (string key, string[] values) {
		PlayerPrefs.SetString (key, string.Join ("|", values));
	}
}
