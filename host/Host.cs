// The console host: does Unity's part. It holds the build order and builds each scene as Unity's scene
// files would (objects, shown and hidden panels, buttons and what they call, the scripts' Inspector
// values), opens scene 0, and turns typed lines into clicks and waits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The length of one frame, in seconds of real time.</summary>
    public const float FrameLength = 0.1f;

    /// <summary>
    /// Index 0 is "menu", 1 is "loading", and 2 to 11 are "level1" to "level10", so level n sits at
    /// index n + 1.
    /// </summary>
    public static readonly string[] BuildOrder =
        new[] { "menu", "loading" }.Concat(Enumerable.Range(1, 10).Select(n => "level" + n)).ToArray();

    static void Main()
    {
        Open();
        Console.WriteLine(State());
        string line;
        // The loop ends when a button calls Application.Quit or when input runs out (ReadLine
        // returns null).
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Do(line);
            Console.WriteLine(State());
        }
    }

    /// <summary>Opens scene 0 and runs its first frame.</summary>
    public static void Open()
    {
        // Engine.Start loads scene 0 through Build. The frame that follows runs its Start methods
        // before the first state is printed.
        Engine.Start(BuildOrder, Build);
        Engine.Frame(FrameLength);
    }

    /// <summary>Takes one typed line, `click NAME` or `wait SECONDS`, then runs one frame.</summary>
    public static void Do(string line)
    {
        // Splitting in at most two keeps everything after the first space as the name or number.
        // The invariant culture reads "0.5" the same under any locale.
        var words = line.Trim().Split(' ', 2);
        if (words.Length == 2 && words[0] == "click")
            Click(words[1]);
        else if (words.Length == 2 && words[0] == "wait"
                 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            for (int frame = (int)Math.Round(seconds / FrameLength); frame > 0; frame--)
                Engine.Frame(FrameLength);
        else
            Console.WriteLine("Type `click NAME` or `wait SECONDS`.");
        // A scene that this frame opens is shown after its own first frame, as in Unity.
        if (Engine.Frame(FrameLength))
            Engine.Frame(FrameLength);
    }

    /// <summary>The scene's index and name, then each object shown, with its text, lock or slider value.</summary>
    public static string State() =>
        "[" + Application.loadedLevel + " " + Engine.SceneName + "] "
        + string.Join(" ", Engine.Objects.Where(o => o.activeInHierarchy).Select(Describe));

    static string Describe(GameObject o)
    {
        // Text is checked first, then Slider, so the slider's value prints invariantly, for
        // example "Progress=0.25".
        if (o.GetComponent<Text>() is Text text)
            return o.name + "=" + text.text;
        if (o.GetComponent<Slider>() is Slider slider)
            return o.name + "=" + slider.value.ToString(CultureInfo.InvariantCulture);
        return o.GetComponent<Button>() is Button button && !button.interactable ? o.name + "(locked)" : o.name;
    }

    static void Click(string name)
    {
        // Objects without a Button give null, and Object's bool conversion drops them. A level
        // holds two buttons named "Menu".
        var buttons = Engine.Objects.Where(o => o.name == name).Select(o => o.GetComponent<Button>()).Where(b => b).ToList();
        // A visible button is preferred. Otherwise a hidden one is still returned, so the message
        // says hidden or locked rather than missing.
        var button = buttons.FirstOrDefault(b => b.gameObject.activeInHierarchy) ?? buttons.FirstOrDefault();
        if (button == null)
            Console.WriteLine("There is no button " + name + " in this scene.");
        else if (!button.Click())
            Console.WriteLine(name + " is hidden or locked: nothing happens.");
    }

    static void Build(int index)
    {
        if (index == 0)
            BuildMenu();
        else if (index == 1)
            new GameObject("Loading").AddComponent<loadingScene>().slider = new GameObject("Progress").AddComponent<Slider>();
        else
            BuildLevel();
    }

    static void BuildMenu()
    {
        var menus = new GameObject("MainMenus").AddComponent<MainMenus>();
        var manager = new GameObject("GameManager").AddComponent<GameManagerbootle>();
        var mainMenu = new GameObject("MainMenu");
        AddButton(mainMenu, "Play", () => menus.btnname("play"));
        AddButton(mainMenu, "More", () => menus.btnname("more"));
        AddButton(mainMenu, "Rate", () => menus.btnname("rate"));
        AddButton(mainMenu, "SoundOff", () => menus.btnname("soundoff"));
        AddButton(mainMenu, "Like", () => manager.BtnAction("Rate"));
        AddButton(mainMenu, "Quit", manager.exit_Game);
        // SoundOn has no parent panel, so it is a top-level object and visible from the start.
        var soundOn = AddButton(null, "SoundOn", () => menus.btnname("soundon")).gameObject;
        menus.sound = new GameObject("Music");
        var levels = Hidden("Levels");
        // Each lambda captures its own n, so Level3 calls level(3).
        menus.mybutton = Enumerable.Range(1, 10).Select(n => AddButton(levels, "Level" + n, () => menus.level(n))).ToArray();
        AddButton(levels, "Back", () => menus.btnname("levelback"));
        // The order of these arrays is the order the scripts receive them as Inspector values.
        menus.menues = new[] { mainMenu, levels, soundOn };
        manager.Menues = new[] { mainMenu, levels };
    }

    static void BuildLevel()
    {
        var manager = new GameObject("GameManager").AddComponent<GameManagerbootle>();
        var controls = new GameObject("Controls");
        manager.timer = new GameObject("Timer", controls).AddComponent<Text>();
        manager.bottleleft = new GameObject("Bottles", controls).AddComponent<Text>();
        AddButton(controls, "Pause", () => manager.BtnAction("Pasue"));
        AddButton(controls, "Bottle", manager.BottleCount);
        var complete = Hidden("LevelComplete");
        AddButton(complete, "Next", manager.nextlevel);
        AddButton(complete, "Menu", manager.mianmenu);
        var paused = Hidden("Paused");
        AddButton(paused, "Resume", manager.ResumeGame);
        AddButton(paused, "Restart", () => manager.BtnAction("Restart"));
        AddButton(paused, "Menu", manager.mianmenu);
        var gameOver = Hidden("GameOver");
        AddButton(gameOver, "PlayAgain", () => manager.BtnAction("PlayAgain"));
        AddButton(gameOver, "MainMenu", () => manager.BtnAction("MainMenu"));
        manager.Menues = new[] { controls, complete, paused, gameOver };
        // Only the clip's name matters here; AudioSource.Play logs it.
        manager.playSound = new AudioClip { name = "click (blank)" };
    }

    static GameObject Hidden(string name)
    {
        var panel = new GameObject(name);
        // Children keep their own activeSelf, but activeInHierarchy hides them while this panel is
        // inactive.
        panel.SetActive(false);
        return panel;
    }

    static Button AddButton(GameObject panel, string name, Action onClick)
    {
        // A null panel makes the button a top-level object.
        var button = new GameObject(name, panel).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }
}
