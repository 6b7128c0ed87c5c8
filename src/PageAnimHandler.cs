/*
 * Drives a page's child tweens as one group: Call_TweenIn plays every TweenHandler's animation and
 * Call_TweenOut reverses it, skipping null entries.
 */
using UnityEngine;

public class PageAnimHandler : MonoBehaviour
{
   
	public TweenHandler[] Tween_Objs;
	bool mb_FstTime=false;

    void OnEnable()
    {
		if(mb_FstTime==false)
		{
			mb_FstTime=true;
			return;
		}
    }
    	// Use this for initialization
	void Start () {
		// Overwrites any array set in the Inspector with all TweenHandlers under this object.
		Tween_Objs=gameObject.GetComponentsInChildren<TweenHandler>();
	}
	
	public void Call_TweenIn()
	{
		for ( int i = 0; i < Tween_Objs.Length; i++) {
			
			if(Tween_Objs[i]!=null)
			{
				Tween_Objs[i].Call_Anim();
			}
		}
	}
	
	public void Call_TweenOut()
	{
		for ( int i = 0; i < Tween_Objs.Length; i++) {
			
			if(Tween_Objs[i]!=null)
			{
				Tween_Objs[i].Reverse_Anim();
			}
		}
	}
	
}
