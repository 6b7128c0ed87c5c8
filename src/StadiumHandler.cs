/*
 * Activates one randomly chosen stadium and one randomly chosen ring at scene start, so each list
 * needs at least one entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class StadiumHandler : MonoBehaviour {

	public List<GameObject> Stadiums=new List<GameObject> ();
	public List<GameObject> Rings=new List<GameObject> ();

	void Start () {
		
		Stadiums [Random.Range (0, Stadiums.Count)].SetActive (true);
		Rings [Random.Range (0, Rings.Count)].SetActive (true);


	}

}
