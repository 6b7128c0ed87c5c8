/*
 * Stores 0 as Carrer_AI on enable whenever the key has never been set.
 */
using UnityEngine;

public class PrefsSetting : MonoBehaviour {

	
	void OnEnable () {
        if (!PlayerPrefs.HasKey("Carrer_AI"))
        {
            PlayerPrefs.SetInt("Carrer_AI", 0);
            Debug.Log(PlayerPrefs.GetInt("Carrer_AI"));
        }
    }
}
