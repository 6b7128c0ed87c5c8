/*
 * Plays a one-shot entrance and exit tween on a single UI element, using iTween to slide it in
 * from off-screen, grow it from zero scale, fade its Image or Text alpha, or fill an Image. On
 * each enable the element is pushed to its hidden start state. Call_Anim then tweens it to its
 * resting values, and Reverse_Anim tweens it back out. The resting position is captured once in
 * Awake, so Set_InitialPos and Call_Anim both depend on mf_XVal and mf_YVal. Fade and fill tweens
 * report progress through callbacks that iTween finds by method name on this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweenHandler : MonoBehaviour {

	public enum e_EffectType
	{
		Slide,
		Scale,
		AlphaFade,
		ImageFill
	};

	public enum e_SlideFrom
	{
		None,
		Left,
		Right,
		Up,
		Down
	};

	[Header("EffectType :")]
	public e_EffectType m_EffectType;
	/// <summary>
	/// When set, an Image alpha fade runs alongside the main effect; this flag and mb_isBG both
	/// need an Image component on the object.
	/// </summary>
	public bool mb_WithAlphaFade;
	/// <summary>
	/// A background Image is hidden on enable, shown the moment Call_Anim starts and hidden again
	/// the moment Reverse_Anim starts, without delay or fade.
	/// </summary>
	public bool mb_isBG;
	public bool mb_PunchEffect;

	[Header("Slide From :")]
	public e_SlideFrom m_SlideFrom;

	[Header("Effect Details :")]
	public iTween.EaseType effectType;
	public iTween.LoopType loopType;
	/// <summary>
	/// Alpha that fades reach in Call_Anim, between 0 and 1.
	/// </summary>
	public float mf_AlphaVal;
	public float mf_Time;
	public float mf_Delay;
	/// <summary>
	/// Delay before the scale, fade and fill exits in Reverse_Anim; the slide exit starts at once.
	/// </summary>
	public float mf_RevDelay;
	/// <summary>
	/// Resting local position, overwritten in Awake, so values typed in the Inspector are replaced.
	/// </summary>
	public float mf_XVal;
	public float mf_YVal;
	/// <summary>
	/// Target fill for ImageFill, from 0 to 1.
	/// </summary>
	public float mf_FillVal;
	public bool mb_IsText = false;
	public Color mc_Originalcolor = Color.white;
	// Use this for initialization
	void Awake()
	{
		// Awake runs before the first OnEnable, so this records the resting position before
		// Set_InitialPos moves the element away.
		Vector3 v3Temp = GetComponent<RectTransform> ().localPosition;
		mf_XVal = v3Temp.x;
		mf_YVal = v3Temp.y;
	}
	void OnEnable()
	{
		// Runs on every activation, so an element shown again starts from its hidden state and
		// needs another Call_Anim to appear.
		Set_InitialPos();
	}

	void Set_InitialPos()
	{
		if (m_EffectType == e_EffectType.Slide) 
		{
			Vector3 v3Temp = GetComponent<RectTransform> ().localPosition;
			// Offsets are relative to the current position: a Left element resting at x 200 starts
			// at x -800, and Call_Anim brings it back to 200.
			if (m_SlideFrom == e_SlideFrom.Left)
				v3Temp.x -= 1000;
			else if (m_SlideFrom == e_SlideFrom.Right)
				v3Temp.x += 1000;
			else if (m_SlideFrom == e_SlideFrom.Up)
				v3Temp.y += 1000;
			else if (m_SlideFrom == e_SlideFrom.Down)
				v3Temp.y -= 1000;
			
			GetComponent<RectTransform> ().localPosition = v3Temp;
		}
		else if (m_EffectType == e_EffectType.Scale)
		{
			// Zero scale leaves the element invisible until the Scale tween grows it to 1.
			transform.localScale = new Vector3 (0, 0, 0);
		}
		else if(m_EffectType == e_EffectType.AlphaFade)
		{
			if (mb_IsText) 
			{
				// The color is kept so only alpha is zeroed; the fade callbacks leave red, green
				// and blue as they are.
				mc_Originalcolor = gameObject.GetComponent<Text> ().color;
				GetComponent<Text> ().color = new Color (mc_Originalcolor.r, mc_Originalcolor.g, mc_Originalcolor.b, 0);
			} 
			else 
			{
				mc_Originalcolor = gameObject.GetComponent<Image> ().color;
				GetComponent<Image> ().color = new Color (mc_Originalcolor.r, mc_Originalcolor.g, mc_Originalcolor.b, 0);
			}
		}
		else if(m_EffectType == e_EffectType.ImageFill)
		{
			// An empty fill, which Call_Anim raises to mf_FillVal through ChangeVal.
			gameObject.GetComponent<Image>().fillAmount = 0;
		}

		if (mb_WithAlphaFade) {
			mc_Originalcolor = gameObject.GetComponent<Image> ().color;
			GetComponent<Image> ().color = new Color (mc_Originalcolor.r, mc_Originalcolor.g, mc_Originalcolor.b, 0);
		}

		if (mb_isBG) {
			GetComponent<Image> ().enabled = false;
		}
	}

	public void Call_Anim()
	{
		if (m_EffectType == e_EffectType.Slide) 
		{

			switch (m_SlideFrom) 
			{
			case e_SlideFrom.Left:
					// Only x is tweened, so Left and Right slides finish at the recorded x and
					// leave y where it is.
					iTween.MoveTo (gameObject, iTween.Hash ("x", mf_XVal, "looptype", loopType, "Time", mf_Time, "easeType", effectType, "islocal", true, "delay", mf_Delay));
					break;
			case e_SlideFrom.Right:
					iTween.MoveTo (gameObject, iTween.Hash ("x", mf_XVal, "looptype", loopType, "Time", mf_Time, "easeType", effectType, "islocal", true, "delay", mf_Delay));
				break;
			case e_SlideFrom.Up:
					// Up and Down tween only y, back to the recorded y.
					iTween.MoveTo (gameObject, iTween.Hash ("y", mf_YVal, "looptype", loopType, "Time", mf_Time, "easeType", effectType, "islocal", true, "delay", mf_Delay));
				break;
			case e_SlideFrom.Down:
					iTween.MoveTo (gameObject, iTween.Hash ("y", mf_YVal, "looptype", loopType, "Time", mf_Time, "easeType", effectType, "islocal", true, "delay", mf_Delay));
				break;
			}
		}
		else if (m_EffectType == e_EffectType.Scale)
		{
			// Grows from the zero scale set on enable to full size.
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 1f, "y", 1f, "Time", mf_Time, "delay", mf_Delay, "looptype", loopType, "islocal", true, "easetype", effectType));
		}
		else if (m_EffectType == e_EffectType.AlphaFade) 
		{
			if (mb_IsText) {
				// Fade time is mf_Time less 0.1, so with mf_Time 0.5 the alpha climbs for 0.4
				// seconds; TextFade applies each step and OnTextFadeComplete pins the final alpha.
				iTween.ValueTo (gameObject, iTween.Hash ("from", gameObject.GetComponent<Text> ().color.a, "to", mf_AlphaVal, "Time", mf_Time-0.1f, "delay", mf_Delay, "easetype", effectType, "onupdate", "TextFade", "oncomplete", "OnTextFadeComplete", "oncompletetarget", gameObject));
			} else {
				iTween.ValueTo (gameObject, iTween.Hash ("from", gameObject.GetComponent<Image> ().color.a, "to", mf_AlphaVal, "Time", mf_Time-0.1f, "delay", mf_Delay, "easetype", effectType, "onupdate", "SpriteFade", "oncomplete", "OnSpriteFadeComplete", "oncompletetarget", gameObject));

			}
		}
		else if (m_EffectType == e_EffectType.ImageFill)
		{
			// Tweens a bare number from 0 to mf_FillVal; ChangeVal writes each step into the Image
			// fill.
			iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", mf_FillVal, "looptype", loopType, "Time", mf_Time, "easeType", effectType, "delay", mf_Delay, "onupdate", "ChangeVal"));
		}

		if (mb_WithAlphaFade) 
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", gameObject.GetComponent<Image>().color.a, "to", mf_AlphaVal, "Time", mf_Time-0.1f, "delay", mf_Delay, "easetype", effectType, "onupdate", "SpriteFade", "oncomplete", "OnSpriteFadeComplete", "oncompletetarget", gameObject));
		}

		if (mb_isBG) {
			// Shown immediately, not after mf_Delay.
			GetComponent<Image> ().enabled = true;
		}
	}

	/// <summary>
	/// iTween reaches this by name, like the fade callbacks, so renaming any of them silently stops
	/// the update.
	/// </summary>
	void ChangeVal(float newVal)
	{
		gameObject.GetComponent<Image>().fillAmount = newVal;
	}


	public void TextFade(float value)
	{
		gameObject.GetComponent<Text> ().color = new Color (gameObject.GetComponent<Text> ().color.r, gameObject.GetComponent<Text> ().color.g, gameObject.GetComponent<Text> ().color.b, value);
	}

	public void OnTextFadeComplete()
	{
		// Sets the exact target alpha, since the last update step may stop short of it.
		gameObject.GetComponent<Text> ().color = new Color (gameObject.GetComponent<Text> ().color.r, gameObject.GetComponent<Text> ().color.g, gameObject.GetComponent<Text> ().color.b, mf_AlphaVal);
	}

	public void SpriteFade(float value)
	{
		gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r, gameObject.GetComponent<Image>().color.g, gameObject.GetComponent<Image>().color.b, value); 
	}

	public void OnSpriteFadeComplete()
	{
		gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r, gameObject.GetComponent<Image>().color.g, gameObject.GetComponent<Image>().color.b, mf_AlphaVal); 
	}

	/// <summary>
	/// Exit completion: leaves the image fully transparent whatever alpha the exit tween aimed at.
	/// </summary>
	public void OnSpriteFadeReverseComplete()
	{
		gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r, gameObject.GetComponent<Image>().color.g, gameObject.GetComponent<Image>().color.b, 0); 
	}

	public void OnTextFadeReverseComplete()
	{
		gameObject.GetComponent<Text> ().color = new Color (gameObject.GetComponent<Text> ().color.r, gameObject.GetComponent<Text> ().color.g, gameObject.GetComponent<Text> ().color.b, 0);
	}

	/// <summary>
	/// Exits use fixed timings for slides and scale, 0.1 seconds linear, while fades and fill keep
	/// mf_Time and effectType.
	/// </summary>
	public void Reverse_Anim()
	{
		if (m_EffectType == e_EffectType.Slide) 
		{
			switch (m_SlideFrom) 
			{
			case e_SlideFrom.Left:
				// The target is an absolute local x of -1000, not the rest position less 1000, so
				// an element resting at x 200 ends its exit at -1000.
				iTween.MoveTo (gameObject, iTween.Hash ("x", -1000, "looptype", loopType, "Time", 0.1, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0));
				break;
			case e_SlideFrom.Right:
				iTween.MoveTo (gameObject, iTween.Hash ("x", 1000, "looptype", loopType, "Time", 0.1, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0));
				break;
			case e_SlideFrom.Up:
				iTween.MoveTo (gameObject, iTween.Hash ("y", 1000, "looptype", loopType, "Time", 0.1, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0));
				break;
			case e_SlideFrom.Down:
				iTween.MoveTo (gameObject, iTween.Hash ("y", -1000, "looptype", loopType, "Time", 0.1, "easeType", iTween.EaseType.linear, "islocal", true, "delay", 0));
				break;
			}
		}
		else if (m_EffectType == e_EffectType.Scale)
		{
			// Shrinks to zero over 0.1 seconds after mf_RevDelay.
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 0, "y", 0, "Time", 0.1f, "delay", mf_RevDelay, "looptype", loopType, "islocal", true, "easetype", iTween.EaseType.linear));

		}
		else if (m_EffectType == e_EffectType.AlphaFade)
		{
			if (mb_IsText)
			{
				// Text fades to alpha 0 and OnTextFadeReverseComplete pins it there.
				iTween.ValueTo (gameObject, iTween.Hash ("from", gameObject.GetComponent<Text> ().color.a, "to", 0, "Time", mf_Time, "delay", mf_RevDelay, "easetype", effectType, "onupdate", "TextFade", "oncomplete", "OnTextFadeReverseComplete", "oncompletetarget", gameObject));
			}
			else 
			{
				// The image fades to alpha 0 like the text, and OnSpriteFadeReverseComplete pins it there.
				iTween.ValueTo (gameObject, iTween.Hash ("from", gameObject.GetComponent<Image> ().color.a, "to", 0, "Time", mf_Time, "delay", mf_RevDelay, "easetype", effectType, "onupdate", "SpriteFade", "oncomplete", "OnSpriteFadeReverseComplete", "oncompletetarget", gameObject));
			}
		}
		else if (m_EffectType == e_EffectType.ImageFill)
		{
			// Drains the fill from mf_FillVal back to 0 through ChangeVal.
			iTween.ValueTo (gameObject, iTween.Hash ("from", mf_FillVal, "to", 0, "looptype", loopType, "Time", mf_Time, "easeType", effectType, "delay", mf_RevDelay, "onupdate", "ChangeVal"));
		}
			

		if (mb_WithAlphaFade) 
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", gameObject.GetComponent<Image>().color.a, "to", 0, "Time", mf_Time, "delay", mf_RevDelay, "easetype", effectType, "onupdate", "SpriteFade", "oncomplete", "OnSpriteFadeReverseComplete", "oncompletetarget", gameObject));
		}

		if (mb_isBG) {
			// Hidden at once, before any delayed exit tween has run.
			GetComponent<Image> ().enabled = false;
		}
	}
}
