/*
 * Popup with a countdown ring. Start scales each button in from zero, each 0.2 s after the one
 * before. ShowBar restarts the countdown, Update drains it by 0.005 per frame and closes the page
 * at zero, and ShowVideo stops it and asks for a rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;

public class watchvideo : MonoBehaviour {

	public GameObject[] AllButtons;
	public bool watch_video;
	public Image RoundBar;
	public static GameObject Ship;
	public static Vector3 ShipPosi;
	public static Quaternion ShipRot;
	bool ispopupOpen;
	public static watchvideo Instance;
	void Awake () {
		Instance = this;
	}
	void OnEnable()
	{

	}
	
	float fillamount = 1;
	
	void Start () {

		for (int i=0; i<AllButtons.Length;i++)
		{
			iTween.ScaleFrom (AllButtons[i], iTween.Hash ("x", 0, "y", 0, "time", 0.3, "delay", 0.2 * i, "easetype", iTween.EaseType.linear));
		}
	
	}
	public void ShowBar()
	{
		fillamount =1;
		ispopupOpen = true;
	}
	
	public void ShowVideo()
	{


		ispopupOpen = false;
		GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo ();

	}

	// Update is called once per frame
	void Update () {
	if(ispopupOpen)
		{
			// The drain is counted per frame, so a full bar lasts 200 frames, about 3.3 seconds at
			// 60 fps.
			fillamount -= 0.005f;
			if(!(fillamount <= 0))
			RoundBar.fillAmount = fillamount;
			else
			CloseThePage();

		}
	
	}
	public void CloseThePage()
	{
		this.gameObject.SetActive (false);
		}
}
