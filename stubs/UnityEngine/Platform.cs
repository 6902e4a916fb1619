// Part of the stand-in for the Unity engine: Application, PlayerPrefs, Screen, SystemInfo, Input, Profiler and the inert Android bridge.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's platform services so game code runs without the engine. Application, Screen
    /// and SystemInfo report fixed or host-settable values, and PlayerPrefs keeps its data in a
    /// text file under persistentDataPath. Input holds whatever key, axis and touch state the host
    /// feeds it. Several calls that would act on the device, such as quitting, opening URLs and
    /// loading levels, only count or record their arguments, and the Android bridge does nothing.
    /// </summary>
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, NaCl = 12, LinuxPlayer = 13, FlashPlayer = 15,
        LinuxEditor = 16, WebGLPlayer = 17, MetroPlayerX86 = 18, WP8Player = 21, BlackBerryPlayer = 22, TizenPlayer = 23
    }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18 }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static partial class Application
    {
        public static string dataPath => Path.Combine(EngineHost.ProjectRoot, "Assets");
        public static string streamingAssetsPath => Path.Combine(EngineHost.ProjectRoot, "Assets", "StreamingAssets");
        static string s_persistent;
        public static string persistentDataPath
        {
            get { var p = s_persistent ?? Path.Combine(EngineHost.ProjectRoot, "persistent"); Directory.CreateDirectory(p); return p; }
            // Unity's persistentDataPath is read-only. This setter writes pending PlayerPrefs to
            // the old folder and drops the cache, so the next access reads PlayerPrefs.txt from
            // the new folder.
            set { PlayerPrefs.Flush(); s_persistent = value; PlayerPrefs.DropCache(); }
        }
        public static string temporaryCachePath { get { var p = Path.Combine(persistentDataPath, "cache"); Directory.CreateDirectory(p); return p; } }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Fixed answers here; Unity reports the real editor and play state.
        /// </summary>
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static bool isMobilePlatform => false;
        public static bool isWebPlayer => false;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version { get; set; } = "1.0";
        public static string bundleIdentifier { get; set; } = "com.standin.game";
        public static string productName { get; set; } = "game";
        public static string companyName { get; set; } = "standin";
        public static string unityVersion => "4.7.2f1";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static bool isLoadingLevel => false;
        public static int levelCount => 1;

        public static int quitCount;
        public static readonly List<string> openedURLs = new List<string>();
        public static readonly List<string> loadLevelRequests = new List<string>();
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; } = "";
        /// <summary>
        /// Only counts the call; Unity closes the player and ignores the call in the editor.
        /// </summary>
        public static void Quit() => quitCount++;
        public static void OpenURL(string url) => openedURLs.Add(url);
        /// <summary>
        /// Records the request and sets loadedLevel at once but loads no scene, unlike Unity, which
        /// replaces the loaded scene.
        /// </summary>
        public static void LoadLevel(int index) { loadedLevel = index; loadLevelRequests.Add(index.ToString(CultureInfo.InvariantCulture)); }
        public static void LoadLevel(string name) { loadedLevelName = name; loadLevelRequests.Add(name); }
        public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation(); }
        public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
        public static void LoadLevelAdditive(string name) => loadLevelRequests.Add(name);
        /// <summary>
        /// Does nothing here; Unity writes a screenshot to filename.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
        /// <summary>
        /// Does nothing here; Unity calls the named function in the hosting web page.
        /// </summary>
        public static void ExternalCall(string functionName, params object[] args) { }
        internal static void ResetState() { quitCount = 0; openedURLs.Clear(); loadLevelRequests.Clear(); loadedLevel = 0; loadedLevelName = ""; }

        static readonly List<LogCallback> s_callbacks = new List<LogCallback>();
        public static event LogCallback logMessageReceived;
        public static void RegisterLogCallback(LogCallback handler) { lock (s_callbacks) { s_callbacks.Clear(); if (handler != null) s_callbacks.Add(handler); } }
        public static void RegisterLogCallbackThreaded(LogCallback handler) => RegisterLogCallback(handler);
        internal static void RaiseLog(string condition, string stack, LogType type)
        {
            LogCallback[] cbs; lock (s_callbacks) cbs = s_callbacks.ToArray();
            foreach (var cb in cbs) cb(condition, stack, type);
            logMessageReceived?.Invoke(condition, stack, type);
        }
    }

    // Kept in <persistentDataPath>/PlayerPrefs.txt, one "<s|i|f> key=value" a line, key and value %-escaped.
    public static partial class PlayerPrefs
    {
        static readonly object s_lock = new object();
        static Dictionary<string, object> s_data;
        static string s_file;
        static bool s_dirty;
        static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (s, e) => Flush(); }

        static Dictionary<string, object> Data
        {
            get
            {
                if (s_data != null) return s_data;
                s_file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                s_data = new Dictionary<string, object>();
                if (File.Exists(s_file))
                    foreach (var line in File.ReadAllLines(s_file, Encoding.UTF8))
                    {
                        int eq = line.IndexOf('=');
                        if (line.Length < 3 || line[1] != ' ' || eq < 0) continue;
                        string k = Unescape(line.Substring(2, eq - 2)), v = Unescape(line.Substring(eq + 1));
                        switch (line[0])
                        {
                            case 'i': if (int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) s_data[k] = i; break;
                            case 'f': if (float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) s_data[k] = f; break;
                            default: s_data[k] = v; break;
                        }
                    }
                return s_data;
            }
        }
        static string Escape(string s) => s.Replace("%", "%25").Replace("=", "%3D").Replace("\n", "%0A").Replace("\r", "%0D");
        static string Unescape(string s)
        {
            if (s.IndexOf('%') < 0) return s;
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
                if (s[i] == '%' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2])) { sb.Append((char)Convert.ToInt32(s.Substring(i + 1, 2), 16)); i += 2; }
                else sb.Append(s[i]);
            return sb.ToString();
        }
        static void Put(string key, object value) { lock (s_lock) { Data[key ?? ""] = value; s_dirty = true; } }
        static T Get<T>(string key, T def) { lock (s_lock) return key != null && Data.TryGetValue(key, out var v) && v is T t ? t : def; }

        public static void SetString(string key, string value) => Put(key, value ?? "");
        public static void SetInt(string key, int value) => Put(key, value);
        public static void SetFloat(string key, float value) => Put(key, value);
        public static string GetString(string key) => Get(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static int GetInt(string key) => Get(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key) => Get(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static bool HasKey(string key) { lock (s_lock) return key != null && Data.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (s_lock) { if (key != null && Data.Remove(key)) s_dirty = true; } }
        public static void DeleteAll() { lock (s_lock) { Data.Clear(); s_dirty = true; } }
        public static void Save() { lock (s_lock) { Write(); } }
        internal static void Flush() { lock (s_lock) { if (s_dirty && s_data != null) Write(); } }
        internal static void DropCache() { lock (s_lock) { s_data = null; s_dirty = false; } }
        static void Write()
        {
            var data = Data;
            var sb = new StringBuilder();
            foreach (var kv in data)
            {
                char t = kv.Value is int ? 'i' : kv.Value is float ? 'f' : 's';
                string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(t).Append(' ').Append(Escape(kv.Key)).Append('=').Append(Escape(v)).Append('\n');
            }
            Directory.CreateDirectory(Path.GetDirectoryName(s_file));
            File.WriteAllText(s_file, sb.ToString(), new UTF8Encoding(false));
            s_dirty = false;
        }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public partial struct Resolution { public int width, height, refreshRate; }
    public sealed partial class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static partial class Screen
    {
        /// <summary>
        /// Settable in this stub, while Unity's Screen.width and height are read-only.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi { get; set; } = 96f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static bool fullScreen { get; set; }
        public static bool showCursor { get; set; } = true;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static Resolution[] resolutions => new[] { currentResolution };
        /// <summary>
        /// Takes effect at once, while Unity applies a resolution change only after the current
        /// frame.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        /// <summary>
        /// refreshRate is ignored.
        /// </summary>
        public static void SetResolution(int w, int h, bool full, int refreshRate) => SetResolution(w, h, full);
    }

    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
    public static partial class SystemInfo
    {
        /// <summary>
        /// Fixed but settable values; Unity reads these from the device.
        /// </summary>
        public static string deviceUniqueIdentifier { get; set; } = "standin-device-0001";
        public static string deviceModel { get; set; } = "StandIn PC";
        public static string deviceName { get; set; } = "standin";
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string operatingSystem { get; set; } = "Linux";
        public static string processorType { get; set; } = "x86_64";
        public static int processorCount => Environment.ProcessorCount;
        public static int systemMemorySize { get; set; } = 4096;
        public static int graphicsMemorySize { get; set; } = 512;
        public static string graphicsDeviceName => "StandIn GPU";
        public static string graphicsDeviceVendor => "StandIn";
        public static string graphicsDeviceVersion => "OpenGL 2.0";
        public static int graphicsDeviceID => 0;
        public static int graphicsShaderLevel => 30;
        public static int maxTextureSize => 4096;
        public static int supportedRenderTargetCount => 4;
        public static bool supports3DTextures => true;
        public static bool supportsImageEffects => true;
        public static bool supportsVertexPrograms => true;
        public static bool supportsShadows => true;
        public static bool supportsRenderTextures => true;
        public static bool supportsAccelerometer => false;
        public static bool supportsGyroscope => false;
        public static bool supportsVibration => false;
    }

    public static partial class QualitySettings
    {
        static int s_level = 3;
        public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static void SetQualityLevel(int index) => s_level = index;
        /// <summary>
        /// applyExpensiveChanges is ignored.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => s_level = index;
        public static int GetQualityLevel() => s_level;
        public static int vSyncCount { get; set; }
        public static int antiAliasing { get; set; }
        public static int pixelLightCount { get; set; } = 1;
        public static int masterTextureLimit { get; set; }
    }

    public static partial class Profiler
    {
        public static bool enabled { get; set; }
        /// <summary>
        /// Taken from the managed GC heap size and capped at uint.MaxValue; the heap and allocation
        /// getters below all return this same figure.
        /// </summary>
        public static uint usedHeapSize => (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false));
        public static uint GetMonoHeapSize() => usedHeapSize;
        public static uint GetMonoUsedSize() => usedHeapSize;
        /// <summary>
        /// Always 0 here; Unity reports the object's memory size in development players.
        /// </summary>
        public static int GetRuntimeMemorySize(Object o) => 0;
        public static uint GetTotalAllocatedMemory() => usedHeapSize;
        public static uint GetTotalReservedMemory() => usedHeapSize;
        public static uint GetTotalUnusedReservedMemory() => 0;
        public static void BeginSample(string name) { }
        public static void EndSample() { }
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public partial struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32, Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36,
        Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64, LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310,
        LeftWindows = 311, RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6, JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3
    }

    // Fed by the host: SetKey/SetMouseButton/SetAxis/SetTouches/mousePosition; the Down/Up edges last one frame.
    public static partial class Input
    {
        static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>(), s_down = new HashSet<KeyCode>(), s_up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
        static Touch[] s_touches = Array.Empty<Touch>();
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static bool touchSupported => false;
        public static bool mousePresent => true;
        public static string inputString { get; set; } = "";
        public static bool imeIsSelected => false;
        public static string compositionString => "";
        public static Vector2 compositionCursorPos { get; set; }
        public static bool anyKey => s_held.Count > 0;
        public static bool anyKeyDown => s_down.Count > 0;

        public static void SetKey(KeyCode key, bool held)
        {
            if (held && s_held.Add(key)) s_down.Add(key);
            else if (!held && s_held.Remove(key)) s_up.Add(key);
        }
        public static void SetMouseButton(int button, bool held) => SetKey(KeyCode.Mouse0 + button, held);
        public static void SetAxis(string axisName, float value) => s_axes[axisName] = value;
        public static void SetTouches(params Touch[] touches) => s_touches = touches ?? Array.Empty<Touch>();
        internal static void EndFrame() { s_down.Clear(); s_up.Clear(); inputString = ""; }
        internal static void ResetState() { s_held.Clear(); EndFrame(); s_axes.Clear(); s_touches = Array.Empty<Touch>(); mousePosition = Vector3.zero; }

        static KeyCode Parse(string name)
        {
            if (string.IsNullOrEmpty(name)) return KeyCode.None;
            var n = name.Trim().ToLowerInvariant();
            if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
            if (n.Length == 1 && n[0] >= 'a' && n[0] <= 'z') return KeyCode.A + (n[0] - 'a');
            var map = new Dictionary<string, KeyCode> { ["escape"] = KeyCode.Escape, ["return"] = KeyCode.Return, ["enter"] = KeyCode.KeypadEnter, ["space"] = KeyCode.Space, ["backspace"] = KeyCode.Backspace, ["tab"] = KeyCode.Tab, ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["home"] = KeyCode.Home, ["menu"] = KeyCode.Menu };
            if (map.TryGetValue(n, out var k)) return k;
            // An unknown key name gives KeyCode.None, so the string overloads return false; Unity
            // throws ArgumentException for an unknown key name.
            return Enum.TryParse(name.Replace(" ", ""), true, out k) ? k : KeyCode.None;
        }
        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKey(string name) => GetKey(Parse(name));
        public static bool GetKeyDown(KeyCode key) => s_down.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Parse(name));
        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);
        public static bool GetKeyUp(string name) => GetKeyUp(Parse(name));
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        /// <summary>
        /// An axis never set gives 0, while Unity throws ArgumentException for an axis not defined
        /// in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) => s_axes.TryGetValue(axisName ?? "", out var v) ? v : 0f;
        /// <summary>
        /// Nothing is smoothed here, so GetAxis and GetAxisRaw always match; Unity can smooth
        /// GetAxis for keyboard and joystick input.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;
        /// <summary>
        /// Always false here; Unity reports the frame in which a virtual button went down or up.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;
        public static int touchCount => s_touches.Length;
        public static Touch[] touches => (Touch[])s_touches.Clone();
        public static Touch GetTouch(int index) => index >= 0 && index < s_touches.Length ? s_touches[index] : throw new ArgumentOutOfRangeException(nameof(index));
        public static void ResetInputAxes() { s_axes.Clear(); EndFrame(); }
    }

    public delegate void AndroidJavaRunnable();

    // Inert: no Java here. Calls do nothing; results are default, or a new inert object for Java object types.
    public partial class AndroidJavaObject : IDisposable
    {
        protected AndroidJavaObject() { }
        public AndroidJavaObject(string className, params object[] args) { }
        internal static T Inert<T>()
        {
            if (typeof(T) == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass("");
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("");
            if (typeof(T) == typeof(string)) return (T)(object)null;
            return default;
        }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => Inert<T>();
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => Inert<T>();
        public T Get<T>(string fieldName) => Inert<T>();
        public void Set<T>(string fieldName, T val) { }
        public T GetStatic<T>(string fieldName) => Inert<T>();
        public void SetStatic<T>(string fieldName, T val) { }
        public IntPtr GetRawObject() => IntPtr.Zero;
        public IntPtr GetRawClass() => IntPtr.Zero;
        public void Dispose() { }
    }
    public partial class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) { } }
    public partial class AndroidJavaProxy
    {
        public readonly AndroidJavaClass javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = new AndroidJavaClass(javaInterface); }
    }
}
