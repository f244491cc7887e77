/*
 * Runs one timed level: Start picks a time limit and bottle target from the loaded scene's build
 * index, each BottleCount call lowers the target, and Update counts the clock down every frame.
 * When the target reaches zero, Update requests native ads, shows the win menu and latches
 * levelcheck. When the clock runs out, Update shows the time-out menu and freezes time. The Menues
 * array is shared by index across all UI methods. Time.timeScale is the global pause switch, which
 * Start, ResumeGame and the restart paths set back to 1. nextlevel keeps progress across levels in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameManagerbootle : MonoBehaviour
{
    /// <summary>
    /// Indexed UI panels: 1 is shown on a win and hidden on time-out, 2 is the pause panel, 3 is
    /// the time-out panel, and 0 is toggled by the BackButton, Play, Restart and PlayAgain actions.
    /// </summary>
    public GameObject[] Menues;
    public GameObject[] controlobj;
    private bool triger;
    public float TimeLeft;
    public Text timer;
    /// <summary>
    /// Bottles still needed in this level. Update treats exactly 0 as the win condition.
    /// </summary>
    public int bottlecounter;
    public Text bottleleft;
    /// <summary>
    /// Latch that lets the win branch in Update run only once per scene load, since Update would
    /// otherwise re-request ads and the menu every frame while the counter sits at 0.
    /// </summary>
    public  bool levelcheck = false;
    public AudioClip playSound;

    // Use this for initialization
    void Start()
    {
        // On scene 0 the inspector values for TimeLeft and bottlecounter stay untouched, and the
        // bottle label is not written.
        if (Application.loadedLevel == 0)
            return;
        triger = false;
        //level 1
        if (Application.loadedLevel == 1)
        {
            // Every branch resets Time.timeScale to 1, because the scale is global and survives
            // scene loads that came from a frozen win, pause or time-out state. For example, build
            // index 3 gets 70 seconds and 14 bottles. An index with no branch keeps the inspector
            // values and the current time scale.
            TimeLeft = 60;
            Time.timeScale = 1;
            bottlecounter = 6;
        }
        //level 2
        else if (Application.loadedLevel == 2)
        {
            TimeLeft = 60;
            Time.timeScale = 1;
            bottlecounter = 6;


        }//level 3
        else if (Application.loadedLevel == 3)
        {
            TimeLeft = 70;
            Time.timeScale = 1;
            bottlecounter = 14;
        }

        //level 4
        else if (Application.loadedLevel == 4)
        {
            TimeLeft = 60;
            Time.timeScale = 1;
            bottlecounter = 5;
        }

        //level 5
        else if (Application.loadedLevel == 5)
        {
            TimeLeft = 60;
            Time.timeScale = 1;
            bottlecounter =8;
        }
        else if (Application.loadedLevel == 6)
        {
            TimeLeft = 80;
            Time.timeScale = 1;
           bottlecounter =6;
        }

        else if (Application.loadedLevel == 7)
        {
            TimeLeft = 60;
            Time.timeScale = 1;
           bottlecounter =12;
        }
        else if (Application.loadedLevel ==8)
        {
            TimeLeft = 70;
            Time.timeScale = 1;
           bottlecounter =5;
        }
        else if (Application.loadedLevel == 9)
        {
            TimeLeft = 60;
            Time.timeScale = 1;
           bottlecounter =7;
        }
        else if (Application.loadedLevel == 10)
        {
            TimeLeft = 60;
            Time.timeScale = 1;
           bottlecounter =8;
        }
        else if (Application.loadedLevel == 11)
        {
            TimeLeft = 60;
            Time.timeScale = 1;
           bottlecounter =12;
        }
        bottleleft.text = bottlecounter.ToString();

        
    }
    void Update()
    {
        // Levels 1 to 11 all have a win branch. Levels 4 and 8 skip the left-top native ad; the
        // others request all three.
        if ((Application.loadedLevel == 1 || Application.loadedLevel == 2 || Application.loadedLevel == 11) && (bottlecounter == 0) && levelcheck == false)
        {
            AdsManager.Instance.nativeaddMediumLeftTop();
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
            Debug.Log("level one up");
            // WaitLevelComp freezes time two seconds after the win menu appears. During those two
            // seconds the clock below keeps running.
            StartCoroutine(WaitLevelComp());
            LoadMenu(1);
            levelcheck = true;
        }
        else if ((Application.loadedLevel == 3) && (bottlecounter == 0) && levelcheck == false)
        {
            
            AdsManager.Instance.nativeaddMediumLeftTop();
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
            Debug.Log("level one up");
            StartCoroutine(WaitLevelComp());
            LoadMenu(1);
            levelcheck = true;
        }
        else if ((Application.loadedLevel == 4) && (bottlecounter == 0) && levelcheck == false)
        {
            
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
            Debug.Log("level one up");
            StartCoroutine(WaitLevelComp());
            LoadMenu(1);
            levelcheck = true;
        }
        else if ((Application.loadedLevel == 5) && (bottlecounter == 0) && levelcheck == false)
        {
            
            AdsManager.Instance.nativeaddMediumLeftTop();
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
            Debug.Log("level one up");
            StartCoroutine(WaitLevelComp());
            LoadMenu(1);
            levelcheck = true;
        }
        else if ((Application.loadedLevel == 6) && (bottlecounter == 0) && levelcheck == false)
        {
            AdsManager.Instance.nativeaddMediumLeftTop();
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
            Debug.Log("level one up");
            StartCoroutine(WaitLevelComp());
            LoadMenu(1);
            levelcheck = true;
        }
        else if ((Application.loadedLevel == 7) && (bottlecounter == 0) && levelcheck == false)
        {
            AdsManager.Instance.nativeaddMediumLeftTop();
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
            Debug.Log("level one up");
            StartCoroutine(WaitLevelComp());
            LoadMenu(1);
            levelcheck = true;
        }
        else if ((Application.loadedLevel == 8) && (bottlecounter == 0) && levelcheck == false)
        {
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
            Debug.Log("level one up");
            StartCoroutine(WaitLevelComp());
            LoadMenu(1);
            levelcheck = true;
        }
        else if ((Application.loadedLevel == 9) && (bottlecounter == 0) && levelcheck == false)
        {
            AdsManager.Instance.nativeaddMediumLeftTop();
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
            Debug.Log("level one up");
            StartCoroutine(WaitLevelComp());
            LoadMenu(1);
            levelcheck = true;
        }
        else if ((Application.loadedLevel == 10) && (bottlecounter == 0) && levelcheck == false)
        {
            AdsManager.Instance.nativeaddMediumLeftTop();
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
            Debug.Log("level one up");
            StartCoroutine(WaitLevelComp());
            LoadMenu(1);
            levelcheck = true;
        }
        // The win checks run before this guard, so only the countdown is skipped on scene 0.
        if (Application.loadedLevel <= 0)
            return;
        TimeLeft -= Time.deltaTime;
        // Splits the remaining seconds for display. For example, 75.4 gives minutes = floor(1.256)
        // = 1 and seconds = floor(15.4) = 15, shown as "01:15".
        float minutes = Mathf.Floor(TimeLeft / 60);
        float seconds = Mathf.Floor(TimeLeft - minutes * 60);
        timer.text = string.Format("{00:00}:{01:00}", minutes, seconds);
        // On time-out, menu 3 opens, menu 1 is hidden and time is frozen. TimeLeft is then held at 0, so
        // the frozen clock does not request the ads and the menu again every frame.
        if (TimeLeft < 0)
        {
            AdsManager.Instance.nativeaddMediumLeftTop();
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
           timeoutMenue(3);
            timer.text = "00:00";
            UnloadPopup(1);
            TimeLeft = 0;
        }
    }
    public void BottleCount()
    {
        // The value is not clamped, so calls after zero make it negative. The win check in Update
        // no longer matches it after that.
        bottlecounter = bottlecounter - 1;
        bottleleft.text = bottlecounter.ToString();
    }
    public void exit_Game()
    {
        Debug.Log("Applicaiton exit called");
        Application.Quit();
    }
    public void timeoutMenue(int num)
    {
        // Freezes the game after showing the panel. Only ResumeGame, Restart, PlayAgain, Nextlevel
        // or a new level's Start set the scale back to 1.
        Menues[num].SetActiveRecursively(true);
        AdsManager.Instance.ShowUnityAdmobApplovin();
        Time.timeScale = 0;
    }
    public void Un_loadport(int menus_pot)
    {
    }
    public void LoadMenu(int Index)
    {
        AdsManager.Instance.ShowUnityAdmobApplovin();
        triger = true;
        Menues[Index].SetActiveRecursively(true);
    }
    public void UnLoadMenu(int Index)
    {
        Menues[Index].SetActiveRecursively(false);
    }
    public void PauseMenu()
    {
        // The pause panel is index 2. The freeze comes after the panel is shown, so the panel is
        // visible before the game stops.
        LoadMenu(2);
        Time.timeScale = 0;
    }
    public void ResumeGame()
    {

        // Reverses the native ads requested by the "Pasue" button and by the win and time-out
        // paths, then unfreezes time and hides the pause panel.
        AdsManager.Instance.destroymediumlefttop();
        AdsManager.Instance.destroyNativeaddMediumRightTop();
        AdsManager.Instance.Nativealargedestroy();
        Time.timeScale = 1;
        UnLoadMenu(2);
    }
    public void mianmenu()
    {
        playsound(1);
        AdsManager.Instance.destroymediumlefttop();
        AdsManager.Instance.destroyNativeaddMediumRightTop();
        // The native ads are removed before the scene change so they do not stay on screen over
        // the main menu.
        AdsManager.Instance.Nativealargedestroy();

        Application.LoadLevel(0); 
    }
    public void loadPopup(int Index)
    {
        Menues[Index].SetActiveRecursively(true);
    }

    public void UnloadPopup(int Index)
    {
        Menues[Index].SetActiveRecursively(false);
    }

    public void Pausemenue(int Index)
    {
        Menues[Index].SetActiveRecursively(true);
    }
    public void unPausemenue(int Index)
    {
        Debug.Log("unloadpause");
        Menues[Index].SetActiveRecursively(false);
       
    }
    public void unloadlevel(int Index)
    {
        Menues[Index].SetActiveRecursively(false);
    }
   public void BtnAction(string Name)
    {
        // Each action name is matched by its own if, and a given name matches at most one of them.
        if (Name == "Rate")
        {
            Application.OpenURL("https://www.facebook.com/examplestudio/?fref=ts");
        }

        if (Name == "Pasue")
        {
            AdsManager.Instance.ShowUnityAdmobApplovin();
            PauseMenu();
            AdsManager.Instance.nativeaddMediumLeftTop();
            AdsManager.Instance.nativeaddMediumRightTop();
            AdsManager.Instance.nativeaddLarge();
            Debug.Log("calling button sound");
            Time.timeScale = 0;
        }
        if (Name == "BackButton")
        {

            playsound(1);
            LoadMenu(0);
            unloadlevel(1);
            
        }
        if (Name == "Play")
        {
            playsound(1);
            LoadMenu(1);
            Debug.Log("Menue Selection sound Called");

            playsound(1);
            UnLoadMenu(0);
            Debug.Log("bannercalled");
        }
        if(Name=="Restart")
        {
            // Time.timeScale is reset before the reload because it persists into the reloaded
            // scene.
            Time.timeScale = 1;
            UnLoadMenu(0);
            Application.LoadLevel(Application.loadedLevel);
        }
        // GameObject.Find only returns active objects, so these three actions work only while an
        // object named "GameOver" is active in the scene.
        if (GameObject.Find("GameOver"))
        {
            if (Name == "PlayAgain")
            {
                UnLoadMenu(0);
                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevel);
            }
            if (Name == "MainMenu")
            {
                AdsManager.Instance.ShowUnityApplovinHeyzappStartApp();
                Application.LoadLevel(0);
            }
            if (Name == "Nextlevel")
            {
                Time.timeScale = 1;
            }
        }
    }
	public void nextlevel()
	{
        // "_Level_Comp_" reads 0 when unset. It rises by one only while it is below the current
        // build index minus 1. For example, on level 3 a stored 1 becomes 2, while a stored 2
        // stays 2 when level 3 is replayed.
        if (PlayerPrefs.GetInt("_Level_Comp_") >= Application.loadedLevel-1)
        {
            Debug.Log("Player is greater the loaded level  ");
        }
        else
        {
            PlayerPrefs.SetString("check", "checked");
            Debug.Log("value incremented ");
            PlayerPrefs.SetInt("_Level_Comp_", PlayerPrefs.GetInt("_Level_Comp_") + 1);
        }
      
        AdsManager.Instance.destroymediumlefttop();
        AdsManager.Instance.destroyNativeaddMediumRightTop();
        AdsManager.Instance.Nativealargedestroy();
		// Time is not unfrozen here. The next level's Start sets Time.timeScale back to 1.
		Application.LoadLevel(Application.loadedLevel+1);
	}
    public void gamecomplete()
    {
        StartCoroutine(WaitLevelComp());
    }
    IEnumerator WaitLevelComp()
    {
        // WaitForSeconds counts scaled time, so this delay only finishes while Time.timeScale is
        // above zero.
        yield return new WaitForSeconds(2);
        Time.timeScale = 0;
    }

    public void playsound(int sound)
    {
        if (sound == 1)
        {
            Debug.Log("play again called");
            // Adds an AudioSource on first use, then reconfigures it on each call. Only sound id 1
            // plays anything.
            if (!gameObject.GetComponent<AudioSource>())
                gameObject.AddComponent<AudioSource>();
            gameObject.GetComponent<AudioSource>().volume = 0.7f;
            gameObject.GetComponent<AudioSource>().clip = playSound;
            gameObject.GetComponent<AudioSource>().loop = false;
            gameObject.GetComponent<AudioSource>().Play();
        }
        
    }
}
