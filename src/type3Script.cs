/*
 * Animates a promo icon: the icon pulses between scales 0.7 and 1 every half second while two
 * sparks circle it in opposite directions. Both loops reschedule themselves with Invoke and keep
 * running while the component is alive.
 */
using UnityEngine;

public class type3Script : MonoBehaviour {
	public GameObject type3Spark1;
	public GameObject type3Spark2;
	public GameObject MGIcon;
	float sparkMoveSpeed;
	float posX;
	float posY;
	// Use this for initialization
	void Start () {
		posX = transform.position.x;
		// posY sits 0.9 below the start, so the spark heights land at start y minus 0.42 and start
		// y plus 0.35.
		posY = transform.position.y-0.9f;
		print ("pos::" + posX + "::" + posY);
		scaleOut ();
		// A duration in seconds, not a speed, and it must be set before moveTo1 reads it. With
		// 1.0, one lap takes 1 + 0.5 + 1 + 0.5 = 3 seconds.
		sparkMoveSpeed = 1.0f;
		moveTo1 ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}




	public void scaleIn(){
		Invoke ("scaleOut", 0.5f);
		iTween.ScaleTo(MGIcon, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easetype", iTween.EaseType.spring));
	}
	public void scaleOut(){
		Invoke ("scaleIn", 0.5f);
		iTween.ScaleTo(MGIcon, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.5f, "easetype", iTween.EaseType.spring));
	}



    /// <summary>
    /// Each leg schedules the next for when its tween ends, and the two sparks swap their x targets
    /// between legs 1 and 3.
    /// </summary>
    public void moveTo1(){

		Invoke ("moveTo2", sparkMoveSpeed);
		iTween.MoveTo(type3Spark1, iTween.Hash("x", posX-1.18f, "time", sparkMoveSpeed, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(type3Spark2, iTween.Hash("x", posX+1.13f, "time", sparkMoveSpeed, "easetype", iTween.EaseType.spring));
	}
	public void moveTo2(){
		
		Invoke ("moveTo3", sparkMoveSpeed/2);
		iTween.MoveTo(type3Spark1, iTween.Hash("y", posY+0.48f, "time", sparkMoveSpeed/2, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(type3Spark2, iTween.Hash("y", posY+0.48f, "time", sparkMoveSpeed/2, "easetype", iTween.EaseType.spring));
	}
	public void moveTo3(){
		
		Invoke ("moveTo4", sparkMoveSpeed);
		iTween.MoveTo(type3Spark1, iTween.Hash("x", posX+1.13f, "time", sparkMoveSpeed, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(type3Spark2, iTween.Hash("x", posX-1.18f, "time", sparkMoveSpeed, "easetype", iTween.EaseType.spring));
	}
	public void moveTo4(){
		
		Invoke ("moveTo1", sparkMoveSpeed/2);
		iTween.MoveTo(type3Spark1, iTween.Hash("y", posY+1.25f, "time", sparkMoveSpeed/2, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(type3Spark2, iTween.Hash("y", posY+1.25f, "time", sparkMoveSpeed/2, "easetype", iTween.EaseType.spring));
	}
}
