using UnityEngine;

public class AnimEventHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
