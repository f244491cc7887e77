// A plain stand-in for the Unity engine: not Unity itself, only the members that src/, the host and the
// tests call. Engine runs the frames, coroutines and scene loads as Unity's player loop does; the host
// gives it the build order and builds each scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o) => o is not null;
    }

    public class GameObject : Object
    {
        public readonly GameObject parent;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Adds the object to the scene that is open or being built.</summary>
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (parent is null || parent.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public void SetActiveRecursively(bool state)
        {
            SetActive(state);
            foreach (var child in Engine.objects.Where(o => o.parent == this))
                child.SetActiveRecursively(state);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Finds only objects that are active in the hierarchy.</summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield at once; Engine resumes it in later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { body = routine });
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        internal int scene;

        public float progress { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>A device stand-in: it logs what it would play.</summary>
    public class AudioSource : Component
    {
        public float volume = 1;
        public AudioClip clip;
        public bool loop;

        public void Play() => Debug.Log("AudioSource plays " + clip?.name + " at volume " + volume);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadLevel(int index) => Engine.LoadAtEndOfFrame(index);

        public static AsyncOperation LoadLevelAsync(string levelName) => Engine.LoadAsync(levelName);

        public static void Quit() => Engine.HasQuit = true;

        /// <summary>There is no browser: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int i ? i : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>The frame's length times timeScale.</summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>The player loop: the build order, the open scene's objects, its coroutines and scene loads.</summary>
    public static class Engine
    {
        /// <summary>How many frames an asynchronous load takes.</summary>
        const int AsyncFrames = 4;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static string[] buildOrder;
        static Action<int> build;
        static AsyncOperation loading;
        static int pending;

        internal class Routine
        {
            public IEnumerator body;
            public float wait;
        }

        public static IReadOnlyList<GameObject> Objects => objects;

        public static bool HasQuit { get; internal set; }

        public static string SceneName => buildOrder[Application.loadedLevel];

        /// <summary>Takes the build order and the builder of each scene, then opens scene 0.</summary>
        public static void Start(string[] scenes, Action<int> builder)
        {
            buildOrder = scenes;
            build = builder;
            Time.timeScale = 1;
            HasQuit = false;
            Load(0);
        }

        /// <summary>
        /// Runs one frame: each active behaviour's Start once before its first Update, every Update, the
        /// coroutines, the asynchronous load, and last the scene load that the frame asked for. Tells whether
        /// it loaded a scene.
        /// </summary>
        public static bool Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var behaviours = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours)
                Call(behaviour, "Update");
            foreach (var routine in routines.ToList())
                if ((routine.wait -= Time.deltaTime) <= 0)
                    Resume(routine);
            if (loading != null && (loading.progress += 1f / AsyncFrames) >= 1)
                pending = loading.scene;
            if (pending < 0)
                return false;
            Load(pending);
            return true;
        }

        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext())
                return;
            routine.wait = routine.body.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add(routine);
        }

        /// <summary>An index that is not in the build order loads nothing, as in Unity.</summary>
        internal static void LoadAtEndOfFrame(int index)
        {
            if (index < buildOrder.Length)
                pending = index;
            else
                Debug.Log("Scene " + index + " couldn't be loaded: it is not in the build order");
        }

        internal static AsyncOperation LoadAsync(string levelName)
        {
            int index = Array.IndexOf(buildOrder, levelName);
            if (index < 0)
            {
                Debug.Log("Scene '" + levelName + "' couldn't be loaded: it is not in the build order");
                return null;
            }
            return loading = new AsyncOperation { scene = index };
        }

        static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            loading = null;
            pending = -1;
            Application.loadedLevel = index;
            build(index);
        }

        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, null);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public bool interactable = true;

        /// <summary>What the button calls; the host wires it, as Unity's onClick list.</summary>
        public Action onClick;

        /// <summary>A click reaches the button only while it is active in the hierarchy and interactable.</summary>
        public bool Click()
        {
            if (!gameObject.activeInHierarchy || !interactable)
                return false;
            onClick();
            return true;
        }
    }
}
