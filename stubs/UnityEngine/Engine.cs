// Stand-in for the Unity engine (not rebuilt): the player loop that runs the scripts, with Time,
// Application, PlayerPrefs, Debug and WaitForSeconds. Only what the scripts, the host and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static string levelToLoad;

        // Calls a method by name, private ones too; one that returns IEnumerator runs as a coroutine.
        internal static bool Call(MonoBehaviour target, string method, params object[] args)
        {
            var info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) return false;
            if (info.Invoke(target, args) is IEnumerator routine) Run(target, routine);
            return true;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : double.MinValue));
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Awake, then Start, once for each active behaviour that has not had them.
        static void Begin()
        {
            var live = Behaviours();
            foreach (var b in live.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
            foreach (var b in live.Where(b => !b.started && !b.gameObject.destroyed)) { b.started = true; Call(b, "Start"); }
        }

        public static void Frame()
        {
            var waiting = coroutines.ToList();
            // Each frame advances a fixed 0.02 s times timeScale in this stub, whereas Unity
            // measures the real time the frame took.
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Begin();
            foreach (var b in Behaviours().Where(b => b.gameObject.activeInHierarchy)) Call(b, "Update");
            foreach (var c in waiting.Where(c => Time.time >= c.at - 1e-4))
                if (coroutines.Remove(c)) Run(c.owner, c.routine);
            foreach (var i in invokes.Where(i => Time.time >= i.at - 1e-4).ToList())
                if (invokes.Remove(i)) Call(i.owner, i.method);
            if (levelToLoad == null) return;
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); coroutines.Clear(); invokes.Clear();
            Application.loadedLevelName = levelToLoad;
            levelToLoad = null;
            if (scenes.TryGetValue(Application.loadedLevelName, out var build)) build();
            Debug.Log("Loaded scene " + Application.loadedLevelName + (build == null ? " (empty: no scripts for it here)" : ""));
            Begin();
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
        public static double time;
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static void LoadLevel(string name) => Engine.levelToLoad = name;
    }

    /// <summary>
    /// In this stub only ints are held, and only in memory, so values last as long as the process.
    /// Unity's PlayerPrefs also hold floats and strings and save them to disk.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
