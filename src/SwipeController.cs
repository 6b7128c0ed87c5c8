/*
 * Turns a single touch into a swipe direction or a tap, stores it in the public Swipe_Direction
 * and Tap_Status fields, then calls Player_InputState on the tutorial or boxer controller so it
 * can read them. Update polls only touch input, and Swipe_Mouse does the same for the mouse when
 * something calls it. Every dispatch runs in the same order: set a field, notify the receiver,
 * then call DefaultState. The receiver must therefore read the fields during the Player_InputState
 * call, because they are cleared right after.
 */
using UnityEngine;

public class SwipeController : MonoBehaviour 
{

	/// <summary>
	/// Set in Awake, so it points to whichever instance woke last.
	/// </summary>
	public static SwipeController Instance;

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;

	/// <summary>
	/// Minimum drag distance in screen pixels before movement counts as a swipe rather than a tap.
	/// </summary>
	public float SwipeLength;


	public Touchpad Touch_Pad;
	public Swipe Swipe_Direction;
	public Tap Tap_Status;




	/// <summary>
	/// start_time and end_time come from realtimeSinceStartup, so a touch's length is not affected
	/// by timeScale.
	/// </summary>
	private float start_time;
	private float end_time;
	private float TouchTime;

	void Awake () 
	{
		Instance = this;
	}

	void Update () 
	{
		Swipe_Touch ();
	}

	public void TouchPad_Left () 
	{
		Touch_Pad = Touchpad.Left;
	}

	public void TouchPad_Right () 
	{
		Touch_Pad = Touchpad.Right;
	}

	/// <summary>
	/// Clears all three input fields, so each gesture is seen once by the receiver.
	/// </summary>
	public void DefaultState () 
	{
		Swipe_Direction = Swipe.None;
		Touch_Pad = Touchpad.None;
		Tap_Status = Tap.None;
	}

	public void Swipe_Mouse () 
	{

		if(Input.GetMouseButtonDown(0) ) {

			firstPressPos = new Vector2( Input.mousePosition.x, Input.mousePosition.y);

		}
		if(Input.GetMouseButtonUp(0) )  {
			
			secondPressPos = new Vector2( Input.mousePosition.x, Input.mousePosition.y);

			currentSwipe = new Vector2( secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

			// After normalising, a swipe is Up or Down only if |x| < 0.5, which is within 30
			// degrees of vertical, and Left or Right only if |y| < 0.5. For example, a drag of
			// (30, 100) becomes (0.29, 0.96) and is Up, while (70, 70) becomes (0.71, 0.71), fits
			// no band and is ignored.
			if( currentSwipe.magnitude > SwipeLength ){

				currentSwipe.Normalize();

				if( currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
				{
					Swipe_Direction = Swipe.Up;

					if (TutorialControls.Instance != null) 
					{
						TutorialControls.Instance.Player_InputState ();
					} 
					else if (BoxerControls.Instance != null) 
					{
						BoxerControls.Instance.Player_InputState ();
					}
					// The four bands do not overlap, so at most one of these blocks fires per
					// release even though they are separate ifs.
					Instance.DefaultState ();
				}
				if( currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
				{
					Swipe_Direction = Swipe.Down;

					if (TutorialControls.Instance != null) 
					{
						TutorialControls.Instance.Player_InputState ();
					} 
					else if (BoxerControls.Instance != null) 
					{
						BoxerControls.Instance.Player_InputState ();
					}
					Instance.DefaultState ();
				}
				if( currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					Swipe_Direction = Swipe.Left;

					if (TutorialControls.Instance != null) 
					{
						TutorialControls.Instance.Player_InputState ();
					} 
					else if (BoxerControls.Instance != null) 
					{
						BoxerControls.Instance.Player_InputState ();
					}
					Instance.DefaultState ();
				}
				if( currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					Swipe_Direction = Swipe.Right;

					if (TutorialControls.Instance != null) 
					{
						TutorialControls.Instance.Player_InputState ();
					} 
					else if (BoxerControls.Instance != null) 
					{
						BoxerControls.Instance.Player_InputState ();
					}
					Instance.DefaultState ();
				}

			}
			else {
				// A release shorter than SwipeLength is a tap. This branch checks BoxerControls
				// before TutorialControls, the reverse of the swipe branches.
				Tap_Status = Tap.TapOn;
				Swipe_Direction = Swipe.None;
				if (BoxerControls.Instance != null) 
				{
					BoxerControls.Instance.Player_InputState ();
				} 
				else 
				{
					TutorialControls.Instance.Player_InputState ();
				}
				Instance.DefaultState ();
			}
		}

	}

	public void Swipe_Touch () 
	{
		// Only the first touch is read; other fingers are ignored.
		if (Input.touches.Length > 0) 
		{
			Touch t = Input.GetTouch (0);

			if (t.phase == TouchPhase.Began) 
			{
				firstPressPos = new Vector2 (t.position.x, t.position.y);
			
				start_time = Time.realtimeSinceStartup;
			} 
			if (t.phase == TouchPhase.Ended) 
			{ 
				end_time = Time.realtimeSinceStartup;

				// start minus end is negative, so >= -0.25 means the touch lasted at most 0.25 s.
				// For example, a touch that began at 10.0 and ended at 10.2 gives -0.2 and counts
				// as a tap.
				TouchTime = start_time - end_time;

				Debug.Log("TAPPEDDDD"+ TouchTime);

				if (TouchTime >= -0.25f) 
				{
					Tap_Status = Tap.TapOn;
					Swipe_Direction = Swipe.None;
					if (TutorialControls.Instance != null) 
					{
						TutorialControls.Instance.Player_InputState ();
					} 
					else if (BoxerControls.Instance != null) 
					{
						BoxerControls.Instance.Player_InputState ();
					}
					Instance.DefaultState ();
				}
			}

			// Swipes are detected while the finger is still moving, measured from the touch's
			// Began position, as soon as the distance passes SwipeLength.
			if (t.phase==TouchPhase.Moved)
			{
				secondPressPos = new Vector2(t.position.x, t.position.y);   

				// The Vector3 is converted implicitly to the Vector2 field, so z is dropped.
				currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				if( currentSwipe.magnitude > SwipeLength )
				{
				
					currentSwipe.Normalize();
				
					if( currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
					{
						Swipe_Direction = Swipe.Up;

						if (TutorialControls.Instance != null) 
						{
							TutorialControls.Instance.Player_InputState ();
						} 
						else if (BoxerControls.Instance != null) 
						{
							BoxerControls.Instance.Player_InputState ();
						}
						Instance.DefaultState ();
					}

					if( currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
					{
						Swipe_Direction = Swipe.Down;

						if (TutorialControls.Instance != null) 
						{
							TutorialControls.Instance.Player_InputState ();
						} 
						else if (BoxerControls.Instance != null) 
						{
							BoxerControls.Instance.Player_InputState ();
						}
						Instance.DefaultState ();
					}

					if( currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
					{
						Swipe_Direction = Swipe.Left;

						if (TutorialControls.Instance != null) 
						{
							TutorialControls.Instance.Player_InputState ();
						} 
						else if (BoxerControls.Instance != null) 
						{
							BoxerControls.Instance.Player_InputState ();
						}
						Instance.DefaultState ();
					}

					if( currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
					{
						Swipe_Direction = Swipe.Right;

						if (TutorialControls.Instance != null) 
						{
							TutorialControls.Instance.Player_InputState ();
						} 
						else if (BoxerControls.Instance != null) 
						{
							BoxerControls.Instance.Player_InputState ();
						}
						Instance.DefaultState ();
					}
				
				}
			} 		
		}
	}
}
