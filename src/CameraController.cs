/*
 * Aims the camera after movement each frame. It normally looks at Lookatpos; once KOcam is cleared
 * by CallKO or the H key, it looks at the knocked-out boxer's head, checking the player first.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	public static CameraController Instance;
	public GameObject Lookatpos;
	public bool KOcam = true;
	void Awake(){
		Instance = this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (Input.GetKeyDown (KeyCode.H)) {
			KOcam = false;
		}
		if (KOcam) {
			transform.LookAt (Lookatpos.transform);
		} else {
			if (BoxerControls.Instance.Player_KO) {
				KO_CamView (BoxerControls.Instance.Player_Head);
			} else if (AIBoxer.Instance.AI_KO) {
				KO_CamView (AIBoxer.Instance.AI_Head);
			}
		}
	}
	public void KO_CamView(GameObject Head){
		transform.LookAt (Head.transform);
	}
}
