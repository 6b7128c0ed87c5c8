/*
 * Draws the bracket for the trophy chosen in TournamentSelection and saves its progress in
 * PlayerPrefs, with keys made of a round name plus the trophy index. OnEnable rebuilds the bracket
 * from the saved keys and fills stages not yet reached with AlphaImg's sprite. It then runs
 * whichever of FirstRound, SecondRound or FinalRound has its flag set to 1 and clears that flag.
 * Each round runs only once per trophy: it draws random opponents into the next stage, saves the
 * picks through its *Prefs method, and sets Tournament_AI to the Index_val of the player's next
 * opponent. Clearprefs deletes the three round keys, which reopens every round.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Tournament_Handler : MonoBehaviour
{
	public static Tournament_Handler Instance;
	public GameObject AlphaImg;
	public GameObject FinalBelt;
	public GameObject PlayBtn;


	/// <summary>
	/// Per-trophy bracket images. F1 to F4 are the quarter-final pools, where F1[1] is the player.
	/// S1 and S2 are the two semi-final pairs, with S1[0] the player. T1 is the final pair, with
	/// T1[1] the player. Every slot object needs an Image and, apart from the player's, a
	/// Tournament_Index.
	/// </summary>
	[System.Serializable]
	public class TrophySelection
	{

		public string Name;
		public GameObject Winner;
		public List<GameObject> F1=new List<GameObject>();
		public List<GameObject> F2=new List<GameObject>();
		public List<GameObject> F3=new List<GameObject>();
		public List<GameObject> F4=new List<GameObject>();
		public List<GameObject> S1=new List<GameObject>();
		public List<GameObject> S2=new List<GameObject>();
		public List<GameObject> T1=new List<GameObject>();	
	}
	/// <summary>
	/// One object per trophy, indexed by SelectedTrophy; only the selected one is shown.
	/// </summary>
	public List<GameObject> TrophyList=new List<GameObject>();
	public List<GameObject> TournamentPlayers=new List<GameObject>();
	public List<GameObject> TournamentPlayers1=new List<GameObject>();
	public List<TrophySelection> Trophy=new List<TrophySelection>();


	/// <summary>
	/// Random pool picks from the current round, kept until the matching *Prefs method saves them.
	/// </summary>
	private int F2index;
	private int F3index;
	private int F4index;
	private int S2index;
	private int selectedtrophy;

	void OnAwake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		// Reset on every enable; only SecondRound and FinalRound set it to true.
		StaticVaraiables.sv_bSemiOrFinal = false;
		for (int i = 0; i <= TrophyList.Count - 1; i++) 
		{
			
			TrophyList[i].gameObject.SetActive (false);
		}	
		// PlayerPrefs returns 0 for a missing key, so trophy 0 is used if nothing was selected.
		selectedtrophy=PlayerPrefs.GetInt ("SelectedTrophy");
		TrophyList [selectedtrophy].gameObject.SetActive (true);
		// Reset first, then overwritten by each later stage that is found saved. If both the
		// quarter and semi keys exist, the SAI value written below wins.
		PlayerPrefs.SetInt("Tournament_AI", 0);
		// The key for trophy 2 is "F1_Index2". Its presence means the first round was played, and
		// the sprites are rebuilt from the saved pool indices rather than new random picks.
		if (PlayerPrefs.HasKey ("F1_Index"+ selectedtrophy)) 
		{
			Trophy [selectedtrophy].S1 [0].gameObject.GetComponent<Image>().sprite = Trophy [selectedtrophy].F1 [PlayerPrefs.GetInt ("F1_Index"+ selectedtrophy)].gameObject.GetComponent<Image>().sprite;
		
			F2index=Random.Range (0, Trophy [selectedtrophy].F2.Count);
			Trophy [selectedtrophy].S1 [1].gameObject.GetComponent<Image>().sprite=Trophy [selectedtrophy].F2 [PlayerPrefs.GetInt ("F2_Index"+ selectedtrophy)].gameObject.GetComponent<Image>().sprite;		
			// Index_val is restored from the saved FAI values, so Tournament_AI and any later save
			// use the same opponent as before.
			Trophy [selectedtrophy].S1 [1].gameObject.GetComponent<Tournament_Index> ().Index_val=PlayerPrefs.GetInt("FAI_Index1"+ selectedtrophy);
		
			F3index=Random.Range (0, Trophy [selectedtrophy].F3.Count);
			Trophy [selectedtrophy].S2 [0].gameObject.GetComponent<Image>().sprite=Trophy [selectedtrophy].F3 [PlayerPrefs.GetInt ("F3_Index"+ selectedtrophy)].gameObject.GetComponent<Image>().sprite;	
			Trophy [selectedtrophy].S2 [0].gameObject.GetComponent<Tournament_Index> ().Index_val=PlayerPrefs.GetInt("FAI_Index2"+ selectedtrophy);
		
			F4index=Random.Range (0, Trophy [selectedtrophy].F4.Count);
			Trophy [selectedtrophy].S2 [1].gameObject.GetComponent<Image>().sprite=Trophy [selectedtrophy].F4 [PlayerPrefs.GetInt ("F4_Index"+ selectedtrophy)].gameObject.GetComponent<Image>().sprite;	
			Trophy [selectedtrophy].S2 [1].gameObject.GetComponent<Tournament_Index> ().Index_val=PlayerPrefs.GetInt("FAI_Index3"+ selectedtrophy);

			PlayerPrefs.SetInt("Tournament_AI", PlayerPrefs.GetInt("FAI_Index1" + selectedtrophy));
			PlayBtn.SetActive (true);
			Debug.Log(PlayerPrefs.GetInt("FAI_Index1" + selectedtrophy));
		} 
		else if (!PlayerPrefs.HasKey ("F1_Index"+ selectedtrophy)) 
		{
			// Stages not yet reached show AlphaImg's sprite as an empty slot.
			Trophy [selectedtrophy].S1 [0].gameObject.GetComponent<Image>().sprite = AlphaImg.GetComponent<Image>().sprite;
			Trophy [selectedtrophy].S1 [1].gameObject.GetComponent<Image>().sprite=AlphaImg.GetComponent<Image>().sprite;
			Trophy [selectedtrophy].S2 [0].gameObject.GetComponent<Image>().sprite=AlphaImg.GetComponent<Image>().sprite;
			Trophy [selectedtrophy].S2 [1].gameObject.GetComponent<Image>().sprite=AlphaImg.GetComponent<Image>().sprite;
			PlayBtn.SetActive (true);
				
		}
		if (PlayerPrefs.HasKey ("S1_Index"+ selectedtrophy)) {
			// S1_Index is always saved as 0, so T1[1] shows the player's semi-final slot.
			Trophy [selectedtrophy].T1 [1].GetComponent<Image>().sprite=Trophy [selectedtrophy].S1[PlayerPrefs.GetInt ("S1_Index"+ selectedtrophy)].gameObject.GetComponent<Image> ().sprite;
		
			S2index=Random.Range (0, Trophy [selectedtrophy].S2.Count);
			Trophy [selectedtrophy].T1 [0].gameObject.GetComponent<Image>().sprite=Trophy [selectedtrophy].S2 [PlayerPrefs.GetInt ("S2_Index"+ selectedtrophy)].gameObject.GetComponent<Image>().sprite;
			Trophy [selectedtrophy].T1 [0].gameObject.GetComponent<Tournament_Index> ().Index_val=PlayerPrefs.GetInt("SAI_Index1"+ selectedtrophy);
			PlayBtn.SetActive (true);
			PlayerPrefs.SetInt("Tournament_AI", PlayerPrefs.GetInt("SAI_Index1" + selectedtrophy));
		} 
		else if (!PlayerPrefs.HasKey ("S1_Index"+ selectedtrophy)) 
		{
			Trophy [selectedtrophy].T1 [1].GetComponent<Image>().sprite = AlphaImg.GetComponent<Image>().sprite;
			Trophy [selectedtrophy].T1 [0].GetComponent<Image>().sprite = AlphaImg.GetComponent<Image>().sprite;
			PlayBtn.SetActive (true);
		}
		// This check runs last, so a won final hides PlayBtn even though the branches above set it
		// active.
		if (PlayerPrefs.HasKey ("T1_Index"+ selectedtrophy)) 
		{
			Trophy [selectedtrophy].Winner.GetComponent<Image> ().sprite = FinalBelt.GetComponent<Image>().sprite;
			PlayBtn.SetActive (false);
		} 
		else if (!PlayerPrefs.HasKey ("T1_Index" + selectedtrophy)) 
		{
			Trophy [selectedtrophy].Winner.GetComponent<Image> ().sprite = AlphaImg.GetComponent<Image>().sprite;
			PlayBtn.SetActive (true);
		}


		// Because of the else-if chain, at most one round runs per enable. Clearing the flag stops
		// the round from rerunning on the next enable.
		if (PlayerPrefs.GetInt ("FirstRound") == 1) 
		{
			FirstRound ();
			PlayerPrefs.SetInt ("FirstRound", 0);
			Debug.Log("SETTING FIRSTROUND");
		}
		else if (PlayerPrefs.GetInt ("SecondRound") == 1) 
		{
			SecondRound ();
			PlayerPrefs.SetInt ("SecondRound", 0);
		}
		else if (PlayerPrefs.GetInt ("FinalRound") == 1) 
		{
			FinalRound ();
			PlayerPrefs.SetInt ("FinalRound", 0);
		}
	}

	void Update()
	{
		// Q, W and E run the rounds directly, with the same once-only guards.
		if (Input.GetKeyDown (KeyCode.Q)) 
		{
			FirstRound ();
		}
		if (Input.GetKeyDown (KeyCode.W)) 
		{
			SecondRound ();
		}
		if (Input.GetKeyDown (KeyCode.E)) 
		{
			FinalRound ();
		}
	}

	 	/// <summary>
	 	/// Requires F1 to have at least two entries and F2 to F4 to be non-empty. Index_val is
	 	/// copied together with each sprite, so a slot remembers which opponent it shows.
	 	/// </summary>
	 	public void FirstRound()
	{
		if (!PlayerPrefs.HasKey ("F1_Index"+ selectedtrophy)) 
		{
			Trophy [selectedtrophy].S1 [0].gameObject.GetComponent<Image>().sprite = Trophy [selectedtrophy].F1 [1].gameObject.GetComponent<Image>().sprite;

			F2index=Random.Range (0, Trophy [selectedtrophy].F2.Count);
			Trophy [selectedtrophy].S1 [1].gameObject.GetComponent<Image>().sprite=Trophy [selectedtrophy].F2 [F2index].gameObject.GetComponent<Image>().sprite;		
			Trophy [selectedtrophy].S1 [1].gameObject.GetComponent<Tournament_Index> ().Index_val=Trophy [selectedtrophy].F2 [F2index].gameObject.GetComponent<Tournament_Index> ().Index_val;

			F3index=Random.Range (0, Trophy [selectedtrophy].F3.Count);
			Trophy [selectedtrophy].S2 [0].gameObject.GetComponent<Image>().sprite=Trophy [selectedtrophy].F3 [F3index].gameObject.GetComponent<Image>().sprite;	
			Trophy [selectedtrophy].S2 [0].gameObject.GetComponent<Tournament_Index> ().Index_val=Trophy [selectedtrophy].F3 [F3index].gameObject.GetComponent<Tournament_Index> ().Index_val;

			F4index=Random.Range (0, Trophy [selectedtrophy].F4.Count);
			Trophy [selectedtrophy].S2 [1].gameObject.GetComponent<Image>().sprite=Trophy [selectedtrophy].F4 [F4index].gameObject.GetComponent<Image>().sprite;	
			Trophy [selectedtrophy].S2 [1].gameObject.GetComponent<Tournament_Index> ().Index_val=Trophy [selectedtrophy].F4 [F4index].gameObject.GetComponent<Tournament_Index> ().Index_val;
			// Must run before the next line, which reads the FAI_Index1 value written here.
			FirstroundPrefs ();
			PlayerPrefs.SetInt("Tournament_AI", PlayerPrefs.GetInt("FAI_Index1" + selectedtrophy));
			PlayerPrefs.SetInt ("F1_Index" + selectedtrophy + "Done", 1);
		}
	}
	/// <summary>
	/// Advances the player from S1[0] into T1[1] and draws the final opponent from the two S2
	/// semi-final slots filled by FirstRound.
	/// </summary>
	public void SecondRound()
	{
		if (!PlayerPrefs.HasKey ("S1_Index"+ selectedtrophy)) 
		{
			Trophy [selectedtrophy].T1 [1].GetComponent<Image>().sprite=Trophy [selectedtrophy].S1 [0].gameObject.GetComponent<Image>().sprite;
	
			S2index=Random.Range (0, Trophy [selectedtrophy].S2.Count);
			Trophy [selectedtrophy].T1 [0].gameObject.GetComponent<Image>().sprite=Trophy [selectedtrophy].S2 [S2index].gameObject.GetComponent<Image>().sprite;
			Trophy [selectedtrophy].T1 [0].gameObject.GetComponent<Tournament_Index> ().Index_val=Trophy [selectedtrophy].S2 [S2index].gameObject.GetComponent<Tournament_Index> ().Index_val;
			SecondroundPrefs ();	
			Debug.Log(PlayerPrefs.GetInt("SAI_Index1" + selectedtrophy));
			PlayerPrefs.SetInt("Tournament_AI", PlayerPrefs.GetInt("SAI_Index1" + selectedtrophy));
			PlayerPrefs.SetInt ("S1_Index" + selectedtrophy + "Done", 1);
			Debug.Log ("Semi Match Career");
			StaticVaraiables.sv_bSemiOrFinal = true;
		}
	}
	/// <summary>
	/// Shows the belt at once and saves the win; no opponent is drawn.
	/// </summary>
	public void FinalRound()
	{
		if (!PlayerPrefs.HasKey ("T1_Index"+ selectedtrophy)) 
		{
			Trophy [selectedtrophy].Winner.GetComponent<Image> ().sprite = FinalBelt.GetComponent<Image>().sprite;
			Debug.Log ("Final Match Career");
			StaticVaraiables.sv_bSemiOrFinal = true;
			FinalroundPrefs ();
		}
	}

	public void FirstroundPrefs()
	{
		// The value 1 is the player's position in F1; the key's presence marks the round as done.
		PlayerPrefs.SetInt ("F1_Index"+ selectedtrophy, 1);
		PlayerPrefs.SetInt ("F2_Index"+ selectedtrophy, F2index);
		PlayerPrefs.SetInt ("F3_Index"+ selectedtrophy, F3index);
		PlayerPrefs.SetInt ("F4_Index"+ selectedtrophy, F4index);

		PlayerPrefs.SetInt ("FAI_Index1"+ selectedtrophy, Trophy [selectedtrophy].S1 [1].gameObject.GetComponent<Tournament_Index> ().Index_val);
		PlayerPrefs.SetInt ("FAI_Index2" + selectedtrophy, Trophy [selectedtrophy].S2 [0].gameObject.GetComponent<Tournament_Index> ().Index_val);
		PlayerPrefs.SetInt ("FAI_Index3" + selectedtrophy, Trophy [selectedtrophy].S2 [1].gameObject.GetComponent<Tournament_Index> ().Index_val);
	}
	public void SecondroundPrefs()
	{
		// 0 is the player's slot in S1, which OnEnable uses to restore T1[1].
		PlayerPrefs.SetInt ("S1_Index"+ selectedtrophy, 0);
		PlayerPrefs.SetInt ("S2_Index"+ selectedtrophy, S2index);
	
		PlayerPrefs.SetInt ("SAI_Index1"+ selectedtrophy, Trophy [selectedtrophy].T1 [0].gameObject.GetComponent<Tournament_Index> ().Index_val);
	}
	public void FinalroundPrefs()
	{
		PlayerPrefs.SetInt("T1_Index" + selectedtrophy, 1);
		// Stores selectedtrophy + 2 unless more are open already. For example, winning trophy 0
		// stores 2, which with zero-based indices counts the won trophy and the next one.
		PlayerPrefs.SetInt(StaticVaraiables.UnlockedTrophysNo,Mathf.Max(PlayerPrefs.GetInt(StaticVaraiables.UnlockedTrophysNo),selectedtrophy+2));
		PlayBtn.SetActive (false);
		Debug.Log ("VALUE NOW" + (selectedtrophy + 2));
	}
	/// <summary>
	/// Only the three round markers are deleted; the pick and FAI keys stay until the rounds run
	/// again and overwrite them.
	/// </summary>
	public void Clearprefs()
	{
		PlayerPrefs.DeleteKey ("F1_Index"+ selectedtrophy);
		PlayerPrefs.DeleteKey ("S1_Index"+ selectedtrophy);
		PlayerPrefs.DeleteKey ("T1_Index" + selectedtrophy);
	}

}
