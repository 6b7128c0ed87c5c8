/*
 * Shows the fighter picked for upgrading: on each enable it reads the saved "UpgradePlayer" index,
 * which PlayerPrefs returns as 0 when unset, hides every fighter model and moves it to
 * PlayerSpawnPos, then activates the chosen one.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpgradeManager : MonoBehaviour {
	public static UpgradeManager Instance;
	public List<GameObject> Player= new List<GameObject>();
	public GameObject PlayerSpawnPos;
	public int Player_Index;
	void Awake()
	{
		Instance = this;
	}
	
	void OnEnable(){
		Debug.Log(PlayerPrefs.GetInt("UpgradePlayer"));
		SpawnPlayer (PlayerPrefs.GetInt ("UpgradePlayer"));

	
	}
	void SpawnPlayer(int index){
		for(int i=0;i<Player.Count;i++){
			Player[i].gameObject.SetActive (false);
			Player[i].gameObject.transform.position = PlayerSpawnPos.transform.position;
			Player[i].gameObject.transform.rotation = PlayerSpawnPos.transform.rotation;
		}
		// index must lie between 0 and Player.Count - 1.
		Player[index].SetActive (true);

	}
}
