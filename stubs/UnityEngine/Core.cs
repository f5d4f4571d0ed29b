// Stand-in for UnityEngine's services: Time, Input, PlayerPrefs, Resources, Application, Debug,
// Screen, attributes, assets, SceneManagement. Called members only; time is game time in fixed steps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Every frame lasts exactly one step here, so deltaTime and time never vary with real
        /// elapsed time as they do in Unity.
        /// </summary>
        public static float deltaTime => EngineLoop.Step * timeScale;
        public static float unscaledDeltaTime => EngineLoop.Step;
        public static float fixedDeltaTime = EngineLoop.Step;
        /// <summary>
        /// In this stub this moves only in whole steps at frame end, whereas Unity's value is
        /// wall-clock time that changes within a frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }
        internal static void BeginFrame() { }
        internal static void EndFrame() { time += deltaTime; unscaledTime += EngineLoop.Step; frameCount++; }
        internal static void Reset() { timeScale = 1; time = 0; unscaledTime = 0; frameCount = 0; }
    }

    public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Escape, Return, UpArrow, DownArrow, LeftArrow, RightArrow, Alpha0, Alpha1, Alpha2, Alpha3 }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> downFrame = new Dictionary<KeyCode, int>();
        static float axisX, axisY;
        /// <summary>Stand-in: the start holds a key down for a number of frames; a key up before goes down anew.</summary>
        public static void HoldKey(KeyCode key, int frames)
        {
            if (!GetKey(key)) downFrame[key] = Time.frameCount;
            held[key] = Time.frameCount + Math.Max(1, frames);
        }
        /// <summary>Stand-in: the start sets the Horizontal and Vertical axes (the arrow keys).</summary>
        public static void SetAxes(float x, float y) { axisX = x; axisY = y; }
        public static bool GetKey(KeyCode key) => held.TryGetValue(key, out int until) && Time.frameCount < until;
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && downFrame.TryGetValue(key, out int f) && f == Time.frameCount;
        public static bool GetKeyUp(KeyCode key) => held.TryGetValue(key, out int until) && Time.frameCount == until;
        /// <summary>
        /// An axis name other than these two gives 0 here, whereas Unity throws an
        /// ArgumentException for an axis that is not set up. The value also jumps straight to what
        /// SetAxes gave, with no smoothing.
        /// </summary>
        public static float GetAxis(string axis) => axis == "Horizontal" ? axisX : axis == "Vertical" ? axisY : 0;
        public static float GetAxisRaw(string axis) => Math.Sign(GetAxis(axis));
        /// <summary>
        /// The mouse is never pressed here and always sits at the origin, unlike Unity, which
        /// reports the real mouse.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButton(int button) => false;
        public static Vector3 mousePosition => Vector3.zero;
        internal static void Reset() { held.Clear(); downFrame.Clear(); axisX = axisY = 0; }
    }

    /// <summary>Stored in a file under the data folder (persistentDataPath).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (System.IO.File.Exists(File))
                    foreach (var line in System.IO.File.ReadAllLines(File))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                return values;
            }
        }
        internal static void Reload() => values = null;
        /// <summary>
        /// Every set writes the whole file at once, whereas Unity writes PlayerPrefs to disk only
        /// on Save or at quit.
        /// </summary>
        static void Set(string key, string v) { Values[key] = v; Save(); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllLines(File, Values.Select(kv => kv.Key + "=" + kv.Value));
        }
        public static void SetInt(string key, int v) => Set(key, v.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float v) => Set(key, v.ToString("R", CultureInfo.InvariantCulture));
        /// <summary>
        /// Newlines become spaces here because each entry is one line of the file, whereas Unity
        /// stores the string unchanged.
        /// </summary>
        public static void SetString(string key, string v) => Set(key, v.Replace("\n", " "));
        public static int GetInt(string key, int def = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int r) ? r : def;
        public static float GetFloat(string key, float def = 0) => Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float r) ? r : def;
        public static string GetString(string key, string def = "") => Values.TryGetValue(key, out var v) ? v : def;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { WindowsEditor, Android, LinuxPlayer }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cardgame");
        public static string persistentDataPath => dataPath;
        /// <summary>Stand-in: where saves and PlayerPrefs live (the start's data-folder option).</summary>
        public static void SetPersistentDataPath(string path) { dataPath = path; Directory.CreateDirectory(path); PlayerPrefs.Reload(); }
        /// <summary>
        /// These are fixed values here, whereas Unity reports the real network and platform.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate = 60;
        public static bool isPlaying => true;
        public static void Quit() => EngineLoop.QuitRequested = true;
        /// <summary>
        /// This only logs the link here, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => EngineLoop.Echo?.WriteLine("[log] " + message);
        public static void LogWarning(object message) => EngineLoop.Echo?.WriteLine("[warning] " + message);
        public static void LogError(object message) { EngineLoop.Errors.Add(message?.ToString()); EngineLoop.Echo?.WriteLine("[error] " + message); }
        public static void LogException(Exception e) => EngineLoop.Report(e, "LogException");
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 a, Vector3 b) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, whereas Unity gives the real screen or window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
    }
    public class Sprite : Object
    {
        /// <summary>
        /// Every sprite reports the same 100 by 100 rect here, whereas Unity gives the sprite's own
        /// rect.
        /// </summary>
        public Rect rect => new Rect(0, 0, 100, 100);
    }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; }
        /// <summary>
        /// The value is ignored here, whereas Unity sets the shader property.
        /// </summary>
        public void SetFloat(string name, float value) { }
        public void SetColor(string name, Color value) { if (name == "_Color") color = value; }
    }
    public class AudioClip : Object { }
    public class Font : Object { }
    public class RuntimeAnimatorController : Object { }
    public class PhysicsMaterial2D : Object { }

    /// <summary>Data tables are files in src/Resources copied beside the program.</summary>
    public static class Resources
    {
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                var file = Directory.Exists(Folder) ? Directory.GetFiles(Folder, path + ".*").FirstOrDefault() : null;
                return file == null ? null : (T)(Object)new TextAsset(System.IO.File.ReadAllText(file)) { name = path };
            }
            // Any type other than TextAsset gives a new blank object named after the path here,
            // whereas Unity returns null when nothing exists at that path.
            var blank = (T)Activator.CreateInstance(typeof(T), true);
            blank.name = path;
            return blank;
        }
    }

    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
    public sealed class HideInInspector : Attribute { }
    public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    public sealed class DisallowMultipleComponent : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class ExecuteAlways : Attribute { }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

namespace UnityEngine.SocialPlatforms { public interface ISocialPlatform { } }

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
        public bool IsValid() => buildIndex >= 0;
    }
    public enum LoadSceneMode { Single, Additive }
    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void Loaded() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        internal static void Reset() => sceneLoaded = null;
        public static void LoadScene(int sceneBuildIndex) => EngineLoop.RequestScene(sceneBuildIndex);
        public static void LoadScene(string sceneName) => EngineLoop.RequestScene(EngineLoop.SceneIndexOf(sceneName));
        /// <summary>
        /// The returned operation is already done here, whereas Unity loads the scene over later
        /// frames.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { LoadScene(sceneBuildIndex); return new AsyncOperation { isDone = true }; }
        public static Scene GetActiveScene() => new Scene { buildIndex = EngineLoop.sceneIndex, name = EngineLoop.sceneName };
    }
}
