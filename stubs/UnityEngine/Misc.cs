// Stand-in for the Unity engine: Time, Debug, Screen, Application, PlayerPrefs, Input and the phone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static int frames;
        static float delta;

        public static float deltaTime
        {
            get { return delta; }
        }

        // frames * EngineLoop.Step, counted in double so that the times stay plain.
        public static float time
        {
            get { return (float)(frames * 0.05); }
        }

        public static float realtimeSinceStartup
        {
            // Gives the same frame-counted value as time, unlike Unity, where realtimeSinceStartup
            // follows the wall clock and keeps running while the game is paused.
            get { return time; }
        }

        public static int frameCount
        {
            get { return frames; }
        }

        internal static void Advance(float step)
        {
            frames++;
            delta = step;
        }

        internal static void Reset()
        {
            frames = 0;
            delta = 0f;
        }
    }

    // Writes to standard error, so that the host's standard output stays clean.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The width and height are fixed at 960 by 640 here; Unity reports the size of the actual
        /// screen or window.
        /// </summary>
        public static int width = 960;
        public static int height = 640;
        public static int sleepTimeout;
    }

    public static class Application
    {
        static string levelName = "";

        public static int targetFrameRate = -1;
        public static bool runInBackground;

        public static string dataPath
        {
            get { return Path.GetDirectoryName(EngineLoop.DataPath.TrimEnd('/', '\\')); }
        }

        public static string loadedLevelName
        {
            get { return levelName; }
        }

        public static void Quit()
        {
            // Only sets a flag for EngineLoop and returns, unlike Unity's Quit, which closes the
            // running player.
            EngineLoop.QuitRequested = true;
        }

        // the page the player was sent to (no browser here)
        public static string openedURL;

        public static void OpenURL(string url)
        {
            openedURL = url;
        }

        // The level's own objects are not made here; at the end of the frame the old scene's
        // root objects go, but for those marked DontDestroyOnLoad.
        public static void LoadLevel(string name)
        {
            levelName = name;
            EngineLoop.levelLoading = true;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return new AsyncOperation();
        }

        internal static void Reset()
        {
            levelName = "";
            openedURL = null;
            targetFrameRate = -1;
            runInBackground = false;
            EngineLoop.QuitRequested = false;
        }
    }

    public sealed class AsyncOperation : YieldInstruction
    {
        public bool isDone
        {
            // Always true here, even before the old scene is cleared at the end of the frame; in
            // Unity isDone stays false until the load completes.
            get { return true; }
        }
    }

    // Kept in memory, written to EngineLoop.PrefsFile on Save, read from it on first use.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    Load();
                }
                return values;
            }
        }

        static void Load()
        {
            if (!File.Exists(EngineLoop.PrefsFile))
            {
                return;
            }
            Dictionary<string, string> saved = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(EngineLoop.PrefsFile));
            foreach (KeyValuePair<string, string> pair in saved)
            {
                string text = pair.Value.Substring(2);
                switch (pair.Value[0])
                {
                    case 'i':
                        values[pair.Key] = int.Parse(text, CultureInfo.InvariantCulture);
                        break;
                    case 'f':
                        values[pair.Key] = float.Parse(text, CultureInfo.InvariantCulture);
                        break;
                    default:
                        values[pair.Key] = text;
                        break;
                }
            }
        }

        public static void Save()
        {
            Dictionary<string, string> saved = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string kind = pair.Value is int ? "i:" : (pair.Value is float ? "f:" : "s:");
                saved[pair.Key] = kind + System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            }
            File.WriteAllText(EngineLoop.PrefsFile, JsonSerializer.Serialize(saved));
        }

        // Empties the memory without reading the file again (EngineLoop.Reset).
        internal static void Clear()
        {
            values = new Dictionary<string, object>();
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            if (Values.TryGetValue(key, out value) && value is T)
            {
                return (T)value;
            }
            return defaultValue;
        }

        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Home = 278
    }

    // No keyboard here: no key is ever down.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public struct LayerMask
    {
        static List<string> names = new List<string>(new string[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" });

        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }

        public static implicit operator LayerMask(int value)
        {
            LayerMask mask;
            mask.value = value;
            return mask;
        }

        // Unity's built-in layers keep their numbers; the game's own get 8, 9... as first asked.
        public static int NameToLayer(string layerName)
        {
            int index = names.IndexOf(layerName);
            // A name not yet known is added as a new layer, where Unity gives -1 for any name not
            // set in the project; here -1 comes only for an empty name or once all 32 slots are
            // used.
            if (index < 0 && names.Count < 32 && !string.IsNullOrEmpty(layerName))
            {
                names.Add(layerName);
                index = names.Count - 1;
            }
            return index;
        }
    }

    public enum FullScreenMovieControlMode
    {
        Full,
        Minimal,
        CancelOnInput,
        Hidden
    }

    // No movie plays.
    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            return false;
        }
    }

    public struct NetworkPlayer
    {
        public string ipAddress
        {
            // Always the loopback address in this stub, where Unity gives the device's own
            // address.
            get { return "127.0.0.1"; }
        }
    }

    public static class Network
    {
        public static NetworkPlayer player
        {
            get { return new NetworkPlayer(); }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    // One call made to the phone's Java side.
    public sealed class AndroidJavaCall
    {
        public string ClassName;
        public string Method;
        public object[] Args;
    }

    // Stands in for the phone and its SDKs: each call is recorded, nothing answers and
    // nothing calls back. A Java object asked for is another recorder.
    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<AndroidJavaCall> Calls = new List<AndroidJavaCall>();

        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Record("<init>", args);
        }

        void Record(string method, object[] args)
        {
            AndroidJavaCall call = new AndroidJavaCall();
            call.ClassName = className;
            call.Method = method;
            call.Args = args;
            Calls.Add(call);
        }

        T Answer<T>(string method)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(className + "." + method);
            }
            return default(T);
        }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return Answer<T>(methodName); }
        public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return Answer<T>(methodName); }
        public T GetStatic<T>(string fieldName) { Record(fieldName, new object[0]); return Answer<T>(fieldName); }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }
    }
}

namespace UnityEngine
{
    // an inspector attribute: limits a field's value in the editor
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// min and max are dropped here; Unity's RangeAttribute keeps them in its min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine
{
    // the static Log that game files importing only UnityEngine call as Logger.Log
    public class Logger
    {
        public static void Log(string message)
        {
            Debug.Log(message);
        }
    }
}
