// Part of the stand-in for the Unity engine: the frame loop (EngineHost), script lifecycle by reflection, Time and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        static string s_root;
        public static string ProjectRoot
        {
            get => s_root ??= FindProjectRoot();
            set { PlayerPrefs.Flush(); s_root = value; Resources.ClearCache(); PlayerPrefs.DropCache(); }
        }
        static string FindProjectRoot()
        {
            foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Assembly-CSharp.csproj"))) return d.FullName;
            return Directory.GetCurrentDirectory();
        }

        public static bool InFrame => Scene.inFrame;
        public static IReadOnlyList<GameObject> Roots => Scene.roots.ToArray();

        public static void Step() => Step(1f / 30f);
        public static void Step(float deltaTime)
        {
            if (Scene.inFrame) throw new InvalidOperationException("EngineHost.Step called from inside a frame");
            if (deltaTime < 0 || float.IsNaN(deltaTime)) deltaTime = 0;
            Time.s_frameCount++;
            Time.s_unscaledDeltaTime = deltaTime;
            Time.s_deltaTime = deltaTime * Time.timeScale;
            Time.s_time += Time.s_deltaTime;
            Time.s_unscaledTime += deltaTime;
            Scene.inFrame = true;
            try
            {
                Scene.RunStarts();
                // Step broadcasts only Update and LateUpdate each frame. It calls no FixedUpdate,
                // which Unity runs in fixedDeltaTime steps, and no OnGUI.
                Scene.CallAll("Update");
                Scene.RunCoroutines(false);
                Scene.RunInvokes();
                Scene.CallAll("LateUpdate");
                Scene.RunDestroys();
                Scene.RunCoroutines(true);
                Scene.RunDestroys();
                Scene.behaviours.RemoveAll(b => b.m_destroyed);
                Scene.coroutines.RemoveAll(c => c.finished);
            }
            finally { Scene.inFrame = false; Input.EndFrame(); }
        }
        public static void Run(int frames, float deltaTime = 1f / 30f) { for (int i = 0; i < frames; i++) Step(deltaTime); }
        // Steps frames (sleeping a little real time between them, for network replies) until the condition holds or the real timeout passes.
        public static bool RunUntil(Func<bool> condition, float timeoutSeconds = 10f, float deltaTime = 1f / 30f)
        {
            var end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end) return false;
                Step(deltaTime);
                Thread.Sleep(1);
            }
            return true;
        }
        // Calls OnApplicationQuit on every live script and writes PlayerPrefs, as Unity does when the player quits.
        public static void Quit()
        {
            foreach (var mb in Scene.behaviours.ToArray()) if (!mb.m_destroyed && mb.m_awoken) Scene.Call(mb, "OnApplicationQuit");
            PlayerPrefs.Flush();
        }
        public static void Reset()
        {
            foreach (var go in Scene.roots.ToArray()) Scene.DestroyNow(go);
            Scene.roots.Clear(); Scene.behaviours.Clear(); Scene.destroyQueue.Clear(); Scene.timedDestroys.Clear();
            Scene.coroutines.Clear(); Scene.invokes.Clear(); Scene.startQueue.Clear(); Scene.building = 0;
            Time.s_time = Time.s_deltaTime = Time.s_unscaledDeltaTime = Time.s_unscaledTime = 0; Time.s_frameCount = 0; Time.timeScale = 1f;
            Input.ResetState(); Application.ResetState(); PlayerPrefs.Flush(); PlayerPrefs.DropCache(); Resources.ClearCache();
        }
    }

    internal static partial class Scene
    {
        internal static GameObject s_constructingOwner;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(float at, Object obj)> timedDestroys = new List<(float, Object)>();
        internal static readonly List<RoutineState> coroutines = new List<RoutineState>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        internal static int building;
        internal static bool inFrame;

        internal static Component Construct(Type t, GameObject owner)
        {
            var prev = s_constructingOwner; s_constructingOwner = owner;
            try { var c = (Component)Activator.CreateInstance(t, true); c.m_gameObject = owner; return c; }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            finally { s_constructingOwner = prev; }
        }

        internal static IEnumerable<GameObject> AllObjects(bool includeInactive)
        {
            var stack = new Stack<GameObject>();
            var rs = roots.ToArray();
            for (int i = rs.Length - 1; i >= 0; i--) stack.Push(rs[i]);
            while (stack.Count > 0)
            {
                var go = stack.Pop();
                if (go.m_destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
                yield return go;
                var ch = go.transform.m_children;
                for (int i = ch.Count - 1; i >= 0; i--) stack.Push(ch[i].gameObject);
            }
        }

        // ---- reflection ----
        static readonly Dictionary<(Type, string), MethodInfo[]> s_methods = new Dictionary<(Type, string), MethodInfo[]>();
        static MethodInfo[] Methods(Type type, string name)
        {
            lock (s_methods)
            {
                if (s_methods.TryGetValue((type, name), out var found)) return found;
                var list = new List<MethodInfo>();
                var seen = new HashSet<int>();
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && seen.Add(m.GetParameters().Length)) list.Add(m);
                return s_methods[(type, name)] = list.ToArray();
            }
        }
        internal static MethodInfo FindMessage(Type type, string name, object value, bool allowOneParam)
        {
            MethodInfo zero = null, one = null;
            foreach (var m in Methods(type, name)) if (m.GetParameters().Length == 0) zero = m; else one = m;
            if (!allowOneParam) return zero;
            if (one != null && (value != null ? one.GetParameters()[0].ParameterType.IsInstanceOfType(value) : zero == null)) return one;
            return zero ?? one;
        }
        internal static object Arg(MethodInfo m, object value)
        {
            var pt = m.GetParameters()[0].ParameterType;
            if (value == null && pt.IsValueType) return Activator.CreateInstance(pt);
            return value;
        }
        internal static bool Invoke(MonoBehaviour mb, MethodInfo m, object value)
        {
            try
            {
                var r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { Arg(m, value) });
                if (r is IEnumerator e && m.ReturnType == typeof(IEnumerator)) StartRoutine(mb, e, m.Name);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogError(mb.GetType().Name + "." + m.Name + ": " + e.Message); }
            return true;
        }
        internal static void Call(MonoBehaviour mb, string name)
        {
            var m = FindMessage(mb.GetType(), name, null, false);
            if (m != null) Invoke(mb, m, null);
        }
        internal static bool Deliver(GameObject go, string name, object value)
        {
            if (go == null || !go.activeInHierarchy || string.IsNullOrEmpty(name)) return false;
            bool any = false;
            foreach (var c in go.m_components.ToArray())
            {
                if (c.m_destroyed || !(c is MonoBehaviour mb)) continue;
                var m = FindMessage(mb.GetType(), name, value, true);
                if (m == null) continue;
                any = true;
                Invoke(mb, m, value);
            }
            return any;
        }

        // ---- lifecycle ----
        internal static void Refresh(MonoBehaviour mb)
        {
            if (building > 0 || mb.m_destroyed || mb.m_gameObject == null) return;
            var go = mb.m_gameObject;
            bool active = go.activeInHierarchy;
            if (active && !mb.m_awoken)
            {
                mb.m_awoken = true;
                Call(mb, "Awake");
                if (mb.m_destroyed) return;
                active = go.activeInHierarchy;
            }
            bool live = active && mb.m_enabled;
            if (live && !mb.m_live)
            {
                mb.m_live = true;
                Call(mb, "OnEnable");
                if (!mb.m_started && !mb.m_startQueued) { mb.m_startQueued = true; startQueue.Add(mb); }
            }
            else if (!live && mb.m_live)
            {
                mb.m_live = false;
                Call(mb, "OnDisable");
            }
            if (!active) StopRoutines(mb);
        }
        internal static void RefreshTree(GameObject go)
        {
            if (building > 0 || go == null || go.m_destroyed) return;
            foreach (var c in go.m_components.ToArray()) if (c is MonoBehaviour mb) Refresh(mb);
            foreach (var t in go.transform.m_children.ToArray()) RefreshTree(t.gameObject);
        }
        internal static void RunStarts()
        {
            for (int pass = 0; pass < 16 && startQueue.Count > 0; pass++)
            {
                var list = startQueue.ToArray(); startQueue.Clear();
                foreach (var mb in list)
                {
                    mb.m_startQueued = false;
                    if (mb.m_destroyed || mb.m_started || !mb.m_live) continue;
                    mb.m_started = true;
                    Call(mb, "Start");
                }
            }
        }
        internal static void CallAll(string name)
        {
            foreach (var mb in behaviours.ToArray())
                if (mb.m_live && mb.m_started && !mb.m_destroyed) Call(mb, name);
        }

        // ---- destroy ----
        internal static void RunDestroys()
        {
            float now = Time.time;
            foreach (var td in timedDestroys.ToArray())
                if (td.at <= now) { timedDestroys.Remove(td); if (!destroyQueue.Contains(td.obj)) destroyQueue.Add(td.obj); }
            while (destroyQueue.Count > 0)
            {
                var list = destroyQueue.ToArray(); destroyQueue.Clear();
                foreach (var o in list) DestroyNow(o);
            }
        }
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                DisableTree(go);
                DestroyTree(go);
                var p = go.transform.m_parent;
                if (p != null) p.m_children.Remove(go.transform); else roots.Remove(go);
                go.transform.m_parent = null;
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.m_live) { mb.m_live = false; Call(mb, "OnDisable"); }
                    if (mb.m_awoken) Call(mb, "OnDestroy");
                    StopRoutines(mb); invokes.RemoveAll(e => e.owner == mb);
                }
                c.m_destroyed = true;
                c.m_gameObject?.m_components.Remove(c);
            }
            else obj.m_destroyed = true;
        }
        static void DisableTree(GameObject go)
        {
            foreach (var c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && mb.m_live && !mb.m_destroyed) { mb.m_live = false; Call(mb, "OnDisable"); }
            foreach (var t in go.transform.m_children.ToArray()) DisableTree(t.gameObject);
        }
        static void DestroyTree(GameObject go)
        {
            if (go.m_destroyed) return;
            foreach (var c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed) Call(mb, "OnDestroy");
            go.m_destroyed = true;
            foreach (var c in go.m_components)
            {
                c.m_destroyed = true;
                if (c is MonoBehaviour mb) { StopRoutines(mb); invokes.RemoveAll(e => e.owner == mb); }
            }
            foreach (var t in go.transform.m_children.ToArray()) DestroyTree(t.gameObject);
        }

        // ---- invokes ----
        internal sealed class InvokeEntry { internal MonoBehaviour owner; internal string method; internal float due, rate; }
        internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float rate)
            => invokes.Add(new InvokeEntry { owner = mb, method = method, due = Time.time + Math.Max(0, delay), rate = rate });
        internal static void RunInvokes()
        {
            float now = Time.time;
            foreach (var e in invokes.ToArray())
            {
                if (!invokes.Contains(e)) continue;
                var mb = e.owner;
                if (mb.m_destroyed || mb.m_gameObject == null || !mb.m_gameObject.activeInHierarchy) { invokes.Remove(e); continue; }
                if (now < e.due) continue;
                if (e.rate > 0) e.due += e.rate; else invokes.Remove(e);
                var m = FindMessage(mb.GetType(), e.method, null, false);
                if (m == null) Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + e.method + " couldn't be called.");
                else Invoke(mb, m, null);
            }
        }

        // ---- coroutines ----
        internal sealed class RoutineState
        {
            internal MonoBehaviour owner; internal IEnumerator root; internal string methodName; internal Coroutine handle;
            internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal int kind, frame; internal float until; internal WWW www; internal Coroutine waitFor; internal bool finished;
        }
        const int WaitFrame = 0, WaitTime = 1, WaitEnd = 2, WaitWww = 3, WaitCo = 4;
        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator e, string methodName)
        {
            if (e == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (mb.m_destroyed || (mb.m_gameObject != null && !mb.m_gameObject.activeInHierarchy))
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var s = new RoutineState { owner = mb, root = e, methodName = methodName, handle = new Coroutine() };
            s.stack.Push(e);
            coroutines.Add(s);
            Advance(s);
            return s.handle;
        }
        internal static void Finish(RoutineState s) { s.finished = true; s.handle.m_done = true; s.stack.Clear(); }
        internal static void StopRoutines(MonoBehaviour mb) { foreach (var s in coroutines) if (s.owner == mb && !s.finished) Finish(s); }
        static void Advance(RoutineState s)
        {
            for (int guard = 0; guard < 100000; guard++)
            {
                if (s.finished) return;
                if (s.stack.Count == 0) { Finish(s); return; }
                var top = s.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(s); return; }
                if (s.finished) return;
                if (!moved) { s.stack.Pop(); continue; }
                s.frame = Time.frameCount;
                switch (top.Current)
                {
                    case IEnumerator nested: s.stack.Push(nested); continue;
                    case Coroutine co: if (co.m_done) continue; s.kind = WaitCo; s.waitFor = co; return;
                    case WaitForSeconds w: s.kind = WaitTime; s.until = Time.time + w.m_seconds; return;
                    case WaitForEndOfFrame _: s.kind = WaitEnd; return;
                    case WWW www: s.kind = WaitWww; s.www = www; return;
                    default: s.kind = WaitFrame; return;
                }
            }
        }
        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (var s in coroutines.ToArray())
            {
                if (s.finished) continue;
                var mb = s.owner;
                if (mb.m_destroyed || (mb.m_gameObject != null && !mb.m_gameObject.activeInHierarchy)) { Finish(s); continue; }
                bool later = Time.frameCount > s.frame, ready;
                if (endOfFrame) ready = s.kind == WaitEnd;
                else switch (s.kind)
                {
                    case WaitFrame: ready = later; break;
                    case WaitTime: ready = later && Time.time >= s.until; break;
                    case WaitWww: ready = later && s.www.isDone; break;
                    case WaitCo: ready = s.waitFor.m_done; break;
                    default: ready = false; break;
                }
                if (ready) Advance(s);
            }
        }
    }

    internal static partial class TypeFinder
    {
        static readonly Dictionary<string, Type> s_cache = new Dictionary<string, Type>();
        static bool s_triedGame;
        internal static Type Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            lock (s_cache)
            {
                if (s_cache.TryGetValue(name, out var t) && t != null) return t;
                if (!s_triedGame) { s_triedGame = true; try { Assembly.Load("Assembly-CSharp"); } catch { } }
                Type found = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic) continue;
                    found = asm.GetType(name, false);
                    if (found == null)
                    {
                        Type[] types;
                        try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                        found = types.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                    }
                    if (found != null && typeof(Component).IsAssignableFrom(found)) break;
                    found = null;
                }
                s_cache[name] = found;
                return found;
            }
        }
    }

    public static partial class Time
    {
        internal static float s_time, s_deltaTime, s_unscaledDeltaTime, s_unscaledTime;
        internal static int s_frameCount;
        public static float time => s_time;
        public static float deltaTime => s_deltaTime;
        /// <summary>
        /// Returns the raw frame delta, while Unity's smoothDeltaTime is a smoothed average of
        /// recent deltas.
        /// </summary>
        public static float smoothDeltaTime => s_deltaTime;
        public static float unscaledDeltaTime => s_unscaledDeltaTime;
        public static float unscaledTime => s_unscaledTime;
        /// <summary>
        /// Sums the unscaled step deltas rather than reading a clock, while Unity's
        /// realtimeSinceStartup measures real time elapsed since the player started.
        /// </summary>
        public static float realtimeSinceStartup => s_unscaledTime;
        /// <summary>
        /// Mirrors Time.time here, while Unity counts timeSinceLevelLoad from the last scene load.
        /// </summary>
        public static float timeSinceLevelLoad => s_time;
        /// <summary>
        /// Gives the frame time, while in Unity fixedTime advances only in whole fixedDeltaTime
        /// steps.
        /// </summary>
        public static float fixedTime => s_time;
        public static int frameCount => s_frameCount;
        public static int renderedFrameCount => s_frameCount;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Step does not cap a frame's delta at this value, while Unity clamps Time.deltaTime to
        /// maximumDeltaTime.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 0.333f;
        public static int captureFramerate { get; set; }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static partial class Debug
    {
        public static event Action<LogType, string> onLog;
        public static bool writeToConsole = true;
        /// <summary>
        /// Fixed at true in this stub, while in Unity it is false in non-development player builds.
        /// </summary>
        public static bool isDebugBuild => true;
        public static bool developerConsoleVisible { get; set; }
        public static void Log(object message) => Write(LogType.Log, message);
        /// <summary>
        /// The context argument is ignored in these overloads, while Unity uses it to link the
        /// console entry to that object.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception exception) => LogException(exception, null);
        public static void LogException(Exception exception, Object context)
        {
            if (exception == null) return;
            var lines = exception.StackTrace?.Split('\n').Select(l => l.Trim()).ToArray() ?? new string[0];
            var at = lines.FirstOrDefault(l => !l.StartsWith("at System.")) ?? lines.FirstOrDefault();
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message + (at != null ? " " + at : ""), exception.ToString());
        }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
        /// <summary>
        /// These drawing calls do nothing here, while Unity draws the lines in the Scene view for
        /// the given duration.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) { }
        /// <summary>
        /// Empty here, while in the Unity editor Break pauses play mode and ClearDeveloperConsole
        /// clears the development console.
        /// </summary>
        public static void Break() { }
        public static void ClearDeveloperConsole() { }

        [ThreadStatic] static bool s_inHook;
        static void Write(LogType type, object message, string stack = null)
        {
            string text = message == null ? "Null" : message.ToString();
            // Text longer than 1000 characters is cut and given an ellipsis before it reaches the
            // console and the log handlers, while Unity hands its log callbacks the full message.
            if (text.Length > 1000) text = text.Substring(0, 1000) + "...";
            if (writeToConsole)
            {
                string prefix = type switch { LogType.Log => "[Unity] ", LogType.Warning => "[Unity warning] ", LogType.Exception => "[Unity exception] ", _ => "[Unity error] " };
                Console.Error.WriteLine(prefix + text.Replace("\r", "").Replace("\n", " | "));
            }
            if (s_inHook) return;
            s_inHook = true;
            try { onLog?.Invoke(type, text); Application.RaiseLog(text, stack ?? "", type); }
            catch { }
            finally { s_inHook = false; }
        }
    }
}
