/*
 * Drives the fighter selection screen. OnEnable reads the game mode from PlayerPrefs, restores
 * that mode's saved player and AI picks, shows the matching model at each spawn point, and sets
 * which arrow buttons appear. Each arrow handler steps an index, clamps it to its list, respawns
 * the model and saves the pick through SetPrefs. RoundNext and RoundPrev step a round sprite.
 * ContinuBtn_Pressed stores the final picks and a round count of Round_Index + 3. The inspector
 * lists are indexed directly, so stored indexes must stay within them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerHandler : MonoBehaviour
{
    /// <summary>
    /// Every instance overwrites this in Awake, so the last one to wake is the one it points to.
    /// </summary>
    public static PlayerHandler Instance;

    public GameObject PlayerSpawnPos;
    public GameObject AI_SpawnPos;
    public GameObject Round_Img;
    /// <summary>
    /// Indexes of the models shown from Player and AI_Player. The arrow handlers keep them within
    /// 0..Count-1.
    /// </summary>
    public int Player_Index, AI_Index;
    /// <summary>
    /// Sprite offset into Max_Rounds. The stored MaxRounds value is this plus 3, so index 0 stands
    /// for 3 rounds.
    /// </summary>
    int Round_Index;

    /// <summary>
    /// Carrer_AI stays 0 unless a branch below loads it. That value is what gets written whenever
    /// the Carrer_AI key is missing.
    /// </summary>
    int Carrer_AI, Tournament_AI;

    public GameObject AI_NxtBtn, AI_PrevBtn, Player_NxtBtn, Player_PrevBtn,ResetTrnmt_Btn;

    public System.Collections.Generic.List<GameObject> Player = new System.Collections.Generic.List<GameObject>();
    public System.Collections.Generic.List<GameObject> AI_Player = new System.Collections.Generic.List<GameObject>();
    public System.Collections.Generic.List<Sprite> Max_Rounds = new System.Collections.Generic.List<Sprite>();
    /// <summary>
    /// The last two entries are handled separately: on a first-time pick only the others are
    /// hidden.
    /// </summary>
    public System.Collections.Generic.List<GameObject> Selection_Buttons = new System.Collections.Generic.List<GameObject>();
   
    private void Awake()
    {
        Instance = this;
    }
    private void OnEnable()
    {
        // Each mode branch below replaces this with its own keys. For any other mode value, the
        // shared PlayerNo stays.
        Player_Index = StaticVaraiables.PlayerNo;
        print("Player No" + Player_Index);
        Debug.Log(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring));
        // GetInt returns 0 for a missing key, so on a first run both sides start at index 0.
        if (PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.CHAMPIONSHIP)
        {
            Player_Index = PlayerPrefs.GetInt("Carrer_Player");
            AI_Index = PlayerPrefs.GetInt("Carrer_AI");
            StaticVaraiables.PlayerNo = Player_Index;
            // With no saved Carrer_Player the pick is still open, so the last two buttons are left
            // as they are and the player arrows are refreshed. Once a player is saved, every
            // selection button is hidden and the pick is locked.
            if (!PlayerPrefs.HasKey("Carrer_Player"))
            {
                for (int i = 0; i < Selection_Buttons.Count - 2; i++)
                {
                    Selection_Buttons[i].SetActive(false);
                }
                Player_Buttonvisibility();
                Debug.Log("DISABLINGGG");
            }
            else
            {
                Carrer_AI = PlayerPrefs.GetInt("Carrer_AI");
                for (int i = 0; i < Selection_Buttons.Count; i++)
                {
                    Selection_Buttons[i].SetActive(false);
                }
            }
            // Both spawns read the prefs directly, so missing keys show model 0 on each side.
            SpawnPlayer(PlayerPrefs.GetInt("Carrer_Player"));
            SpawnAI(PlayerPrefs.GetInt("Carrer_AI"));
            ResetTrnmt_Btn.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.QUICK)
        {
            // Quick matches allow a free choice on both sides, so every selection button is shown
            // and both arrow pairs are refreshed.
            Player_Index = PlayerPrefs.GetInt("Selected_Player");
            AI_Index = PlayerPrefs.GetInt("Selected_AI");
            StaticVaraiables.PlayerNo = Player_Index;
            for (int i = 0; i < Selection_Buttons.Count; i++)
            {
                Selection_Buttons[i].SetActive(true);
            }
            SpawnPlayer(PlayerPrefs.GetInt("Selected_Player"));
            SpawnAI(PlayerPrefs.GetInt("Selected_AI"));
            Debug.Log("PREFS" + PlayerPrefs.GetInt("Selected_Player"));
            Player_Buttonvisibility();
            AI_Buttonvisibility();
            ResetTrnmt_Btn.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.TROPHY)
        {
            // The saved player key takes the SelectedTrophy number as a suffix, so trophy 2 uses
            // Tournament_Player2 and each trophy keeps its own pick. The AI comes from the single
            // Tournament_AI key.
            Player_Index = StaticVaraiables.PlayerNo;
            AI_Index = PlayerPrefs.GetInt("Tournament_AI");
            Debug.Log(PlayerPrefs.GetInt("SelectedTrophy"));
            if (!PlayerPrefs.HasKey("Tournament_Player" + PlayerPrefs.GetInt("SelectedTrophy").ToString()))
            {
                Debug.Log("PSFALSE");
                for (int i = 0; i < Selection_Buttons.Count - 2; i++)
                {
                    Selection_Buttons[i].SetActive(false);
                }
                Player_Buttonvisibility();
            }
            else
            {
                Debug.Log("ASFALSE");
                Carrer_AI = PlayerPrefs.GetInt("Tournament_AI");
                for (int i = 0; i < Selection_Buttons.Count; i++)
                {
                    Selection_Buttons[i].SetActive(false);
                }
            }
            // When this trophy has a saved pick, that model is shown along with the reset button.
            // Otherwise the shared PlayerNo model is shown.
            if (PlayerPrefs.HasKey("Tournament_Player" + PlayerPrefs.GetInt("SelectedTrophy").ToString()))
            {
                SpawnPlayer(PlayerPrefs.GetInt("Tournament_Player" + PlayerPrefs.GetInt("SelectedTrophy").ToString()));
                Debug.Log("RESET TOURNASMENY");
                ResetTrnmt_Btn.SetActive(true);
            }
            else
            {
                SpawnPlayer(StaticVaraiables.PlayerNo);
            }
            SpawnAI(PlayerPrefs.GetInt("Tournament_AI"));
            Debug.Log("INSIDE THIS");
        }
        // For example, a stored MaxRounds of 5 shows Max_Rounds[2]. On a first run the key is
        // seeded with 3, and Round_Index keeps its default of 0.
        if (PlayerPrefs.HasKey("MaxRounds"))
        {
            ShowRound(PlayerPrefs.GetInt("MaxRounds") - 3);
            Round_Index = PlayerPrefs.GetInt("MaxRounds") - 3;
        }
        else
        {
            PlayerPrefs.SetInt("MaxRounds", 3);
            ShowRound(0);
        }
    }

   /// <summary>
   /// Clamps at the last sprite, so extra presses keep showing it.
   /// </summary>
   public void RoundNext()
    {
        Round_Index++;
        if (Round_Index >= Max_Rounds.Count)
        {
            Round_Index = Max_Rounds.Count - 1;
        }
        ShowRound(Round_Index);
    }
    public void RoundPrev()
    {
        Round_Index--;
        if (Round_Index <= 0)
        {
            Round_Index = 0;
        }
        ShowRound(Round_Index);
    }
    /// <summary>
    /// Round_Img must carry a UI Image. The index is not checked here, so callers must keep it
    /// inside Max_Rounds.
    /// </summary>
    void ShowRound(int index)
    {
        Round_Img.GetComponent<UnityEngine.UI.Image>().sprite = Max_Rounds[index];
    }
    /// <summary>
    /// Hides Next at the last model and Prev at the first. With 4 models, index 3 hides Next and
    /// index 0 hides Prev; with one model both are hidden.
    /// </summary>
    public void Player_Buttonvisibility()
    {
        if(Player_Index >= Player.Count-1)
        {
            Player_NxtBtn.SetActive(false);
        }
        else
        {
            Player_NxtBtn.SetActive(true);
        }
        
        if (Player_Index <= 0)
        {
            Player_PrevBtn.SetActive(false);
        }
        else
        {
            Player_PrevBtn.SetActive(true);
        }
    }
    public void AI_Buttonvisibility()
    {
        if (AI_Index >= AI_Player.Count-1)
        {
            AI_NxtBtn.SetActive(false);
        }
        else
        {
            AI_NxtBtn.SetActive(true);
        }
        if (AI_Index <= 0 )
        {
            AI_PrevBtn.SetActive(false);
        }
        else
        {
            AI_PrevBtn.SetActive(true);
        }
    }
    /// <summary>
    /// After clamping and respawning, the index is copied into StaticVaraiables.PlayerNo before
    /// SetPrefs saves it for the current mode.
    /// </summary>
    public void PlayerSelectionNext()
    {
        Audio_Manager.Instance.PlayerselSrc.PlayOneShot(Audio_Manager.Instance.PlayerSelectionBG);
        Player_Index++;
        if (Player_Index >= Player.Count)
        {
            Player_Index = Player.Count-1;
        }
        SpawnPlayer(Player_Index);
        Player_Buttonvisibility();
        StaticVaraiables.PlayerNo = Player_Index;
        SetPrefs();
    }
    public void PlayerSelectionPrev()
    {
        Audio_Manager.Instance.PlayerselSrc.PlayOneShot(Audio_Manager.Instance.PlayerSelectionBG);
        Player_Index--;
        if (Player_Index <= 0)
        {
            Player_Index = 0;
        }
        SpawnPlayer(Player_Index);
        Player_Buttonvisibility();
        StaticVaraiables.PlayerNo = Player_Index;
        SetPrefs();
    }
    /// <summary>
    /// AI picks never touch PlayerNo. SetPrefs stores AI_Index itself only in QUICK mode.
    /// </summary>
    public void AI_SelectionNext()
    {
        Audio_Manager.Instance.PlayerselSrc.PlayOneShot(Audio_Manager.Instance.AISelectionBG);
        AI_Index++;
        if (AI_Index >= AI_Player.Count)
        {
            AI_Index = AI_Player.Count - 1;
        }
        SpawnAI(AI_Index);
        AI_Buttonvisibility();
        SetPrefs();
    }
    public void AI_SelectionPrev()
    {
        Audio_Manager.Instance.PlayerselSrc.PlayOneShot(Audio_Manager.Instance.AISelectionBG);
        AI_Index--;
        if (AI_Index <= 0)
        {
            AI_Index = 0;
        }
        SpawnAI(AI_Index);
        AI_Buttonvisibility();
        SetPrefs();
    }
    /// <summary>
    /// Resets every model to the spawn pose and hides it, so the chosen model is the only one
    /// active and always starts from the spawn point.
    /// </summary>
    void SpawnPlayer(int index)
    {
        for (int i = 0; i < Player.Count; i++)
        {
            Player[i].gameObject.SetActive(false);
            Player[i].gameObject.transform.position = PlayerSpawnPos.transform.position;
            Player[i].gameObject.transform.rotation = PlayerSpawnPos.transform.rotation;
        }
        Player[index].SetActive(true);
    }
    void SpawnAI(int index)
    {
        for (int i = 0; i < AI_Player.Count; i++)
        {
            AI_Player[i].gameObject.SetActive(false);
            AI_Player[i].gameObject.transform.position = AI_SpawnPos.transform.position;
            AI_Player[i].gameObject.transform.rotation = AI_SpawnPos.transform.rotation;
        }
        AI_Player[index].SetActive(true);
    }
    /// <summary>
    /// The scene is loaded by name, so ModeSelection must be included in the build.
    /// </summary>
    public void BackBtn_pressed()
    {
        SceneManager.LoadScene("ModeSelection");
    }
    /// <summary>
    /// QUICK always overwrites its keys. CHAMPIONSHIP and TROPHY write the player only when no pick
    /// is saved yet, so a locked pick survives. Only QUICK and CHAMPIONSHIP load Boxing here, but
    /// MaxRounds is saved in every case.
    /// </summary>
    public void ContinuBtn_Pressed()
    {
        if (PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.QUICK)
        {
            PlayerPrefs.SetInt("Selected_Player", Player_Index);
            PlayerPrefs.SetInt("Selected_AI", AI_Index);
            SceneManager.LoadScene("Boxing");
        }
        else if (PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.CHAMPIONSHIP)
        {
            if (!PlayerPrefs.HasKey("Carrer_Player"))
            {
                PlayerPrefs.SetInt("Carrer_Player", Player_Index);
            }
            if (!PlayerPrefs.HasKey("Carrer_AI"))
            {
                PlayerPrefs.SetInt("Carrer_AI", Carrer_AI);
            }
            Debug.Log("AI_Index  = " + AI_Index);
            SceneManager.LoadScene("Boxing");
        }
        else if (PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.TROPHY)
        {
            if (!PlayerPrefs.HasKey("Tournament_Player" + PlayerPrefs.GetInt("SelectedTrophy").ToString()))
            {
                PlayerPrefs.SetInt("Tournament_Player" + PlayerPrefs.GetInt("SelectedTrophy").ToString(), Player_Index);
                
                Debug.Log("INSIDEIFFFTournament_Player" + PlayerPrefs.GetInt("SelectedTrophy").ToString());
                Debug.Log("PLAYER" + PlayerPrefs.GetInt("Tournament_Player"));
            }
            Debug.Log("AI_Index  = " + AI_Index);
            
        }
        PlayerPrefs.SetInt("MaxRounds", Round_Index + 3);
        Debug.Log("max rnds = " + (Round_Index + 3));
    }
    /// <summary>
    /// Runs after each arrow press. CHAMPIONSHIP always overwrites Carrer_Player but creates
    /// Carrer_AI only if it is missing. TROPHY updates only the shared PlayerNo and leaves the
    /// per-trophy key to ContinuBtn_Pressed.
    /// </summary>
    public void SetPrefs()
    {
        if (PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.QUICK)
        {
            PlayerPrefs.SetInt("Selected_Player", Player_Index);
            PlayerPrefs.SetInt("Selected_AI", AI_Index);
        }
        else if (PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.CHAMPIONSHIP)
        {
            PlayerPrefs.SetInt("Carrer_Player", Player_Index);
            Debug.Log("PLAYERHANDLER" + PlayerPrefs.GetInt("Carrer_Player"));
            if (!PlayerPrefs.HasKey("Carrer_AI"))
            {
                PlayerPrefs.SetInt("Carrer_AI", Carrer_AI);
            }
            Debug.Log("AI_Index  = " + AI_Index);
            
        }
        else if(PlayerPrefs.GetInt(StaticVaraiables.Gamemodestring) == (int)eGameMode.TROPHY)
        {
            StaticVaraiables.PlayerNo = Player_Index;
        }
    }
    /// <summary>
    /// With both keys deleted, the next OnEnable treats CHAMPIONSHIP as a first run and shows the
    /// player arrows again.
    /// </summary>
    public void ChangeCarrerPlayer()
    {
        PlayerPrefs.DeleteKey("Carrer_Player");
        PlayerPrefs.DeleteKey("Carrer_AI");
    }
    /// <summary>
    /// Clears only the pick for the trophy currently in SelectedTrophy.
    /// </summary>
    public void ChangeTournamentPlayer()
    {
        PlayerPrefs.DeleteKey("Tournament_Player" + PlayerPrefs.GetInt("SelectedTrophy").ToString());
    }
}
