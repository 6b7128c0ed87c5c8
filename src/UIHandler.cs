/*
 * Routes named button clicks to page switches, pause and scene loads. Pages are GameObjects tagged
 * with an ID in _UIObject; RequesttoEnableUIObject shows exactly the objects of one ID and tweens
 * them in, while RequesttoDisableUIObject only tweens them out. Pause and resume work through
 * Time.timeScale.
 */
using UnityEngine;

public class UIHandler : MonoBehaviour {

	public static UIHandler _instance;
	[HideInInspector]
	public int currentPage;
	[HideInInspector]
	public  int previousPage;

	[System.Serializable]
	public class UIObject
	{
		public int mi_PageID;
		public GameObject mg_Object;
	}

	public UIObject[] _UIObject;
	[HideInInspector]
	public int mi_TotalCash  ;

	void Awake () 
	{
		_instance = this;
	}
	void Update()
	{
		// Pressing A on a keyboard also opens page 1.
		if (Input.GetKeyDown (KeyCode.A)) 
			RequesttoEnableUIObject (1);
	}
	void Start () 
	{

	}

	public void OnBtnClick(string Btn_Name)
	{
		switch (Btn_Name) 
		{
		case "Btn_Pause":
			RequesttoEnableUIObject (0);
			// Invoke counts scaled time, so the pause page has one second of normal time to
			// animate in before time stops.
			Invoke("StopTime",1f);
			break;
		case "Btn_Resume":
			// Time is restarted first, since iTween runs on scaled time by default and the exit
			// tween would not advance while it is 0. A StopTime still pending is cancelled.
			CancelInvoke("StopTime");
			Time.timeScale = 1f;
			RequesttoDisableUIObject(0);
			break;
		case "Btn_Retry":
			// timeScale outlives scene loads, so it is reset before reloading.
			Time.timeScale = 1f;
			Application.LoadLevel (Application.loadedLevel);
			break;
		case "Btn_Rate":
				Debug.Log("---- Btn_Tilt");
				RequesttoEnableUIObject(12);
			break;
		case "Btn_Back":
				Debug.Log("---- Btn_Back");
			// Each call hides every page first, so if several of these singletons exist, the last
			// matching call decides the page shown.
			if(Menuhandler.Instance!=null)
				RequesttoEnableUIObject (0);
			if(ModeSelection_Handler.Instance!=null)
				RequesttoEnableUIObject (3);
			if(PlayerHandler.Instance!=null)
				RequesttoEnableUIObject (4);
			break;

		case "Btn_Cancel":
				Debug.Log("----Btn_Cancel");
				RequesttoDisableUIObject(3);	
				break;

		case "Btn_Watch":
				Debug.Log("----Btn_Watch");
				break;

		case "Btn_Settings":
				Debug.Log("----Btn_Settings");
				RequesttoEnableUIObject(1);	
				break;

		case "Btn_Store":
				Debug.Log("----Btn_Store");
				RequesttoEnableUIObject(2);	
				break;
		case "Btn_Menu":
			Time.timeScale=1f;
			StaticVaraiables._SceneToLoad = "Menu_New";
			Application.LoadLevel("Loading");
				break;

		}
	}

	private void StopTime()
	{
		Time.timeScale = 0f;
	}

	public void RequesttoEnableUIObject(int PageID)
	{
		previousPage = currentPage;
		currentPage = PageID;

		 
		// Every registered object is switched off before the matching ones are turned on, so only
		// one page ID is visible at a time.
		foreach (UIObject m_UIobj in _UIObject) 
		{
			m_UIobj.mg_Object.SetActive (false);
		}

		foreach (UIObject m_UIobj in _UIObject) 
		{
			if (m_UIobj.mi_PageID == currentPage) 
			{
				Debug.Log ("currentPage ===="+currentPage);
				m_UIobj.mg_Object.SetActive (true);
				if (m_UIobj.mg_Object.GetComponent<PageAnimHandler> () != null) 
				{
					m_UIobj.mg_Object.GetComponent<PageAnimHandler>().Call_TweenIn ();
				}
				Debug.Log ("INSUDEEEE True" + m_UIobj.mg_Object);
			}
		}
	}

	public void RequesttoDisableUIObject(int PageID)
	{
		previousPage = currentPage;
		currentPage = PageID;

		foreach (UIObject m_UIobj in _UIObject) 
		{
			// Objects are not deactivated here; only their tween-out runs.
			if (m_UIobj.mi_PageID == currentPage && m_UIobj.mg_Object.GetComponent<PageAnimHandler> () != null) 
			{
				m_UIobj.mg_Object.GetComponent<PageAnimHandler>().Call_TweenOut ();
			}
		}
	}

	void DisabeleObj()
	{
	}
}
