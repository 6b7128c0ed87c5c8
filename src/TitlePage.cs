/*
 * Animates the title screen: the main image bounces in on open, a glitch image flashes at random
 * intervals, and the text pulses from gray to black.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitlePage : MonoBehaviour {

    public GameObject GlitchImage;

    public GameObject MainImg;

    private Color Mycolor;

    public Text MyText;
    void Start()
    {
        Mycolor = MyText.color;
    }

    void OnEnable()
    {
        iTween.MoveFrom(MainImg, iTween.Hash("x", 700, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "delay", 0.2f, "islocal", true));
        StartCoroutine(GlitchingEffect());
    }

    void Update()
    {
        if(MyText!=null)
        {
            LerpColor();
        }
    }

    IEnumerator GlitchingEffect()
    {
        // Each cycle waits 1 to 2 seconds, shows the glitch for 0.3 seconds, then starts a fresh
        // coroutine; disabling the object ends the loop and OnEnable starts a new one.
        float Val = Random.Range(1f, 2f);
        yield return new WaitForSeconds(Val);
        GlitchImage.SetActive(true);
        iTween.ShakePosition(GlitchImage, iTween.Hash("x", 2f, "time", 0.1f, "oncompletetarget", gameObject, "oncomplete", "Disable"));
        yield return new WaitForSeconds(0.3f);
        GlitchImage.SetActive(false);
        StartCoroutine(GlitchingEffect());
    }


    void LerpColor()
    {
        // PingPong gives a 2-second cycle: gray at 0 s, black at 1 s, gray again at 2 s.
        Mycolor = Color.Lerp(Color.gray, Color.black, Mathf.PingPong(Time.time, 1));
        MyText.color = Mycolor;
    }

}
