// Stand-in for the Unity engine (UnityEngine): Application, Screen, Time, Input, Debug, PlayerPrefs, SystemInfo.
// State that code sets is kept and read back; the data paths lie under the folder that the host's part sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Application
    {
        public static string persistentDataPath { get; private set; }
        public static string dataPath { get; private set; }
        public static string streamingAssetsPath { get; private set; }
        public static string temporaryCachePath { get; private set; }
        /// <summary>
        /// Unlike Unity, which reports the platform the player actually runs on, this stub always
        /// gives Android, so every platform branch in calling code takes its Android path.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isMobilePlatform { get { return true; } }
        /// <summary>
        /// Unity gives true inside the editor; this stub always gives false, so editor-only
        /// branches never run here.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>The stand-in's network state; a test may set it to NotReachable.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>
        /// Unity gives the index of the loaded scene; this stub always gives 0, even after
        /// LoadLevel has changed loadedLevelName.
        /// </summary>
        public static int loadedLevel { get { return 0; } }
        public static bool isLoadingLevel { get { return false; } }
        public static string version { get { return "1.0"; } }
        public static string bundleIdentifier { get { return "com.brimeren.CCKindergarten"; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.Chinese; } }
        /// <summary>Every URL that OpenURL was given, newest last.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        internal static void Reset()
        {
            string root = Host.DataRoot;
            persistentDataPath = Path.Combine(root, "persistent");
            dataPath = Path.Combine(root, "data");
            streamingAssetsPath = Path.Combine(dataPath, "StreamingAssets");
            temporaryCachePath = Path.Combine(root, "cache");
            foreach (string p in new[] { persistentDataPath, dataPath, streamingAssetsPath, temporaryCachePath }) Directory.CreateDirectory(p);
            loadedLevelName = "";
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            OpenedUrls.Clear();
        }

        public static void LoadLevel(string name) { Host.RequestScene(name); }
        public static AsyncOperation LoadLevelAsync(string name) { Host.RequestScene(name); return new AsyncOperation(); }
        public static void Quit() { Host.Quit(); }
        /// <summary>
        /// Unity opens the URL in the device's browser or app; this stub opens nothing and only
        /// records and logs it.
        /// </summary>
        public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Unity saves a PNG screenshot under the given name; this stub writes no file, so code
        /// that later reads that file finds nothing.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
    }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, Unknown = 42 }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
        public static float dpi { get { return 320f; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool fullScreen { get; set; } = true;
        /// <summary>
        /// Unity applies a new resolution at the end of the frame; this stub changes width, height
        /// and fullScreen at once.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class Time
    {
        const float Step = 1f / 30f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        /// <summary>
        /// In this stub the level clock starts when the host calls LevelLoaded; before that first
        /// call, it runs from 0 like time.
        /// </summary>
        public static float timeSinceLevelLoad { get { return time - levelStart; } }
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get { return Step * timeScale; } }
        public static float unscaledDeltaTime { get { return Step; } }
        /// <summary>
        /// Unity smooths deltaTime over recent frames; in this stub every frame has the same
        /// length, so the two are equal.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Unity advances fixedTime in fixedDeltaTime steps; this stub returns time, and
        /// fixedDeltaTime has no effect on it.
        /// </summary>
        public static float fixedTime { get { return time; } }
        public static int frameCount { get { return Host.Frame; } }
        static float levelStart;

        internal static void Reset() { time = unscaledTime = realtimeSinceStartup = levelStart = 0; timeScale = 1f; }
        /// <summary>
        /// Unity measures each frame's real length; this stub adds a fixed 1/30 s, scaled only for
        /// time, so 30 frames are exactly 1 s. realtimeSinceStartup follows that frame clock, not
        /// the wall clock.
        /// </summary>
        internal static void Advance() { time += deltaTime; unscaledTime += Step; realtimeSinceStartup += Step; }
        internal static void LevelLoaded() { levelStart = time; }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }
        public static void Log(object message) { Host.Log(LogType.Log, Text(message)); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Host.Log(LogType.Warning, Text(message)); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Host.Log(LogType.Error, Text(message)); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { Host.Log(LogType.Exception, exception.ToString()); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0) { }
        public static void Break() { }
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }
    }

    /// <summary>Kept in a file under Application.persistentDataPath, written on each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        internal static void Reset() { values = null; }
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                return values;
            }
        }
        static void Set(string key, object value) { Values[key] = JsonSerializer.SerializeToElement(value); Save(); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, (double)value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : defaultValue;
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? (float)e.GetDouble() : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Stand-in device"; } }
        public static string deviceName { get { return "stand-in"; } }
        public static string deviceUniqueIdentifier { get { return "0000000000000000"; } }
        public static string operatingSystem { get { return "Android OS"; } }
        public static int systemMemorySize { get { return 2048; } }
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        /// <summary>Built-in layers keep Unity's numbers; each other name gets the next user layer, as the project's settings would.</summary>
        public static int NameToLayer(string name)
        {
            if (string.IsNullOrEmpty(name)) return -1;
            int i = names.IndexOf(name);
            if (i >= 0) return i;
            // Unity gives -1 for a name missing from the project's layer settings; this stub
            // assigns any new name the next free slot and gives -1 only when all 32 layers are
            // taken.
            if (names.Count >= 32) return -1;
            names.Add(name);
            return names.Count - 1;
        }
        public static string LayerToName(int layer) { return layer >= 0 && layer < names.Count ? names[layer] : ""; }
        public static int GetMask(params string[] layerNames) { return layerNames.Aggregate(0, (m, n) => m | (1 << NameToLayer(n))); }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static bool fog { get; set; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
        public static int antiAliasing { get; set; }
    }

    public static class Handheld
    {
        public static void Vibrate() { }
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        /// <summary>No GUI is drawn, so no button is ever pressed.</summary>
        public static bool Button(Rect position, string text) { return false; }
        public static bool Button(Rect position, string text, GUIStyle style) { return false; }
        public static void Box(Rect position, string text) { }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }
    public class GUIStyleState { public Color textColor { get; set; } }

    public sealed class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        /// <summary>The phone's Java side is a device: calls are accepted and answer nothing.</summary>
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public T Get<T>(string fieldName) { return default(T); }
        public T GetStatic<T>(string fieldName) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default(T); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        public void Dispose() { }
    }

    public sealed class AndroidJavaClass : IDisposable
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default(T); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        public void Dispose() { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type t, Type t2) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class SelectionBaseAttribute : Attribute { }
}
