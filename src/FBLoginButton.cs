/*
 * Drives a Facebook button whose public flags choose login, share, invite or ask-for-lives
 * behaviour. A tap through OnMouseDown or extClick runs AfterClick half a second later. When the
 * player is logged out, AfterClick sets FBMainMenu flags so the intended action follows login,
 * then raises LoginEvent. While enabled, the button listens to FBMainMenu.LoggedInEvent to update
 * its label and hide itself after login.
 */
using UnityEngine;

public class FBLoginButton : MonoBehaviour {


	public TextMesh LoginText;
	public GameObject[] RefBtn;
	public bool IsAskForLives;
	public bool IsShare;
	public bool IsBeatShare;
	public bool IsFactShare;
	
	public bool ShouldBeActive;
	public bool InviteFbShare;
	public bool InviteOnly;
	public bool ShowFriendsOnLoggedIn;
	
	public delegate void Login();
	/// <summary>
	/// Raised to start login, and also when a logged-in button has no share, lives or invite mode
	/// set.
	/// </summary>
	public static event Login LoginEvent;
	public static FBLoginButton Obj;
	void Awake()
	{
		Obj=this;
	}
	// Use this for initialization
	void Start () {
        LoggedInEventHandler(FB.IsLoggedIn);
	}

	void openLvlselection()
	{
		if(PlusButtonsAPIExample.mee)
		{
			PlusButtonsAPIExample.mee.HideButtons();
		}
	}
	/// <summary>
	/// Only shareOnly and FBConnect_Login do anything; any other value, including the default, is
	/// ignored.
	/// </summary>
	public void extClick(string clickType="aa"){
		if(clickType=="shareOnly")
		{
			IsShare=true;
			Invoke("AfterClick",0.5f);
		}
		else if(clickType=="FBConnect_Login")
		{
			IsShare=false;
			Invoke("AfterClick",0.5f);
		}
	}
	
	void AfterClick()
	{
        // Taps are ignored while the Facebook popup is open.
        if (FBMainMenu.IsFBPopupOpened)
        {
            return;
        }

        Debug.Log(" fb : " + FB.IsLoggedIn);
        if (!FB.IsLoggedIn)
        {
            if (IsShare)
            {
                // These flags queue the chosen action for FBMainMenu to run once login completes.
                FBMainMenu.IsShareOnLoggedIn = true;
            }

            if (IsAskForLives)
            {
                FBMainMenu.OpenPopupOnLoggedIn = true;
            }
            if (ShowFriendsOnLoggedIn)
            {
                FBMainMenu.ShoouldShowScores = true;
            }
            if (LoginEvent != null)
            {
                LoginEvent();
            }
        }
        else
        {
            if (IsAskForLives)
            {
                if (FBMainMenu.IsFBPopupOpened)
                {
                    return;
                }
            }
            else if (IsShare)
            {
                if (!InviteFbShare)
                {
                    // Beat and fact shares only log here; a plain share calls ShareLevelComplete.
                    if (!IsBeatShare && !IsFactShare)
                    {
                        FBMainMenu.Instance.ShareLevelComplete();
                    }
                    Debug.Log("sharing..");
                }
                else
                {
                    Debug.Log("invitesharing..");
                    FBMainMenu.Instance.InviteShare(); 
                }
            }
            //empty state for invite popup
            else if (InviteOnly)
            {
            }
            else
            {
                if (LoginEvent != null)
                {
                    LoginEvent();
                }
            }
        }
	}
	void OnMouseDown()
	{
        // The 0.5-second delay matches the punch animation, so the action follows the press
        // effect.
        if (!gameConfigs.IsSubscribePopupOpened)
        {


            iTween.PunchScale(gameObject, iTween.Hash("x", 0.2, "y", 0.2, "time", 0.5));
            Invoke("AfterClick", 0.5f);
        }
	}
	
	private void OnEnable()
	{
		FBMainMenu.LoggedInEvent += LoggedInEventHandler;
	}
	
	private void OnDisable()
	{
		// Removed in both OnDisable and OnDestroy; removing a handler that is not attached has no
		// effect.
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}
	
	private void OnDestroy()
	{
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}

	private void LoggedInEventHandler(bool isLoggedIn)
	{
        if (!LoginText)
        {
            return;
        }
		// When logged in, an ask-for-lives button reads Get Lives, a share button reads Share It,
		// and any other reads Disconnect.
		if (isLoggedIn)
		{
			if(IsAskForLives)
			{
				LoginText.text = "Get Lives";
			}
			else if(IsShare)
			{
				LoginText.text = "Share It";
			}
			else
			{
				LoginText.text = "Disconnect";
			}
			
			if(gameObject.activeInHierarchy && (!ShouldBeActive))
			{
				// The empty branch keeps the button visible in the Menu scene when it has
				// reference buttons; anywhere else it hides after login unless ShouldBeActive is
				// set.
				if(RefBtn.Length>0 && Application.loadedLevelName == "Menu")
				{
				}
				else
				{
					gameObject.SetActive(false);
				}
			}
			
		}
		else
		{
            // A logged-out share button keeps its current text; IsAskForLives then overrides the
            // label with Get Lives.
            if (!IsShare)
            {
                LoginText.text = "Connect";
            }
			if(IsAskForLives)
			{
				LoginText.text = "Get Lives";
			}
		}
	}
	
	
}
