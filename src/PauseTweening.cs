/*
 * Animates a pause panel with iTween. On enable it fills an image from 0 to 1, then after 0.15 s
 * slides a button group from y -250 up to 0. OutTweenPause plays this in reverse, sliding the
 * group out first and fading the image after.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseTweening : MonoBehaviour {

	//to handle btn  tweens  spread effect
  public Image mImg_Alpha;
   public RectTransform mrect_btnGroup;
	
	void OnEnable () 
	{
		// Moves the group below view before tweening, so the slide always starts from -250
		// wherever the last tween left it.
		mrect_btnGroup.anchoredPosition = new Vector2 (0,-250);
		
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1,  "time", 0.1,  "delay", 0,  "OnUpdate", "FadeEffect", "OnUpdateTarget", this.gameObject ));
		
		
		iTween.ValueTo(this.gameObject, iTween.Hash("from", -250, "to", 0,  "time", 0.1f,  "delay", 0.15,  "OnUpdate", "SlideBtnsEffect", "OnUpdateTarget", this.gameObject ));
		
		
	}
	
	void OnDisable () 
	{
		


	}
	

	void FadeEffect(float _value)
	{
		mImg_Alpha.fillAmount = _value;
		
	}
	
	void SlideBtnsEffect(float _value)
	{
		mrect_btnGroup.anchoredPosition = new Vector2 (0,_value);
		
	}
	
	public void OutTweenPause()
	{
		
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", -250,  "time", 0.1,  "delay", 0,  "OnUpdate", "SlideBtnsEffect", "OnUpdateTarget", this.gameObject ));
		
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0,  "time", 0.1f,  "delay", 0.15,  "OnUpdate", "FadeEffect", "OnUpdateTarget", this.gameObject, "OnComplete", "OutComplete", "OnCompleteTarget", this.gameObject ));

	}
	
	void OutComplete()
	{

	}
}
