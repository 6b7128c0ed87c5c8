/*
 * Toggles game sound on and off, storing the choice in PlayerPrefs and matching the button sprite
 * and label to it whenever the page opens or the button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settingspage : MonoBehaviour {

    public Sprite imSoundOn;

    public Sprite ImSoundOff;

    public GameObject _goSoundButton;

    public Text mtSoundTxt;

    public static Settingspage Instance;


    void OnEnable()
    {
        Instance = this;
        SetImages();
    }

    public void SoundButtonFunctionality()
    {
        // Only 0 and 1 switch; a missing key reads as 0, so the first press turns sound on, and
        // the listener volume changes only here.
        if (PlayerPrefs.GetInt(StaticVaraiables.SoundStatus) == 1)
        {
            PlayerPrefs.SetInt(StaticVaraiables.SoundStatus, 0);
            print("Sound off");
            AudioListener.volume = 0;
           
        }
        else if (PlayerPrefs.GetInt(StaticVaraiables.SoundStatus) == 0)
        {
            PlayerPrefs.SetInt(StaticVaraiables.SoundStatus, 1);
            print("Sound on");
            AudioListener.volume = 1;
        }

        SetImages();
    }
    void SetImages()
    {
        if (PlayerPrefs.GetInt(StaticVaraiables.SoundStatus) == 0)
        {
            _goSoundButton.GetComponent<Image>().sprite = ImSoundOff;
            mtSoundTxt.text = "SOUND OFF";
        }
        else
        {
            _goSoundButton.GetComponent<Image>().sprite = imSoundOn;
            mtSoundTxt.text = "SOUND ON";
        }
    }

}
