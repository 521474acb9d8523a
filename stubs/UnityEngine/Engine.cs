// Stand-in for the Unity engine: scene loading, the frame loop and the runtime services the game's
// scripts call (Time, Input, PlayerPrefs, Debug, Screen, GUI, and the Android bridge).
// Engine's public members are the host's side: what Unity's player does, the example and tests do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The running scene's objects, in the order they were made.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static bool awake = true;

        class Routine { public MonoBehaviour owner; public IEnumerator steps; public double due; public bool stopsWithObject; }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string pending;
        static bool inFrame;
        static double now;

        /// <summary>The builder makes the scene's objects and sets their fields; loading runs it.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void ReleaseKey(KeyCode key) => Input.released.Add(key);

        public static void RunSeconds(float seconds) => RunFrames((int)Math.Round(seconds / 0.02));

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        internal static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name)) throw new ArgumentException("No scene is registered as '" + name + "'");
            if (inFrame) pending = name;
            else Load(name);
        }

        static void Load(string name)
        {
            Objects.Clear();
            routines.Clear();
            awake = false;
            scenes[name]();
            var active = Objects.Where(o => o.activeSelf).ToList();
            awake = true;
            foreach (var o in active) o.Wake();
        }

        /// <summary>
        /// Each frame here is exactly 0.02 s of scaled time and sends FixedUpdate once, unlike
        /// Unity, whose frames vary in length and may run FixedUpdate zero or several times.
        /// </summary>
        static void Frame()
        {
            inFrame = true;
            var all = Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in all.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Send(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                SendAll(all, "FixedUpdate");
            }
            Time.deltaTime = Time.smoothDeltaTime = 0.02f * Time.timeScale;
            now += 0.02 * Time.timeScale;
            SendAll(all, "Update");
            foreach (var r in routines.Where(r => r.due <= now + 1e-6).ToList())
                if (routines.Contains(r)) Step(r);
            GUI.Labels.Clear();
            SendAll(all, "OnGUI");
            Input.released.Clear();
            inFrame = false;
            if (pending != null)
            {
                string name = pending;
                pending = null;
                Load(name);
            }
        }

        static bool Live(MonoBehaviour b) => b.awoken && b.enabled && b.gameObject.activeSelf;

        static void SendAll(List<MonoBehaviour> all, string message)
        {
            foreach (var b in all)
                if (Live(b)) Send(b, message);
        }

        // Found by name as Unity finds messages: private ones and a base class's included.
        internal static object Send(MonoBehaviour b, string message)
        {
            if (!messages.TryGetValue((b.GetType(), message), out var method))
            {
                for (var t = b.GetType(); method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                messages[(b.GetType(), message)] = method;
            }
            // With DoNotWrapExceptions, an exception from a message stops the whole frame and
            // reaches the host, whereas Unity logs it and carries on with the other scripts.
            return method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Schedule(MonoBehaviour owner, IEnumerator steps, bool stopsWithObject)
        {
            var r = new Routine { owner = owner, steps = steps, stopsWithObject = stopsWithObject };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.steps.MoveNext()) routines.Remove(r);
            else r.due = now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
        }

        internal static void StopCoroutines(GameObject o) => routines.RemoveAll(r => r.stopsWithObject && r.owner.gameObject == o);
    }

    public static class Time
    {
        public static float deltaTime, smoothDeltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
    }

    /// <summary>Kept in memory for the run, starting empty.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed, unlike Unity, which reports the real screen or window size.
        /// </summary>
        public static int width => 1024;
        public static int height => 768;
    }

    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; }
        /// <summary>The labels drawn in the last frame, for the host to read.</summary>
        public static readonly List<string> Labels = new List<string>();
        /// <summary>
        /// Only the text is recorded: position and style are ignored and nothing is drawn, unlike
        /// Unity's GUI.Label.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Labels.Add(text);
    }

    /// <summary>Stands in for the Java activity and its ad SDK: a call is only logged.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public void Call(string methodName) => Debug.Log("Android " + className + "." + methodName + "()");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject => (T)new AndroidJavaObject(className + "." + fieldName);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
