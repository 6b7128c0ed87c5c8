/*
 * Holds the fighter index that Tournament_Handler copies between bracket slots and saves as
 * Tournament_AI.
 */
using UnityEngine;

public class Tournament_Index : MonoBehaviour 
{

	public int Index_val;
}
