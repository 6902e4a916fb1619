// Part of the stand-in for the Unity engine: Resources over blank placeholder files, Instantiate (placeholder build and clone), asset types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static partial class Resources
    {
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        static readonly string[] TextExts = { ".txt", ".bytes", ".json", ".xml", ".csv", ".lua" };
        static readonly string[] ImageExts = { ".png", ".jpg", ".jpeg", ".tga", ".psd" };
        internal static string Folder => Path.Combine(EngineHost.ProjectRoot, "Assets", "Resources");
        internal static void ClearCache() { lock (s_cache) s_cache.Clear(); }

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var type = systemTypeInstance ?? typeof(Object);
            var basePath = Path.Combine(Folder, path.Replace('\\', '/').TrimStart('/'));
            IEnumerable<string> order;
            if (typeof(TextAsset).IsAssignableFrom(type)) order = TextExts;
            else if (typeof(Texture).IsAssignableFrom(type)) order = ImageExts;
            else order = new[] { ".prefab" }.Concat(TextExts).Concat(ImageExts);
            foreach (var ext in order)
            {
                var file = basePath + ext;
                if (!File.Exists(file)) continue;
                var o = LoadFile(file, Path.GetFileName(path));
                if (o != null && type.IsInstanceOfType(o)) return o;
            }
            return null;
        }
        static Object LoadFile(string file, string name)
        {
            lock (s_cache)
            {
                if (s_cache.TryGetValue(file, out var cached) && !Object.IsNull(cached)) return cached;
                var ext = Path.GetExtension(file).ToLowerInvariant();
                Object o;
                // A .prefab file is parsed as a text placeholder spec, and an image becomes a
                // blank 2×2 Texture2D that ignores the file's pixels. Unity instead returns the
                // imported prefab and the decoded texture.
                if (ext == ".prefab") o = Placeholder.LoadTemplate(file, name);
                else if (ImageExts.Contains(ext)) o = new Texture2D(2, 2) { name = name };
                else o = new TextAsset(File.ReadAllBytes(file)) { name = name };
                s_cache[file] = o;
                return o;
            }
        }
        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var dir = Path.Combine(Folder, (path ?? "").Replace('\\', '/').Trim('/'));
            var list = new List<Object>();
            if (!Directory.Exists(dir)) return list.ToArray();
            foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                var ext = Path.GetExtension(f).ToLowerInvariant();
                if (ext != ".prefab" && !TextExts.Contains(ext) && !ImageExts.Contains(ext)) continue;
                var o = LoadFile(f, Path.GetFileNameWithoutExtension(f));
                if (o != null && (systemTypeInstance ?? typeof(Object)).IsInstanceOfType(o)) list.Add(o);
            }
            return list.ToArray();
        }
        /// <summary>
        /// The stub returns an already finished operation and frees nothing, whereas Unity unloads
        /// the assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
        /// <summary>
        /// The stub's body is empty, so the asset stays loaded, whereas Unity releases it from
        /// memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        /// <summary>
        /// The stub loads synchronously before returning, so the request is complete as soon as the
        /// caller gets it. Unity loads in the background and fills asset later.
        /// </summary>
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest { asset = Load(path) };
        public static ResourceRequest LoadAsync(string path, Type type) => new ResourceRequest { asset = Load(path, type) };
    }

    public partial class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// isDone is always true and progress is always 1 in the stub, whereas Unity reports the
        /// operation's real state while it runs.
        /// </summary>
        public bool isDone => true;
        public float progress => 1f;
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
    }
    public partial class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }

    public partial class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this(Array.Empty<byte>()) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public byte[] bytes => (byte[])m_bytes.Clone();
        public string text => Encoding.UTF8.GetString(m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? m_bytes.AsSpan(3) : m_bytes);
        public override string ToString() => text;
    }

    public partial class AssetBundle : Object
    {
        public Object mainAsset { get; internal set; }
        /// <summary>
        /// Every load method of the stub's bundle gives null or an empty array, and Contains is
        /// always false, whereas Unity returns the assets stored in the bundle.
        /// </summary>
        public Object Load(string name) => null;
        public Object Load(string name, Type type) => null;
        public T LoadAsset<T>(string name) where T : Object => null;
        public Object LoadAsset(string name) => null;
        public Object LoadAsset(string name, Type type) => null;
        public Object[] LoadAll() => Array.Empty<Object>();
        public Object[] LoadAll(Type type) => Array.Empty<Object>();
        public AssetBundleRequest LoadAsync(string name, Type type) => new AssetBundleRequest();
        public bool Contains(string name) => false;
        public void Unload(bool unloadAllLoadedObjects) { }
        /// <summary>
        /// These static creators always return null in the stub, so no bundle is ever made, whereas
        /// Unity returns a loaded bundle.
        /// </summary>
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) => null;
        public static AssetBundle CreateFromFile(string path) => null;
        public static AssetBundle LoadFromFile(string path) => null;
        public static AssetBundle LoadFromMemory(byte[] binary) => null;
    }
    public partial class AssetBundleRequest : AsyncOperation { public Object asset => null; }

    // A blank placeholder prefab: root scripts, per-field scripts and array lengths.
    internal partial class Placeholder
    {
        internal string[] rootScripts = Array.Empty<string>();
        internal readonly Dictionary<string, string[]> fieldScripts = new Dictionary<string, string[]>();
        internal readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int>();
        internal readonly Dictionary<string, string[]> elementNames = new Dictionary<string, string[]>(); // field[A,B]: the elements' object names
        internal readonly List<string[]> childLines = new List<string[]>(), valueLines = new List<string[]>();
        static readonly Regex ChildLine = new Regex(@"^([^\s:.=]+)/([^\s:/=]+)\s*(?::(.*))?$"), ValueLine = new Regex(@"^(?:([^\s:.=]+)\.)?([A-Za-z_]\w*)\s*=\s*(.*)$");
        static readonly Regex FieldLine = new Regex(@"^\s*([A-Za-z0-9_][A-Za-z0-9_.]*)\s*(?:\[\s*(\d+|[A-Za-z_][A-Za-z0-9_, ]*)\s*\])?\s*(?::(.*))?$");

        internal static string[] Names(string s) => (s ?? "").Split(new[] { ' ', ',', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
        internal static Placeholder Parse(string text)
        {
            var p = new Placeholder();
            var lines = text.Replace("\r", "").Split('\n');
            if (lines.Length > 0) p.rootScripts = Names(lines[0]);
            for (int i = 1; i < lines.Length; i++)
            {
                var line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("//")) continue;
                var c = ChildLine.Match(line);
                if (c.Success) { p.childLines.Add(new[] { c.Groups[1].Value, c.Groups[2].Value, c.Groups[3].Value }); continue; }
                var v = ValueLine.Match(line);
                if (v.Success) { p.valueLines.Add(new[] { v.Groups[1].Value, v.Groups[2].Value, v.Groups[3].Value.Trim() }); continue; }
                var m = FieldLine.Match(line);
                if (!m.Success) { Debug.LogWarning("Placeholder line not understood: " + line); continue; }
                if (m.Groups[2].Success && char.IsDigit(m.Groups[2].Value[0])) p.arrayLengths[m.Groups[1].Value] = int.Parse(m.Groups[2].Value);
                else if (m.Groups[2].Success) { p.elementNames[m.Groups[1].Value] = Names(m.Groups[2].Value); p.arrayLengths[m.Groups[1].Value] = p.elementNames[m.Groups[1].Value].Length; }
                if (m.Groups[3].Success) p.fieldScripts[m.Groups[1].Value] = Names(m.Groups[3].Value);
            }
            return p;
        }
        internal static GameObject LoadTemplate(string file, string name)
        {
            var spec = Parse(File.ReadAllText(file));
            var go = new GameObject(name, true) { m_placeholder = spec };
            Scene.building++;
            try { AddScripts(go, spec.rootScripts); }
            finally { Scene.building--; }
            return go;
        }
        internal static void AddScripts(GameObject go, IEnumerable<string> names)
        {
            foreach (var n in names)
            {
                var t = TypeFinder.Find(n);
                if (t == null) { Debug.LogWarning("Placeholder: unknown script '" + n + "' skipped"); continue; }
                AddOnce(go, t);
            }
        }
        static Component AddOnce(GameObject go, Type t) => go.GetComponent(t) is Component c && c.GetType() == t ? c : go.AddComponent(t);

        readonly HashSet<string> used = new HashSet<string>();
        internal GameObject Build(string name)
        {
            used.Clear();
            var go = new GameObject(name, true);
            AddScripts(go, rootScripts);
            Fill(go, 0, new List<Component>(), this);
            // A line that names no field of the root's scripts gives a child of that name (a button the code tells by name);
            // `owner.name` gives it to the object owner (a button of a panel inside the panel).
            foreach (var pair in fieldScripts)
            {
                if (used.Contains(pair.Key)) continue;
                int dot = pair.Key.LastIndexOf('.');
                var owner = dot >= 0 ? go.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == pair.Key.Substring(0, dot)) : go.transform;
                string child = pair.Key.Substring(dot + 1);
                var above = new List<Component>();
                for (var t = owner; t != null; t = t.parent) above.InsertRange(0, t.gameObject.m_components);
                if (owner != null && owner.Find(child) == null)
                    MakeChild(owner.gameObject, child, typeof(GameObject), pair.Value, 0, above, this);
            }
            // "A/B/Child: Scripts" gives the object at that path (A found by name, then child by child) a child of that name,
            // or adds the scripts to the child that is there; "A/B.field = value" (no "A/B." for the root) sets a plain field of the object at the path.
            foreach (var l in childLines)
                if (FindNamed(go, l[0]) is GameObject parent)
                {
                    var old = parent.transform.Find(l[1]);
                    var above = new List<Component>();
                    for (var t = parent.transform; t != null; t = t.parent) above.InsertRange(0, t.gameObject.m_components);
                    if (old == null) MakeChild(parent, l[1], typeof(GameObject), Names(l[2]), 0, above, this);
                    else { AddScripts(old.gameObject, Names(l[2])); Fill(old.gameObject, 0, above, this); }
                }
            // The value "@Name" links the object of that path (or its component of the field's type); "A.active = false" hides A;
            // "A.name = B" renames A (a field's child that the code tells by another name).
            foreach (var l in valueLines)
                if ((l[0].Length == 0 ? go : FindNamed(go, l[0])) is GameObject target)
                {
                    if (l[1] == "active") { target.SetActive(bool.Parse(l[2])); continue; }
                    if (l[1] == "name") { target.name = l[2]; continue; }
                    if (l[2] == "null") continue; // "field = null": a link the art leaves empty (see Fill)
                    foreach (var comp in target.m_components)
                        if (Fields(comp.GetType()).FirstOrDefault(f => f.Name == l[1]) is FieldInfo f)
                        {
                            var link = l[2].StartsWith("@") ? FindNamed(go, l[2].Substring(1)) : null;
                            f.SetValue(comp, link != null ? (f.FieldType == typeof(GameObject) ? link : (object)link.GetComponent(f.FieldType))
                                : f.FieldType.IsEnum ? Enum.Parse(f.FieldType, l[2]) : Convert.ChangeType(l[2], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                        }
                }
            return go;
        }
        static GameObject FindNamed(GameObject go, string path)
        {
            var parts = path.Split('/');
            var first = FindFirst(go, parts[0]);
            for (int i = 1; first != null && i < parts.Length; i++) first = first.transform.Find(parts[i])?.gameObject;
            return first;
        }
        static GameObject FindFirst(GameObject go, string name)
        {
            if (go.name == name) return go;
            foreach (Transform t in go.transform) if (FindFirst(t.gameObject, name) is GameObject found) return found;
            return null;
        }
        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null);
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return f;
        }
        static bool Fillable(Type t) => t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface);
        // Gives every still-null serialized GameObject/Component field a blank child, as the deserialiser does with blank art;
        // a field line of the placeholder applies to the field of that name at any depth (`owner.field` to the one under the object owner). A field whose type is that of a
        // script being filled above it (a row's reference to its panel) points at that script, as a prefab's link does.
        static void Fill(GameObject go, int depth, List<Component> path, Placeholder spec)
        {
            if (depth >= 5) return;
            foreach (var comp in go.m_components.ToArray())
            {
                if (comp is Transform) continue;
                var ct = comp.GetType();
                path.Add(comp);
                foreach (var f in Fields(ct).Where(IsSerialized).ToList())
                {
                    var ft = f.FieldType;
                    string[] scripts = null; int len = 0;
                    // "owner.field" (owner: the object of the field above, named after it) before a plain "field" line.
                    string key = spec != null && (spec.fieldScripts.ContainsKey(go.name + "." + f.Name) || spec.arrayLengths.ContainsKey(go.name + "." + f.Name)) ? go.name + "." + f.Name : f.Name;
                    if (spec != null && (spec.fieldScripts.TryGetValue(key, out scripts) | spec.arrayLengths.TryGetValue(key, out len))) spec.used.Add(key);
                    // "field = text" sets a string field as the art does (a message name), at any depth.
                    if (ft == typeof(string)) { var text = Value(spec, go, f.Name); if (text != null) f.SetValue(comp, text); else if (f.GetValue(comp) == null) f.SetValue(comp, ""); continue; }
                    if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        // A list field gets the length its placeholder line gives, as an array does (else empty, never null, as Unity's deserialiser leaves it).
                        var et = ft.GetGenericArguments()[0];
                        var list = (IList)(f.GetValue(comp) ?? Activator.CreateInstance(ft));
                        for (int i = list.Count; i < len; i++)
                            list.Add(Fillable(et) ? MakeChild(go, ElementName(spec, f.Name, i), et, scripts, depth, path, spec) : et == typeof(string) ? "" : et.IsValueType ? Activator.CreateInstance(et) : null);
                        f.SetValue(comp, list);
                        continue;
                    }
                    if (ft.IsArray && ft.GetArrayRank() == 1)
                    {
                        if (f.GetValue(comp) != null) continue;
                        var et = ft.GetElementType();
                        bool fill = Fillable(et) && !path.Any(c => c.GetType() == et);
                        var arr = Array.CreateInstance(et, fill || !typeof(Object).IsAssignableFrom(et) ? len : 0);
                        if (fill)
                            for (int i = 0; i < arr.Length; i++) arr.SetValue(MakeChild(go, ElementName(spec, f.Name, i), et, scripts, depth, path, spec), i);
                        else if (et == typeof(string)) for (int i = 0; i < arr.Length; i++) arr.SetValue("", i);
                        f.SetValue(comp, arr);
                        continue;
                    }
                    if (!Fillable(ft) || f.GetValue(comp) != null) continue;
                    if (Value(spec, go, f.Name) == "null") continue; // "field = null": a link the art leaves empty
                    // A field its own line names gets its own child even then (a list inside a list's row).
                    bool named = spec != null && spec.fieldScripts.ContainsKey(key);
                    var above = path.Take(path.Count - 1).LastOrDefault(c => c is MonoBehaviour && ft.IsInstanceOfType(c));
                    if (above != null && !named) { f.SetValue(comp, above); continue; }
                    if (path.Any(c => c.GetType() == ft) && !named) continue;
                    f.SetValue(comp, MakeChild(go, f.Name, ft, scripts, depth, path, spec));
                }
                path.RemoveAt(path.Count - 1);
            }
        }
        // The value a "field = value" or "owner.field = value" line gives the field of this object, or null.
        static string Value(Placeholder spec, GameObject go, string field) =>
            spec?.valueLines.LastOrDefault(l => l[1] == field && (l[0].Length == 0 || l[0] == go.name))?[2];
        static string ElementName(Placeholder spec, string field, int i) =>
            spec != null && spec.elementNames.TryGetValue(field, out var names) && i < names.Length ? names[i] : field + i;
        static object MakeChild(GameObject parent, string name, Type type, string[] scripts, int depth, List<Component> path, Placeholder spec)
        {
            // "@Name" among the scripts names the child as the art does (a row template the code tells by name).
            var rename = scripts?.FirstOrDefault(n => n.StartsWith("@"));
            var child = new GameObject(rename != null ? rename.Substring(1) : name, true);
            child.transform.SetParent(parent.transform, false);
            object result = child;
            if (type != typeof(GameObject)) result = type == typeof(Transform) ? child.transform : AddOnce(child, type);
            if (scripts != null) AddScripts(child, scripts.Where(n => !n.StartsWith("@") && !n.StartsWith(">")));
            // ">Method" wires the child's onChange/onClick to that method of the nearest script above, as the art's event links do.
            foreach (var m in scripts?.Where(n => n.StartsWith(">")).Select(n => n.Substring(1)) ?? Enumerable.Empty<string>())
            {
                var target = path.LastOrDefault(c => c.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null);
                foreach (var c in child.m_components.ToArray())
                {
                    var f = c.GetType().GetField("onChange") ?? c.GetType().GetField("onClick");
                    if (target != null && f != null && f.GetValue(c) is IList events && f.FieldType.IsGenericType)
                        events.Add(Activator.CreateInstance(f.FieldType.GetGenericArguments()[0], target, m));
                }
            }
            Fill(child, depth + 1, path, spec);
            return result;
        }
    }

    public sealed partial class GameObject { internal Placeholder m_placeholder; }

    internal static partial class Cloner
    {
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original)) { Debug.LogError("Instantiate: the Object you want to instantiate is null."); throw new ArgumentException("The Object you want to instantiate is null."); }
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) { var copy = original.ShallowCopy(); copy.name = original.name + "(Clone)"; return copy; }
            GameObject clone;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            Scene.building++;
            try
            {
                // A placeholder root is rebuilt from its spec instead of copied. Changes made to
                // the loaded original never reach the clone, whereas Unity copies the object's
                // current state.
                if (srcGo.m_placeholder != null && srcGo.transform.m_parent == null) clone = srcGo.m_placeholder.Build(srcGo.name + "(Clone)");
                else
                {
                    clone = CloneTree(srcGo, null, map);
                    clone.name = srcGo.name + "(Clone)";
                    foreach (var pair in map.ToList()) if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
                }
                if (position.HasValue) clone.transform.localPosition = position.Value;
                if (rotation.HasValue) clone.transform.localRotation = rotation.Value;
                MarkLive(clone);
                Scene.roots.Add(clone);
            }
            finally { Scene.building--; }
            Scene.RefreshTree(clone);
            if (original is GameObject) return clone;
            return map.TryGetValue(original, out var mapped) ? mapped : clone.GetComponent(original.GetType());
        }
        static void MarkLive(GameObject go) { go.m_template = false; foreach (Transform t in go.transform) MarkLive(t.gameObject); }
        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, true) { layer = src.layer, tag = src.tag, m_activeSelf = src.m_activeSelf, isStatic = src.isStatic };
            map[src] = go; map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                var nc = Scene.Construct(c.GetType(), go);
                if (nc == null) continue;
                go.m_components.Add(nc);
                if (nc is MonoBehaviour mb) Scene.behaviours.Add(mb);
                if (c is Behaviour b) ((Behaviour)nc).m_enabled = b.m_enabled;
                map[c] = nc;
            }
            foreach (var t in src.transform.m_children) CloneTree(t.gameObject, go.transform, map);
            return go;
        }
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // CopyFields copies private fields that lack SerializeField, and fields marked
                // NonSerialized, as long as their type passes the filter below. Unity's
                // Instantiate copies only serialized fields and leaves the others at the values
                // the new component starts with.
                if (f.IsStatic || f.IsLiteral || f.IsInitOnly) continue;
                var ft = f.FieldType;
                if (typeof(Delegate).IsAssignableFrom(ft)) continue;
                if (!(ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft) || ft.IsArray
                      || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) || (ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(ft)) || ft == typeof(object))) continue;
                f.SetValue(dst, Remap(f.GetValue(src), map));
            }
        }
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var n) ? n : o;
                case Array a when !(a.GetType().GetElementType().IsValueType):
                    var na = (Array)a.Clone();
                    for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
                    return na;
                case Array a2: return a2.Clone();
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(Remap(x, map));
                    return nl;
                default: return v;
            }
        }
    }
}
