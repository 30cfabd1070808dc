// Stand-in for Unity (UnityEngine): time, scenes, saved preferences, input, logging and the
// yield instructions of coroutines. Written from the game's scripts, not from Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Application
    {
        /// <summary>The build order: scenes.txt, one scene name a line, shipped with the game.</summary>
        internal static readonly string[] scenes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "scenes.txt"));
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => scenes[loadedLevel];

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            if (Array.IndexOf(scenes, name) < 0) Debug.LogError("Scene '" + name + "' is not in the build order");
            else Host.pendingLevel = name;
        }
        public static void LoadLevel(int index) => LoadLevel(scenes[index]);
        public static void Quit() => Host.quit = true;
        public static void OpenURL(string url)
        {
            // No browser is opened: the address is only recorded for the host and logged, whereas
            // Unity hands it to the system to open.
            Host.openedURL = url;
            Debug.Log("OpenURL " + url);
        }
    }

    /// <summary>Kept in PlayerPrefs.txt beside the program, so values last from one run to the next.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, object> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0],
                p => p[1] == "int" ? (object)int.Parse(p[2]) : float.Parse(p[2], CultureInfo.InvariantCulture))
            : new Dictionary<string, object>();

        static void Save() => File.WriteAllLines(file, values.Select(kv =>
            kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        // The scripts save some values every frame; the file is written only when one changes.
        static void Set(string key, object value)
        {
            if (values.TryGetValue(key, out var old) && old.Equals(value)) return;
            values[key] = value;
            Save();
        }
        public static void DeleteAll() { values.Clear(); Save(); }
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values, whatever window or device the program runs on; Unity reports the
        /// real screen size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public class YieldInstruction
    {
        internal virtual bool keepWaiting => false;
    }

    /// <summary>Waits on scaled time, so it never ends while timeScale is 0.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        readonly double until;
        public WaitForSeconds(float seconds) { until = Time.now + seconds; }
        internal override bool keepWaiting => Time.now < until;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int stepped;
        internal bool done;
        internal override bool keepWaiting => !done;
    }

    /// <summary>
    /// It never does any loading work and its keepWaiting is false, so a coroutine that yields one
    /// goes on at the next frame; Unity waits until the operation is done.
    /// </summary>
    public class AsyncOperation : YieldInstruction { }
}
