using System.Collections.Generic;
using UnityEngine;

public class GameEnd_Handler : MonoBehaviour {

    public static GameEnd_Handler Instance;

    /// <summary>
    /// Indexed by the same saved indices GameManager uses for its own lists, so each saved index
    /// must be within these lists' Count.
    /// </summary>
    public List<GameObject> Dummy_Player_List = new List<GameObject>();
    public List<GameObject> Dummy_AI_Player_List = new List<GameObject>();

    private void OnEnable()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start() {

    }

    public int Player_Index;

    public GameObject PlayerSpawnPos, AISpawnPos;

    /// <summary>
    /// When game ends.
    /// </summary>
	public void OnGameEnd()
	{
		// Each mode reads its own keys. In trophy mode the player key includes the trophy number,
		// so trophy 2 reads "Tournament_Player2". A mode matching none of the three spawns
		// nothing.
		if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.QUICK ) {
			SpawnPlayer(PlayerPrefs.GetInt("Selected_Player"));
			SpawnAI(PlayerPrefs.GetInt("Selected_AI"));
		} else if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.CHAMPIONSHIP)
		{
			SpawnPlayer(PlayerPrefs.GetInt("Carrer_Player"));
			SpawnAI(PlayerPrefs.GetInt("Carrer_AI"));
		} else if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.TROPHY)
		{
			SpawnPlayer(PlayerPrefs.GetInt("Tournament_Player" + PlayerPrefs.GetInt("SelectedTrophy").ToString()));
			SpawnAI(PlayerPrefs.GetInt("Tournament_AI"));
		}
	}

    void SpawnPlayer(int index)
    {
        for (int i = 0; i < Dummy_Player_List.Count; i++)
        {

            // Every model is hidden and reset to the spawn pose, so only the selected one is
            // visible afterwards.
            Dummy_Player_List[i].gameObject.SetActive(false);
            Dummy_Player_List[i].gameObject.transform.position = PlayerSpawnPos.transform.position;
            Dummy_Player_List[i].gameObject.transform.rotation = PlayerSpawnPos.transform.rotation;



        }

        Dummy_Player_List[index].SetActive(true);


        // The player gets GameState 1 when the level-complete panel is showing, meaning the player
        // won, and 2 otherwise.
        if (UI_Handler.Instance.ShowLevelComplete.activeInHierarchy)
        {
            Dummy_Player_List[index].gameObject.GetComponent<Animator>().SetInteger("GameState", 1);
        }
        else
        {
            Dummy_Player_List[index].gameObject.GetComponent<Animator>().SetInteger("GameState", 2);
        }
    }

    void SpawnAI(int index)
    {
        for (int i = 0; i < Dummy_AI_Player_List.Count; i++)
        {

            Dummy_AI_Player_List[i].gameObject.SetActive(false);
            Dummy_AI_Player_List[i].gameObject.transform.position = AISpawnPos.transform.position;
            Dummy_AI_Player_List[i].gameObject.transform.rotation = AISpawnPos.transform.rotation;
        }

        Dummy_AI_Player_List[index].SetActive(true);

        // Mirrors SpawnPlayer, with the fail panel as the test: the AI gets 1 when the player
        // lost.
        if (UI_Handler.Instance.ShowLevelFail.activeInHierarchy)
        {

            Dummy_AI_Player_List[index].gameObject.GetComponent<Animator>().SetInteger("GameState", 1);
        }
        else
        {
            Dummy_AI_Player_List[index].gameObject.GetComponent<Animator>().SetInteger("GameState", 2);
        }
    }
}
