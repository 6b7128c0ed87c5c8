/*
 * Shows the live device acceleration every frame, as total magnitude and as each axis in text; the
 * x axis also drives a slider, which clamps it to the slider's range.
 */
using UnityEngine;
using UnityEngine.UI;

public class Acccelerometer_Test : MonoBehaviour {

	public Text Accelerometer_Txt;
	public Text AccelX_Txt;
	public Text AccelY_Txt;
	public Text AccelZ_Txt;
	public Slider KO_Slider;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Accelerometer_Txt.text = "A "+ Input.acceleration.magnitude;
		AccelX_Txt.text = "X " + Input.acceleration.x;
		AccelY_Txt.text = "Y " + Input.acceleration.y;
		AccelZ_Txt.text = "Z " + Input.acceleration.z;
		KO_Slider.value = Input.acceleration.x;
	}
}
