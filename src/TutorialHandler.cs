/*
 * Runs the tutorial as a numbered sequence held in Step. TutorialSteps shows the text and an
 * iTween-animated hand pointer for the current Step, placed in the canvas's local space. Steps 1
 * to 7 advance when TutorialControls recognises the matching gesture and calls TutorialSteps;
 * steps 10 to 14 advance through OKPressed, and each of those cases moves Step on by itself. Step
 * 13 shows the completion message and may show an ad, and step 14 records TutorialDone in
 * PlayerPrefs and loads the menu through the loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class TutorialHandler : MonoBehaviour {

    public static TutorialHandler Instance;
    public Text TutorialTxt;
    public GameObject ContinueBtn;
	/// <summary>
	/// The current tutorial stage, from 1 to 14. It is written here and by TutorialControls, and
	/// TutorialSteps reads it to choose its case.
	/// </summary>
	public int Step=1;
	public GameObject Hand_Img;

	// Use this for initialization
	void Awake () {

        // Assigned in Awake, before the Start methods run, so other scripts can use Instance in
        // their own Start.
        Instance = this;
	}

    void Start()
    {
        TutorialTxt.text = "WELCOME TO BOXING 3D - REAL PUNCH GAMES TUTORIAL";   
        // The delay keeps the welcome text on screen for 2 s before the step 1 prompt replaces it.
        Invoke("ShowFirstStep",2);

        if (AdsManager.myScript != null)
        {
            // Passes the stored Carrer_AI value to the ad call; GetInt returns 0 if the key was
            // never saved.
            AdsManager.myScript.IngameAd(PlayerPrefs.GetInt("Carrer_AI"));
        }
    }

    void ShowFirstStep()
    {
        TutorialSteps();
    }

    /// <summary>
    /// Each case sets up the text and pointer for the given Step. Cases 1 to 9 leave Step
    /// unchanged, while cases 10 to 13 raise Step by one so that the next call shows the following
    /// screen.
    /// </summary>
    public void TutorialSteps()
    {
        switch (Step)
        {
            case 1:
                TutorialTxt.text = "TAP ANYWHERE ON SCREEN TO LAND A CROSS PUNCH";
                Hand_Img.SetActive(true);
                Hand_Img.transform.localPosition = new Vector3(0, -135, 0);                
                iTween.PunchScale(Hand_Img, iTween.Hash("x", -1, "y", -1, "time", 1, "looptype", iTween.LoopType.loop));                
                break;
            case 2:
                TutorialTxt.text = "SWIPE UP ON RIGHT SCREEN TO LAND A RIGHT UPPERCUT";
                Hand_Img.SetActive(true);
                // Removes the looping PunchScale from step 1 so that it stops scaling the pointer
                // while the MoveAdd loop below runs.
                if(Hand_Img.GetComponent<iTween>())
                {
                    Destroy(Hand_Img.GetComponent<iTween>());
                }
                Hand_Img.transform.localPosition = Vector3.zero;
                Hand_Img.transform.localPosition = new Vector3(314, -167, 0);                
                // MoveAdd shifts the pointer 200 units in y over 2 s, and the loop type restarts
                // it from the beginning, which gives a repeated swipe motion.
                iTween.MoveAdd(Hand_Img, iTween.Hash("y", 200, "time", 2, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
                break;
            case 3:
                TutorialTxt.text = "SWIPE UP ON LEFT SCREEN TO LAND A LEFT UPPERCUT";
                Hand_Img.SetActive(true);
                Hand_Img.transform.localPosition = Vector3.zero;
                Hand_Img.transform.localPosition = new Vector3(-314, -167, 0);
                iTween.MoveAdd(Hand_Img, iTween.Hash("y", 167, "time", 2, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
                break;
            case 4:
                Hand_Img.SetActive(true);
                TutorialTxt.text = "SWIPE RIGHT ON RIGHT SCREEN TO LAND A RIGHT HOOK";
                Hand_Img.transform.localPosition = new Vector3(132, 80, 0);
                // Cases 1 to 3 never set rotation. From here on, each case either sets its own
                // rotation or keeps the last one: case 7 keeps case 6's -180, and cases 11 and 12
                // keep case 10's 0.
                Hand_Img.transform.localRotation = Quaternion.Euler(0, 0,-90);
				iTween.MoveAdd(Hand_Img, iTween.Hash("y", 200, "time", 2, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
                break;
            case 5:
                Hand_Img.SetActive(true);
                TutorialTxt.text = "SWIPE LEFT ON LEFT SCREEN TO LAND A LEFT HOOK";
                Hand_Img.transform.localPosition = new Vector3(-172, 80, 0);
                Hand_Img.transform.localRotation = Quaternion.Euler(0, 0, -90);
                iTween.MoveAdd(Hand_Img, iTween.Hash("y", -200, "time", 2, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
                break;
            case 6:
                Hand_Img.SetActive(true);
                TutorialTxt.text = "SWIPE DOWN ON RIGHT SCREEN TO LAND A RIGHT OVERHAND";
                Hand_Img.transform.localPosition = new Vector3(314, 80, 0);
                Hand_Img.transform.localRotation = Quaternion.Euler(0, 0, -180);
                iTween.MoveAdd(Hand_Img, iTween.Hash("y", 200, "time", 2, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
                break;
           case 7:
                Hand_Img.SetActive(true);
                TutorialTxt.text = "SWIPE DOWN ON LEFT SCREEN TO LAND A LEFT OVERHAND";
                Hand_Img.transform.localPosition = new Vector3(-335, 80, 0);                
                iTween.MoveAdd(Hand_Img, iTween.Hash("y", 150, "time", 2, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
                break;
           case 8:
                Hand_Img.SetActive(true);
                TutorialTxt.text = "PRESS THE DODGE BUTTON TO DODGE THE OPPONENT'S PUNCH";
                // Removes the MoveAdd loop left from the swipe steps before the pointer switches
                // back to a PunchScale pulse.
                if (Hand_Img.GetComponent<iTween>())
                {
                    Destroy(Hand_Img.GetComponent<iTween>());
                }
                Hand_Img.transform.localPosition = new Vector3(-333, -202, 0);
                Hand_Img.transform.localRotation = Quaternion.Euler(0, 0, -327);
                iTween.PunchScale(Hand_Img, iTween.Hash("x", -1, "y", -1, "time", 1, "looptype", iTween.LoopType.loop));                
                break;
            case 9:
                Hand_Img.SetActive(true);
                TutorialTxt.text = "PRESS THE BLOCK BUTTON TO BLOCK THE OPPONENT'S PUNCH";
                Hand_Img.transform.localPosition = new Vector3(-329, -270, 0);
                Hand_Img.transform.localRotation = Quaternion.Euler(0, 0, 33);
                iTween.PunchScale(Hand_Img, iTween.Hash("x", -1, "y", -1, "time", 1, "looptype", iTween.LoopType.loop));
                break;
            case 10:
                Hand_Img.SetActive(true);
                TutorialTxt.text = "The Yellow Bar Indicates Player and AI Health";
				Hand_Img.transform.localRotation = Quaternion.Euler(0, 0, 0);
				Hand_Img.transform.localPosition = new Vector3(-133, 173, 0);
				iTween.PunchScale(Hand_Img, iTween.Hash("x", -1, "y", -1, "time", 1, "looptype", iTween.LoopType.loop));
				// Step is advanced inside the case, so this screen waits for OKPressed, which
				// calls TutorialSteps again and shows case 11.
				Step = 11;
                break;
            case 11:
                Hand_Img.SetActive(true);
                TutorialTxt.text = "The Blue Bar Indicates Player and AI Stamina You cant land Punch With Low Stamina";
                Hand_Img.transform.localPosition = new Vector3(-292, 159, 0);
                iTween.PunchScale(Hand_Img, iTween.Hash("x", -1, "y", -1, "time", 1, "looptype", iTween.LoopType.loop));
                Step = 12;
                break;
            case 12:
                Hand_Img.SetActive(true);
                TutorialTxt.text = "Increase Stamina By Blocking Opponents Punches";
                Hand_Img.transform.localPosition = new Vector3(-292, 159, 0);
                iTween.PunchScale(Hand_Img, iTween.Hash("x", -1, "y", -1, "time", 1, "looptype", iTween.LoopType.loop));
                Step = 13;
                break;
            case 13:
                 TutorialTxt.text = "CONGRATULATIONS...TUTORIAL SUCCESSFULLY COMPLETED PRESS OK BUTTON TO CONTINUE";
                 Hand_Img.SetActive(false);
                 Step = 14;
				
				// Shows the completion ad only if an AdsManager exists, using the same Carrer_AI
				// key as Start.
				if (AdsManager.myScript != null)
				{
					AdsManager.myScript.LevelCompAd(PlayerPrefs.GetInt("Carrer_AI"));
				}
                break;
            case 14:
                Debug.Log("SCENE LOAD");
                // Stores Menu_New as the scene to load and then loads LoadingScene. A non-async
                // LoadScene completes on a later frame, so the SetActive and PlayerPrefs lines
                // after it still run.
                StaticVaraiables.TutotialPageNo = 1;
                StaticVaraiables._SceneToLoad = "Menu_New";
                SceneManager.LoadScene("LoadingScene");
                Hand_Img.SetActive(false);
                PlayerPrefs.SetInt("TutorialDone", 1);
                break;
        }
    }

	/// <summary>
	/// Forwards the OK press only at Steps 10 to 14, so at any other Step the button does nothing
	/// and cannot skip the gesture steps. Because cases 10 to 13 advance Step, five presses walk
	/// from 10 to 14, and the fifth press loads the menu.
	/// </summary>
	public void OKPressed()
	{
        Debug.Log("OK PRESSED" + Step);

        if (Step == 10)
        {
            TutorialSteps();
        }
        else if (Step == 11)
        {
            TutorialSteps();
        }
        else if (Step == 12)
        {
            TutorialSteps();
        }
        else if (Step == 13)
        {
            TutorialSteps();
        }
        else if (Step == 14)
        {
            TutorialSteps();
        }
	}


}
