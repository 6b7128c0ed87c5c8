/*
 * Moves this fighter 1.2 units per second toward the level-selection stop point, looking at it
 * each frame. PS_State is set to 1 while it travels and to 2 on arrival.
 */
using UnityEngine;

public class PlayerselcnAnims : MonoBehaviour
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

        // MoveTowards lands exactly on the target once it is within one step, so Dist really does
        // reach zero.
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
