/*
 * Walks the fighter toward the level-selection stop point each frame at 1.2 units per second while
 * facing it. The animator's PS_State is 1 while it moves and 2 once it has arrived.
 */
using UnityEngine;

public class PS_Anims : MonoBehaviour
{
    float Dist;
    public Animator PS_Animcontroller;

    void Start()
    {

    }
    void OnEnable()
    {
        PS_Animcontroller = this.gameObject.GetComponent<Animator>();

    }
    // Update is called once per frame
    void Update()
    {
        Dist = Vector3.Distance(this.gameObject.transform.position, LevelSelection_Handler.Instance.StopPos.transform.position);

        // An exact zero does happen, because MoveTowards puts the object right on the target once
        // the remaining gap is shorter than one step.
        if (Dist != 0)
        {
            PS_Animcontroller.SetInteger("PS_State", 1);
        }
        else
        {
            PS_Animcontroller.SetInteger("PS_State", 2);
        }
            transform.LookAt(LevelSelection_Handler.Instance.StopPos.transform);
        transform.position = Vector3.MoveTowards(this.transform.position, LevelSelection_Handler.Instance.StopPos.transform.position, Time.deltaTime * 1.2f);

    }
}
