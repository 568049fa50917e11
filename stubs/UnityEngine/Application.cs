// Stand-in for the game engine: Application, Debug, PlayerPrefs, Resources, scenes, Screen and Input on a console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { English, Japanese, Unknown }
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        static string Folder(string name)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "PlayerData", name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static string persistentDataPath => Folder("Persistent");
        public static string temporaryCachePath => Folder("Cache");
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string dataPath => AppContext.BaseDirectory;
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static string version => "1.0";
        public static string bundleIdentifier => "Belsavio";
        public static string identifier => bundleIdentifier;
        public static SystemLanguage systemLanguage => SystemLanguage.Japanese;
        public static NetworkReachability internetReachability => NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static event Action<string, string, LogType> logMessageReceived;

        public static void Quit() => PlayerLoop.Quit();
        public static void CancelQuit() => PlayerLoop.QuitRequested = false;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        internal static void Log(string message, string stackTrace, LogType type) => logMessageReceived?.Invoke(message, stackTrace, type);
    }

    public static class Debug
    {
        public static bool isDebugBuild => true;
        public static void Log(object message) => Write(message, LogType.Log);
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Write(message, LogType.Warning);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => Write(exception, LogType.Exception);
        public static void Assert(bool condition) { if (!condition) Write("Assertion failed", LogType.Assert); }
        public static void Assert(bool condition, object message) { if (!condition) Write(message, LogType.Assert); }

        static void Write(object message, LogType type)
        {
            var text = message?.ToString() ?? "Null";
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.Log(text, (message as Exception)?.StackTrace ?? "", type);
        }
    }

    /// <summary>Values kept between runs in a file under the persistent data folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> _values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values != null) return _values;
                _values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Contains('\t')))
                    {
                        var kv = line.Split('\t');
                        _values[Decode(kv[0])] = Decode(kv[1]);
                    }
                return _values;
            }
        }

        static string Encode(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        static string Decode(string s) => Encoding.UTF8.GetString(Convert.FromBase64String(s));

        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        static string Get(string key, char type) => Values.TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null;

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(kv => Encode(kv.Key) + "\t" + Encode(kv.Value)));
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void SetInt(string key, int value) => Set(key, "i" + value);
        public static void SetFloat(string key, float value) => Set(key, "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "s" + value);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, 'f') is string s ? float.Parse(s, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
    }

    public class TextAsset : Object
    {
        readonly byte[] _bytes;
        public TextAsset(byte[] bytes) { _bytes = bytes; }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        public byte[] bytes => _bytes;
        public string text => Encoding.UTF8.GetString(_bytes).TrimStart('\uFEFF');
        public override string ToString() => text;
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    /// <summary>Loads the files shipped beside the program under Resources/: text as TextAsset, images, sounds and prefabs as blank placeholders.</summary>
    public static class Resources
    {
        static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            var dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            var name = Path.GetFileName(path);
            return Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta"))
                .Select(f => FromFile(f, type)).FirstOrDefault(a => a != null);
        }

        public static Object[] LoadAll(string path, Type type)
        {
            var dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".meta"))
                .Select(f => FromFile(f, type)).Where(a => a != null).ToArray();
        }
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();

        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest { asset = Load(path, type) };
            request.Complete();
            return request;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
        public static void UnloadAsset(Object asset) { }

        static Object FromFile(string file, Type type)
        {
            if (!Loaded.TryGetValue(file, out var asset))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                switch (Path.GetExtension(file).ToLowerInvariant())
                {
                    case ".png": case ".jpg": asset = new Texture2D(2, 2); break;
                    case ".wav": case ".mp3": case ".ogg": asset = new AudioClip(); break;
                    case ".prefab": asset = new GameObject(name); ((GameObject)asset).SetActive(false); break;
                    default: asset = new TextAsset(File.ReadAllBytes(file)); break;
                }
                asset.name = name;
                Loaded[file] = asset;
            }
            if (type == typeof(Sprite) && asset is Texture2D t) return Sprite.Create(t, new Rect(0, 0, t.width, t.height), Vector2.zero);
            return type.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 640;
        public static int height { get; private set; } = 1136;
        public static float dpi => 96;
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum KeyCode { None = 0, Escape = 27, Return = 13, Space = 32 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>No keyboard, mouse or touch reaches a console run: nothing is ever pressed.</summary>
    public static class Input
    {
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];
        public static Vector3 mousePosition => Vector3.zero;
        public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index));
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static bool GetMouseButton(int button) => false;
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetButtonDown(string name) => false;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => name != null;
        public bool IsValid() => name != null;
        public GameObject[] GetRootGameObjects() => GameObject.all.Where(g => g.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> Registered = new List<(string, Action)>();
        static Scene _active;
        static (string name, LoadSceneMode mode, AsyncOperation op)? _pending;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static int sceneCount => _active.isLoaded ? 1 : 0;

        /// <summary>Host API: what the scene of this name holds, built when it is loaded.</summary>
        public static void Register(string sceneName, Action build)
        {
            Registered.RemoveAll(s => s.name == sceneName);
            Registered.Add((sceneName, build));
        }

        internal static bool Pending => _pending != null;

        public static Scene GetActiveScene() => _active;
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(Registered[sceneBuildIndex].name);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            _pending = (sceneName, mode, op);
            return op;
        }

        internal static void LoadPending()
        {
            if (_pending == null) return;
            var (name, mode, op) = _pending.Value;
            _pending = null;
            var index = Registered.FindIndex(s => s.name == name);
            if (index < 0)
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been registered by the host");
                return;
            }
            if (mode == LoadSceneMode.Single)
                foreach (var go in GameObject.all.Where(g => g.transform.parent == null && !g.keep).ToArray())
                    Object.DestroyNow(go);
            _active = new Scene { name = name, buildIndex = index };
            Registered[index].build();
            op.Complete();
            sceneLoaded?.Invoke(_active, mode);
        }
    }
}
