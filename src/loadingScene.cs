/*
 * Reads the saved level number under "leveno", turns values 1 to 19 into scene names "level1" to
 * "level19", and starts loading that scene asynchronously in Start. Each frame afterwards, Update
 * copies the load's progress onto the slider, or hides the slider when there is no load operation.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadingScene : MonoBehaviour
{

    /// <summary>
    /// Set once in Start and then polled every frame by Update.
    /// </summary>
    private AsyncOperation loadingOp;
    public Slider slider;
    /// <summary>
    /// Keeps its empty default when the saved value is outside 1 to 19, including when nothing has
    /// been saved yet and the value reads as 0.
    /// </summary>
    public string levelname = string.Empty;

    // Use this for initialization
    void Start()
    {

        // Each branch reads the key again. A saved 5, for example, falls through to the fifth
        // branch and selects "level5".
        if (PlayerPrefs.GetInt("leveno") == 1)
        {
            levelname = "level1";
        }
        else if (PlayerPrefs.GetInt("leveno") == 2)
        {
            levelname = "level2";
        }
        else if (PlayerPrefs.GetInt("leveno") == 3)
        {
            levelname = "level3";
        }
        else if (PlayerPrefs.GetInt("leveno") == 4)
        {
            levelname = "level4";
        }
        else if (PlayerPrefs.GetInt("leveno") == 5)
        {
            levelname = "level5";
        }
        else if (PlayerPrefs.GetInt("leveno") == 6)
        {
            levelname = "level6";
        }
        else if (PlayerPrefs.GetInt("leveno") == 7)
        {
            levelname = "level7";
        }
        else if (PlayerPrefs.GetInt("leveno") == 8)
        {
            levelname = "level8";
        }
        else if (PlayerPrefs.GetInt("leveno") == 9)
        {
            levelname = "level9";
        }
        else if (PlayerPrefs.GetInt("leveno") == 10)
        {
            levelname = "level10";
        }
        else if (PlayerPrefs.GetInt("leveno") == 11)
        {
            levelname = "level11";
        }
        else if (PlayerPrefs.GetInt("leveno") == 12)
        {
            levelname = "level12";
        }
        else if (PlayerPrefs.GetInt("leveno") == 13)
        {
            levelname = "level13";
        }
        else if (PlayerPrefs.GetInt("leveno") == 14)
        {
            levelname = "level14";
        }
        else if (PlayerPrefs.GetInt("leveno") == 15)
        {
            levelname = "level15";
        }
        else if (PlayerPrefs.GetInt("leveno") == 16)
        {
            levelname = "level16";
        }
        else if (PlayerPrefs.GetInt("leveno") == 17)
        {
            levelname = "level17";
        }
        else if (PlayerPrefs.GetInt("leveno") == 18)
        {
            levelname = "level18";
        }
        else if (PlayerPrefs.GetInt("leveno") == 19)
        {
            levelname = "level19";
        }

        Debug.Log(" loading start screen entered");
        loadingOp = Application.LoadLevelAsync(levelname);
    }


    // Update is called once per frame
    void Update()
    {
        // No operation object means no progress to show, so the slider is switched off instead.
        if (loadingOp != null)
        {
           

            // Progress is copied as it is, so the slider's range should run from 0 to 1.
            slider.value = loadingOp.progress;
        }
        else
        slider.gameObject.SetActive(false);
    }
}
