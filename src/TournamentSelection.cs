/*
 * Each trophy button saves its zero-based index under SelectedTrophy, which Tournament_Handler
 * reads when enabled, then loads PlayerSelection. Back returns to ModeSelection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TournamentSelection : MonoBehaviour 
{
	public void Trophy1Selected()
	{
		PlayerPrefs.SetInt ("SelectedTrophy",0);
		SceneManager.LoadScene ("PlayerSelection");
	}
	public void Trophy2Selected()
	{
		PlayerPrefs.SetInt ("SelectedTrophy",1);
		SceneManager.LoadScene ("PlayerSelection");
	}
	public void Trophy3Selected()
	{
		PlayerPrefs.SetInt ("SelectedTrophy",2);
		SceneManager.LoadScene ("PlayerSelection");
	}
	public void Trophy4Selected()
	{
		PlayerPrefs.SetInt ("SelectedTrophy",3);
		SceneManager.LoadScene ("PlayerSelection");
	}

	public void Back()
	{
		Application.LoadLevel ("ModeSelection");
	}

}
