// Stand-in for the Unity engine (UnityEngine.dll): Debug to the console (standard error, leaving
// standard output to the host), Application, Screen, PlayerPrefs kept in a file, Input (no
// device: nothing pressed), device and quality settings, the Android bridge (to the classes that
// a platform SDK's stand-in declares) and the attributes that scripts carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        static string Base { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Unity's dataPath is the player's data folder. Here it is the application's base
        /// directory, trimmed of its trailing separator.
        /// </summary>
        public static string dataPath { get { return Base; } }
        public static string streamingAssetsPath { get { return Path.Combine(Base, "StreamingAssets"); } }
        /// <summary>
        /// Unlike Unity, each read of this property creates the PersistentData folder if it is
        /// missing.
        /// </summary>
        public static string persistentDataPath { get { return Directory.CreateDirectory(Path.Combine(Base, "PersistentData")).FullName; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This is a fixed value, not the version set for the project as in Unity.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; }

        // Scenes are not written: a loaded scene holds only its blank placeholder (Engine.QueueScene).
        public static void LoadLevel(string name) { Engine.QueueScene(name, false); }
        public static void LoadLevel(int index) { loadedLevel = index; Engine.QueueScene(index.ToString(), false); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.QueueScene(name, false); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.QueueScene(name, true); }
        /// <summary>
        /// Unlike Unity, the process does not exit here. OnApplicationQuit is sent at once and
        /// Engine.quit is only set.
        /// </summary>
        public static void Quit() { Engine.SendToAll("OnApplicationQuit", null); Engine.quit = true; }
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        /// <summary>
        /// Writes no file, unlike Unity, which saves a PNG of the frame.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }


    // Kept in PlayerPrefs.txt under Application.persistentDataPath, one "key<TAB>kind<TAB>value" a line.
    public static class PlayerPrefs
    {
        static Dictionary<string, KeyValuePair<char, string>> prefs;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, KeyValuePair<char, string>> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, KeyValuePair<char, string>>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t');
                        if (p.Length == 3) prefs[Uri.UnescapeDataString(p[0])] = new KeyValuePair<char, string>(p[1][0], Uri.UnescapeDataString(p[2]));
                    }
                return prefs;
            }
        }
        /// <summary>
        /// Unity writes to disk on Save or at quit. Here every Set and every DeleteKey that removes
        /// something rewrites the whole file at once.
        /// </summary>
        static void Put(string key, char kind, string value) { Prefs[key] = new KeyValuePair<char, string>(kind, value); Save(); }
        static string Get(string key, char kind) { return Prefs.TryGetValue(key, out var v) && v.Key == kind ? v.Value : null; }

        public static void SetInt(string key, int value) { Put(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Put(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Put(key, 's', value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { var v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { var v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void Save()
        {
            File.WriteAllLines(FilePath, Prefs.Select(p => Uri.EscapeDataString(p.Key) + "\t" + p.Value.Key + "\t" + Uri.EscapeDataString(p.Value.Value)));
        }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

    // There is no device: no button or touch is ever down; a key is released when the host says so (Engine.KeyUp).
    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyUp(KeyCode key) { return key == Engine.keyUp && Time.frameCount == Engine.keyUpFrame; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
        public static string deviceModel { get { return "PC"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static bool supportsImageEffects { get { return false; } }
    }

    public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }

    public static class QualitySettings
    {
        static int level = 2;
        public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
        public static ColorSpace activeColorSpace { get { return ColorSpace.Gamma; } }
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    // No downloaded bundles are cached here.
    public static class Caching
    {
        public static bool CleanCache() { return true; }
        public static bool IsVersionCached(string url, int version) { return false; }
    }

    public static class Profiler
    {
        /// <summary>
        /// All four figures are the garbage collector's total managed memory, so they are equal to
        /// each other, unlike Unity's separate heap and allocation figures.
        /// </summary>
        public static uint GetMonoHeapSize() { return (uint)GC.GetTotalMemory(false); }
        public static uint GetMonoUsedSize() { return (uint)GC.GetTotalMemory(false); }
        public static uint GetTotalAllocatedMemory() { return (uint)GC.GetTotalMemory(false); }
        public static uint GetTotalReservedMemory() { return (uint)GC.GetTotalMemory(false); }
        public static uint GetTotalUnusedReservedMemory() { return 0; }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    // No movie player: a movie ends at once.
    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return true; }
    }

    // The Android bridge: a Java class is the loaded type of that full name (a platform SDK's
    // stand-in declares it) and its calls run that type's public members by reflection. A class or
    // member that no assembly holds does nothing and returns the default value (a Java object
    // field, such as the current activity, is then an object whose calls do the same).
    public class AndroidJavaObject : IDisposable
    {
        readonly Type type;
        readonly object target;
        AndroidJavaObject(Type type, object target) { this.type = type; this.target = target; }
        public AndroidJavaObject(string className, params object[] args)
        {
            type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
            if (type != null && !(this is AndroidJavaClass)) target = Activator.CreateInstance(type, args);
        }
        object Run(string name, object[] args, bool isStatic)
        {
            // A method is chosen only by name, static or not, and argument count, taking the first
            // match. Overloads with the same count are not told apart by argument types, as
            // Unity's bridge does through the Java signature.
            var method = type?.GetMethods().FirstOrDefault(m => m.Name == name && m.IsStatic == isStatic && m.GetParameters().Length == args.Length);
            return method?.Invoke(target, args);
        }
        object Read(string name, bool isStatic)
        {
            var flags = System.Reflection.BindingFlags.Public | (isStatic ? System.Reflection.BindingFlags.Static : System.Reflection.BindingFlags.Instance);
            var field = type?.GetField(name, flags);
            return field != null ? field.GetValue(target) : type?.GetProperty(name, flags)?.GetValue(target, null);
        }
        static T As<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(value?.GetType(), value);
            return value is T t ? t : default(T);
        }
        public void Call(string methodName, params object[] args) { Run(methodName, args, false); }
        public T Call<T>(string methodName, params object[] args) { return As<T>(Run(methodName, args, false)); }
        public T CallStatic<T>(string methodName, params object[] args) { return As<T>(Run(methodName, args, true)); }
        public T Get<T>(string fieldName) { return As<T>(Read(fieldName, false)); }
        public T GetStatic<T>(string fieldName) { return As<T>(Read(fieldName, true)); }
        /// <summary>
        /// Releases nothing, unlike Unity, which frees the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
