// Stand-in for the engine's runtime services (Time, Input, Application, PlayerPrefs, Resources,
// Debug, Random, Camera, the coroutine waits) and the phone's Java bridge (AndroidJavaClass,
// AndroidJavaObject), each doing the plain thing for Host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1;
        /// <summary>The clock is summed in a double, so frames of a fixed length add up to whole seconds however long the play.</summary>
        static double clock;

        public static float time { get { return (float)clock; } }
        public static float deltaTime { get; private set; }
        /// <summary>
        /// Returns the raw frame delta, while Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value; } }

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            deltaTime = seconds * scale;
            clock += deltaTime;
        }

        internal static void Reset()
        {
            scale = 1;
            clock = deltaTime = unscaledDeltaTime = 0;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static Touch[] touchList = new Touch[0];
        static string[] keyList = new string[0];

        public static bool multiTouchEnabled { get; set; }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static int touchCount { get { return touchList.Length; } }

        public static bool GetKeyDown(string name) { return keyList.Contains(name.ToLowerInvariant()); }
        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }

        internal static void Begin(List<Touch> touches, List<string> keys)
        {
            touchList = touches == null ? new Touch[0] : touches.ToArray();
            keyList = keys == null ? new string[0] : keys.Select(k => k.ToLowerInvariant()).ToArray();
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; private set; }
        public float progress { get; private set; }

        internal void Complete()
        {
            isDone = true;
            progress = 1;
        }
    }

    public static class Application
    {
        static string dataFolder;

        public static bool runInBackground { get; set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get { return Host.LevelIndex(loadedLevelName); } }

        /// <summary>
        /// Each NewDataFolder call makes a fresh empty folder under the system temp path, so saved
        /// files last only until the next call, unlike Unity's fixed folder per app.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataFolder == null) NewDataFolder();
                return dataFolder;
            }
        }

        internal static void NewDataFolder()
        {
            dataFolder = Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataFolder);
        }

        public static void LoadLevel(string name) { Host.RequestLoad(name, null); }
        public static void LoadLevel(int index) { LoadLevel(Host.LevelName(index)); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation operation = new AsyncOperation();
            Host.RequestLoad(name, operation);
            return operation;
        }

        /// <summary>
        /// Both only print a line: the app keeps running and no browser opens, unlike Unity.
        /// </summary>
        public static void Quit() { Console.WriteLine("[Application] Quit"); }
        public static void OpenURL(string url) { Console.WriteLine("[Application] OpenURL " + url); }
    }

    /// <summary>
    /// Only ints are kept, in this process's memory, while Unity writes preferences to the device's
    /// storage.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        internal static void Clear() { ints.Clear(); }
    }

    /// <summary>The game's art is missing: every asset is a blank placeholder named after the path's last part.</summary>
    public static class Resources
    {
        /// <summary>
        /// Never returns null: a path with no asset still yields a new object, where Unity gives
        /// null.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            return asset;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        static int seedValue;

        public static int seed
        {
            get { return seedValue; }
            set
            {
                seedValue = value;
                generator = new System.Random(value);
            }
        }

        public static float value { get { return (float)generator.NextDouble(); } }

        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>Screen and world points map linearly: 100 pixels a unit, origin at the camera's x and y.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera camera = go.GetComponent<Camera>();
                        if (camera != null && camera.enabled) return camera;
                    }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return new Vector3(transform.position.x + p.x / 100f, transform.position.y + p.y / 100f, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            return new Vector3((p.x - transform.position.x) * 100f, (p.y - transform.position.y) * 100f, p.z);
        }
    }

    /// <summary>The phone's Java side: each call is printed; a static field reads as its name.</summary>
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Console.WriteLine("[Android] new " + className);
        }

        /// <summary>
        /// The Java method is not really called: after printing, the object itself comes back cast
        /// to T.
        /// </summary>
        public T Call<T>(string method, params object[] args)
        {
            Call(method, args);
            return (T)(object)this;
        }

        public void Call(string method, params object[] args)
        {
            Console.WriteLine("[Android] " + className + "." + method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject j ? j.className : a)) + ")");
        }

        public T GetStatic<T>(string field)
        {
            Console.WriteLine("[Android] " + className + "." + field);
            return typeof(T) == typeof(string) ? (T)(object)field : (T)(object)new AndroidJavaObject(field);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
