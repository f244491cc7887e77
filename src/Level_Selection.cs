using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Level_Selection : MonoBehaviour
{
    GameManagerbootle gameManager;
	public Button[] mybutton;
    int level_no;
    // Use this for initialization
    void Start()
    {
        level_no = 1;
        // Level 1's own key is marked complete on every start. The buttons read the count of cleared
        // levels that nextlevel saves, and a count not saved yet reads as 0, which opens the first one.
        PlayerPrefs.SetInt("_Level_Comp_" + level_no, 1);
        Debug.Log("Value of player pref in start is this ");
        Debug.Log(PlayerPrefs.GetInt("_Level_Comp_" + level_no));
        // Button i (level i+1) is unlocked once the count _Level_Comp_ reaches i, so the array order
        // must match the level order.
        for (int i = 0; i < mybutton.Length; i++)
        {
            if (PlayerPrefs.GetInt("_Level_Comp_") >= level_no - 1)
            {
                mybutton[i].interactable = true;

            }
            else
            {
                mybutton[i].interactable = false;
            }
            level_no = level_no + 1;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void destroyAdd()
    {

        Debug.Log("destroy method called ");
    }

    public void load_level(int level_no)
    {
        if (level_no == 1)
        {
            // The scene build index equals the level number; numbers outside 1 to 6 load nothing.
            Application.LoadLevel(1);
            Time.timeScale = 0.0f;
        }
        else if (level_no == 2)
        {
            Debug.Log("level2 clicked");
            Application.LoadLevel(2);
        }
        else if (level_no == 3)
        {
            Application.LoadLevel(3);
        }
        else if (level_no == 4)
        {
            Application.LoadLevel(4);
        }
        else if (level_no == 5)
        {
            Debug.Log("level 5 clicked");
            Application.LoadLevel(5);
        }
        else if (level_no == 6)
        {
            Debug.Log("level 6 clicked");
            Application.LoadLevel(6);
        }
    }
}
