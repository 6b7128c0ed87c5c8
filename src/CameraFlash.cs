/*
 * Every FlashDelay seconds, starting after 0.1 s, moves FlashLight to a random x,y inside this
 * renderer's bounds (captured once, in Start) at z 0. It switches the light on, then off 0.2 s
 * later.
 */
using UnityEngine;

public class CameraFlash : MonoBehaviour {
	Bounds Bnd;
	Vector3 Randompos;
	public GameObject FlashLight;
	public float FlashDelay;
	void Start () {
		Bnd = gameObject.GetComponent<Renderer>().bounds;
		InvokeRepeating ("RandomPosGen",0.1f,FlashDelay);
	}
	void RandomPosGen(){
		Randompos = new Vector3 ( Random.Range(Bnd.min.x , Bnd.max.x), Random.Range(Bnd.min.y , Bnd.max.y) , 0);
		FlashLight.transform.position = Randompos;
		FlashLight.SetActive (true);
		Invoke ("FlashOFF", 0.2f);
	}
	void FlashOFF(){
		FlashLight.SetActive (false);
	}
}
