/*
 * Logs the direction of a mouse drag that starts on this object's collider and has no other
 * effect. OnMouseDown arms a one-second window and records the start position, and Update counts
 * the window down. The first drag frame at least 3 pixels from the start is classified by its
 * larger axis and disarms the check, so each press logs at most one direction, and none if the
 * window runs out first.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwipeDragTest :MonoBehaviour
  
	{
	
		public float _fTimerForSwipe ;
		private bool isCheckForSwipe ;
		private Vector2 v_StartPos;
		private Vector2 v_MovePosition;


		void OnMouseDown() {
			_fTimerForSwipe = 1;
			isCheckForSwipe = true;
			Debug.Log ("MOUSE DOWN");
			v_StartPos = Input.mousePosition;
			
		}
		
		void OnMouseUp() {
			isCheckForSwipe = false;
			Debug.Log ("MOUSE UP");
		}

		void OnMouseDrag() {
			Debug.Log ("MOUSE DRAG");
			if (!isCheckForSwipe)	return;
			
			v_MovePosition = Input.mousePosition;
			
			//Check for swipe  
			CheckForSwipe();
		}
		
		private void CheckForSwipe()
		{
			float fMouseDis = Vector3.Distance( v_StartPos, v_MovePosition );
			// Drags under 3 pixels leave the check armed, so a later drag frame can still
			// classify.
			if (fMouseDis < 3)	return;
			
			
			Vector3 v_Temp = v_MovePosition - v_StartPos;
			isCheckForSwipe = false;
			
			// When |x| equals |y|, the drag falls to the vertical branch.
			if (Mathf.Abs(v_Temp.x) > Mathf.Abs(v_Temp.y))
			{
				if(v_Temp.x > 0 ) 
				{
					Debug.Log ("RIGHT");

				}
				else 
				{
					Debug.Log ("Left");

				}
			}
				else 
				{
					if(v_Temp.y > 0){
						Debug.Log ("UP");

					}
					else {
						Debug.Log ("Down");

					}
					
				}
			
		}
		
		
		
		void Update() {
			if (isCheckForSwipe) {
				_fTimerForSwipe -= Time.deltaTime;
				if (_fTimerForSwipe <= 0) {
					isCheckForSwipe = false;
				}
			}
		}
		
		
		
	}
