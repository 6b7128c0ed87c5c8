/*
 * On each trigger entry, pushes the bag with impulse (1,1,1) and plays the punch-land sound.
 */
using UnityEngine;

public class PunchbagCollisions : MonoBehaviour
{

    void OnTriggerEnter()
    {
        this.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(1, 1, 1),ForceMode.Impulse);
        Audio_Manager.Instance.Punch_Land();
    }
}
