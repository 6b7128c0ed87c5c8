/*
 * Each enable starts an iTween position shake with the set amounts and duration. The component
 * then disables itself after shakeDuration, so the next enable shakes again.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public static CameraShake Instance;
	public float shakeDuration;
	public float shakeAmountX , shakeAmountY , shakeAmountZ;
	void Awake(){
		Instance = this;
	}
	void OnEnable(){
		iTween.ShakePosition(gameObject, iTween.Hash("x",shakeAmountX,"y",shakeAmountY,"z",shakeAmountZ,"Time",shakeDuration,"easetype",iTween.EaseType.easeInOutCirc));
		Invoke ("DisableScript",shakeDuration);
	}
	void DisableScript(){
		gameObject.GetComponent<CameraShake> ().enabled = false;
	}
}
