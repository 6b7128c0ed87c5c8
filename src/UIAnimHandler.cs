/*
 * Plays page entrance and exit animations by page number without switching objects on or off:
 * every registered object whose page ID matches gets its PageAnimHandler tweened in or out. Each
 * enable replays the entrance for mi_CurrentPageID.
 */
using UnityEngine;

public class UIAnimHandler : MonoBehaviour {

	[System.Serializable]
	public class UIObject
	{
		public int mi_PageID;
		public GameObject mg_Object;
	}

	public UIObject[] _UIObject;
	public static UIAnimHandler _instance;

	private int previousPage;
	private int currentPage;
	[HideInInspector]
	public int mi_CurrentPageID;
	void Awake () 
	{
		_instance = this;
	}

	void OnEnable()
	{
		Call_EnablePage (mi_CurrentPageID);
	}

	public void Call_EnablePage(int PageID)
	{
		previousPage = currentPage;
		currentPage = PageID;
		foreach (UIObject m_UIobj in _UIObject) 
		{
			// Several objects may share one ID and all of them animate; objects without a
			// PageAnimHandler are skipped.
			if (m_UIobj.mi_PageID == currentPage && m_UIobj.mg_Object.GetComponent<PageAnimHandler> () !=null) 
			{
				m_UIobj.mg_Object.GetComponent<PageAnimHandler>().Call_TweenIn ();
			}
		}
	}

	public void Call_DisablePage(int PageID)
	{
		previousPage = currentPage;
		currentPage = PageID;
		foreach (UIObject m_UIobj in _UIObject) 
		{
			if (m_UIobj.mi_PageID == currentPage && m_UIobj.mg_Object.GetComponent<PageAnimHandler> () != null) 
			{
				m_UIobj.mg_Object.GetComponent<PageAnimHandler>().Call_TweenOut ();
			}
		}
	}
}
