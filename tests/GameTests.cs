/*
 * Each test runs the game through the host as a player would: it types lines into Host.Do, reads
 * the space-separated tokens of Host.State, and checks what Console captured. xUnit builds a new
 * GameTests for every test, so each one starts again from scene 0 with empty PlayerPrefs. Engine,
 * Time and PlayerPrefs are static, so whatever one test changes stays in place until the next
 * constructor resets it. Levels are opened by build index, so OpenLevel(n) opens "level" + (n -
 * 1).
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the game, typed into the host's own scenes as a player would.</summary>
public class GameTests
{
    /// <summary>
    /// Collects everything written to Console, which includes Debug.Log lines and the addresses
    /// printed by OpenURL.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // Console is redirected and the preferences are cleared before Host.Open, so the menu's
        // first frame is captured and reads no saved progress.
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Host.Open();
    }

    /// <summary>Types the lines into the host; returns the objects it shows after the last one.</summary>
    static string[] Shown(params string[] lines)
    {
        // Each line runs at least one frame, so even "wait 0" lets Start and Update run once.
        foreach (var line in lines)
            Host.Do(line);
        return Host.State().Split(' ');
    }

    /// <summary>What the game has logged since the last call.</summary>
    string[] Logged()
    {
        // Clearing the buffer means the next call returns only lines logged after this one.
        var lines = log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        log.GetStringBuilder().Clear();
        return lines;
    }

    /// <summary>
    /// First throws if the open scene has no GameManagerbootle, as in the loading scene.
    /// </summary>
    static GameManagerbootle Manager() =>
        Engine.Objects.Select(o => o.GetComponent<GameManagerbootle>()).First(m => m);

    /// <summary>
    /// Single throws unless exactly one shown token starts with the prefix.
    /// </summary>
    static string Token(string prefix, params string[] lines) => Shown(lines).Single(w => w.StartsWith(prefix));

    static void OpenLevel(int scene)
    {
        // LoadLevel only marks the scene as pending. "wait 0.1" runs one frame that loads it, and
        // Do's closing frame then runs the new scene's first frame.
        Application.LoadLevel(scene);
        Shown("wait 0.1");
    }

    static void ClearLevel()
    {
        // Ends only once the counter reaches zero, one Bottle click per pass.
        while (Manager().bottlecounter > 0)
            Host.Do("click Bottle");
    }

    [Fact]
    public void MenuButtonsSwapPanelsAndAdsOpenStorePagesAndToggleSound()
    {
        // Discards what the menu logged while opening, so only the clicks' own log lines are
        // compared.
        Logged();
        Assert.Contains("Levels", Shown("click Play"));
        Assert.Equal(new[] { "Ad removed: native large", "Ad shown: native small top middle" }, Logged().Take(2));
        Assert.DoesNotContain("Levels", Shown("click Back"));
        Assert.Equal(new[] { "Ad shown: native large", "Ad removed: native small top middle" }, Logged().Take(2));

        Shown("click More", "click Rate");
        Assert.Equal(2, Logged().Distinct().Count(l => l.StartsWith("OpenURL https://play.google.com/store/apps/")));

        var shown = Shown("click SoundOn");
        Assert.DoesNotContain("Music", shown);
        Assert.DoesNotContain("SoundOn", shown);
        shown = Shown("click SoundOff");
        Assert.Contains("Music", shown);
        Assert.Contains("SoundOn", shown);
    }

    [Fact]
    public void LevelButtonOpensOnceTheSavedCountReachesIt()
    {
        var shown = Shown("click Play");
        Assert.Contains("Level1", shown);
        // Ten level buttons exist, but only Level1 is unlocked with no saved count.
        Assert.Contains("Level2(locked)", shown);
        Shown("click Level2");
        // A locked button refuses the click, so the host stays in the menu.
        Assert.Equal(0, Application.loadedLevel);

        PlayerPrefs.SetInt("_Level_Comp_", 2);
        // One frame picks up the new saved count: with 2 saved, buttons up to Level3 open and
        // Level4 stays locked.
        shown = Shown("wait 0");
        Assert.Contains("Level1", shown);
        Assert.Contains("Level3", shown);
        Assert.Contains("Level4(locked)", shown);

        // This component is added to a scene that is already running. The next frame calls its
        // Start, because its started flag is still false.
        var selection = new GameObject("LevelSelection").AddComponent<Level_Selection>();
        selection.mybutton = Enumerable.Range(1, 4).Select(n => new GameObject("Choose" + n).AddComponent<Button>()).ToArray();
        Shown("wait 0");
        Assert.Equal(new[] { true, true, true, false }, selection.mybutton.Select(b => b.interactable));
    }

    [Fact]
    public void ChosenLevelOpensThroughTheLoadingBarAndAMissingSceneLoadsNothing()
    {
        Assert.Contains("Progress=0", Shown("click Play", "click Level1"));
        Assert.Equal(1, PlayerPrefs.GetInt("leveno"));
        // The asynchronous load advances a quarter per frame (AsyncFrames is 4), so one more frame
        // shows 0.25. "wait 0.5" runs six frames, which finishes the load into level1.
        Assert.Contains("Progress=0.25", Shown("wait 0"));
        Shown("wait 0.5");
        Assert.Equal("level1", Engine.SceneName);

        // "level15" is not in the build order, so LoadLevelAsync returns null and the host stays
        // in scene 1.
        PlayerPrefs.SetInt("leveno", 15);
        OpenLevel(1);
        Assert.DoesNotContain(Shown("wait 1"), w => w.StartsWith("Progress"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void EachLevelShowsItsBottleTargetAndCountsItsOwnTimeDownAsMinutesAndSeconds()
    {
        var times = new[] { "00:59", "01:09", "00:59", "00:59", "01:19", "00:59", "01:09", "00:59", "00:59", "00:59" };
        var bottles = new[] { 6, 14, 5, 8, 6, 12, 5, 7, 8, 12 };
        for (int level = 1; level <= 10; level++)
        {
            OpenLevel(level + 1);
            Assert.Equal("level" + level, Engine.SceneName);
            Assert.Equal("Timer=" + times[level - 1], Token("Timer="));
            Assert.Equal("Bottles=" + bottles[level - 1], Token("Bottles="));
        }

        // Opens level2, which starts at 01:09. Ten seconds later it still shows 00:59, and one
        // Bottle click lowers 14 to 13.
        OpenLevel(3);
        Assert.Equal("Timer=00:59", Token("Timer=", "wait 10"));
        Assert.Equal("Bottles=13", Token("Bottles=", "click Bottle"));
    }

    [Fact]
    public void LastBottleShowsLevelCompleteAndTheAdsThenFreezesTimeTwoSecondsLater()
    {
        OpenLevel(2);
        Logged();
        ClearLevel();
        // The panel shows at once, but time is frozen only after two more seconds of frames.
        Assert.Contains("LevelComplete", Shown());
        Assert.Contains("Ad shown: native large", Logged());
        Assert.Equal(1, Time.timeScale);
        Shown("wait 2");
        Assert.Equal(0, Time.timeScale);

        // Index 11 is level10, the last scene in the build order.
        OpenLevel(11);
        ClearLevel();
        Assert.Contains("LevelComplete", Shown());
    }

    [Fact]
    public void TimeOutShowsGameOverWhoseButtonsActOnlyWhileItIsShown()
    {
        OpenLevel(2);
        var manager = Manager();
        // Called directly while GameOver is hidden, neither action loads a scene, so the same
        // manager stays.
        manager.BtnAction("PlayAgain");
        manager.BtnAction("MainMenu");
        Shown("wait 0");
        Assert.Same(manager, Manager());

        // Level1 starts at 00:59, so sixty seconds run the timer out.
        var shown = Shown("wait 60");
        Assert.Contains("GameOver", shown);
        Assert.Contains("Timer=00:00", shown);
        Assert.Equal(0, Time.timeScale);
        Logged();
        // With timeScale at 0, deltaTime is 0, so later frames log nothing.
        Assert.Contains("Timer=00:00", Shown("wait 1"));
        Assert.Empty(Logged());

        Shown("click PlayAgain", "wait 0");
        Assert.NotSame(manager, Manager());
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Shown("wait 60", "click MainMenu");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PauseFreezesTheTimerResumeGoesOnRestartReloads()
    {
        OpenLevel(2);
        var timer = Token("Timer=");
        Assert.Contains("Paused", Shown("click Pause", "wait 2"));
        Assert.Equal(timer, Token("Timer="));
        Assert.DoesNotContain("Paused", Shown("click Resume", "wait 2"));
        Assert.NotEqual(timer, Token("Timer="));

        var manager = Manager();
        // Restart from the pause panel builds a fresh manager and sets timeScale back to 1.
        Shown("click Pause", "click Restart", "wait 0");
        Assert.NotSame(manager, Manager());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NextRaisesTheClearedCountByOneAtMostAndOpensTheNextLevel()
    {
        // Clearing level3 raises the saved count from 0 to 1 and opens level4. Clearing level1
        // afterwards leaves it at 1.
        OpenLevel(4);
        ClearLevel();
        Shown("click Next");
        Assert.Equal(1, PlayerPrefs.GetInt("_Level_Comp_"));
        Assert.Equal("level4", Engine.SceneName);

        OpenLevel(2);
        ClearLevel();
        Shown("click Next");
        Assert.Equal(1, PlayerPrefs.GetInt("_Level_Comp_"));
        Assert.Equal("level2", Engine.SceneName);
    }

    [Fact]
    public void MenuFromALevelPlaysTheClickLikeOpensThePageQuitEnds()
    {
        OpenLevel(2);
        Logged();
        // Both the Paused and LevelComplete panels hold a "Menu" button; Click picks the shown
        // one.
        Shown("click Pause", "click Menu");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Contains(Logged(), l => l.StartsWith("AudioSource plays click"));

        Shown("click Like");
        Assert.Contains(Logged(), l => l.StartsWith("OpenURL https://www.facebook.com/"));
        Shown("click Quit");
        Assert.True(Engine.HasQuit);
    }
}
