/*
 * Shows the trophy page: a saved count of unlocked trophies makes that many trophy buttons
 * clickable and hides their third child, while the rest stay locked with it shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrophyPageScripts : MonoBehaviour {

    public GameObject[] MyTrophys;

    void OnEnable()
    {
        // A first visit stores a count of 1, so only the first trophy is open then.
        if (!PlayerPrefs.HasKey(StaticVaraiables.UnlockedTrophysNo))
        {
            PlayerPrefs.SetInt(StaticVaraiables.UnlockedTrophysNo,1);
        }
        else
        {
            PlayerPrefs.SetInt(StaticVaraiables.UnlockedTrophysNo,PlayerPrefs.GetInt(StaticVaraiables.UnlockedTrophysNo));
        }

        ShowTrphysStatus();
    }

    void Update()
    {
       
    }

    void ShowTrphysStatus()
    {
        for (int i = 0; i < StaticVaraiables.TotalTrophyNo; i++)
        {
            // Example: a count of 3 opens indices 0 to 2; MyTrophys needs at least TotalTrophyNo
            // entries, each with a Button and a third child.
            if (i < PlayerPrefs.GetInt(StaticVaraiables.UnlockedTrophysNo))
            {
                MyTrophys[i].transform.GetChild(2).gameObject.SetActive(false);
                MyTrophys[i].GetComponent<Button>().interactable=true;
            }
            else
            {
                MyTrophys[i].transform.GetChild(2).gameObject.SetActive(true);
                MyTrophys[i].GetComponent<Button>().interactable=false;
            }
        }
    }

}
