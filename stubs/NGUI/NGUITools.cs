// Part of the stand-in for NGUI: NGUITools, the helpers on the object tree.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume = 1f;
    /// <summary>
    /// Always true in this stub. NGUI gives false on some platforms that have no file access.
    /// </summary>
    public static bool fileAccess => true;

    public static Vector2 screenSize => new Vector2(Screen.width, Screen.height);

    // ---------------------------------------------------------------- children

    /// <summary>A new empty child of parent, at the parent's origin, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent) => AddChild(parent, true);

    /// <summary>
    /// The undo flag is ignored here. In the Unity editor, NGUI registers the new child with the
    /// editor's undo.
    /// </summary>
    public static GameObject AddChild(GameObject parent, bool undo)
    {
        var go = new GameObject();
        Attach(parent, go);
        return go;
    }

    /// <summary>An instance of prefab under parent: local position zero, rotation identity, scale one, parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab == null) return AddChild(parent);
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (go == null) return null;
        Attach(parent, go);
        return go;
    }

    static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null) return;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// <summary>A new child named after T, carrying a new T.</summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        go.name = GetTypeName<T>();
        return go.AddComponent<T>();
    }

    public static T AddChild<T>(GameObject parent, bool undo) where T : Component => AddChild<T>(parent);

    /// <summary>A new widget child drawn above the widgets already under go.</summary>
    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        int depth = CalculateNextDepth(go);
        T w = AddChild<T>(go);
        w.width = 100;
        w.height = 100;
        w.depth = depth;
        return w;
    }

    public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget
    {
        T w = AddChild<T>(go);
        w.width = 100;
        w.height = 100;
        w.depth = depth;
        return w;
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        UISprite s = AddWidget<UISprite>(go);
        s.type = UIBasicSprite.Type.Simple;
        s.atlas = atlas;
        s.spriteName = spriteName;
        return s;
    }

    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        return c != null ? c : go.AddComponent<T>();
    }

    public static string GetTypeName<T>() => GetTypeName(typeof(T));

    public static string GetTypeName(Type t)
    {
        string s = t.Name;
        if (s.StartsWith("UI", StringComparison.Ordinal)) s = s.Substring(2);
        else if (s.StartsWith("UnityEngine.", StringComparison.Ordinal)) s = s.Substring(12);
        return s;
    }

    public static string GetTypeName(UnityEngine.Object obj) => obj == null ? "Null" : GetTypeName(obj.GetType());

    // ---------------------------------------------------------------- activity

    /// <summary>Activates or deactivates go itself.</summary>
    public static void SetActive(GameObject go, bool state) => SetActive(go, state, true);

    public static void SetActive(GameObject go, bool state, bool compatibilityMode)
    {
        if (go == null) return;
        go.SetActive(state);
    }

    public static void SetActiveChildren(GameObject go, bool state)
    {
        if (go == null) return;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) t.GetChild(i).gameObject.SetActive(state);
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go != null && go.activeSelf != state) go.SetActive(state);
    }

    public static bool GetActive(GameObject go) => go != null && go.activeInHierarchy;

    public static bool GetActive(Behaviour mb) => mb != null && mb.enabled && mb.gameObject.activeInHierarchy;

    // ---------------------------------------------------------------- search

    /// <summary>The T on go itself, else on the nearest parent that has one.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        return FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }

    public static bool IsChild(Transform parent, Transform child)
    {
        if (parent == null || child == null) return false;
        for (Transform t = child; t != null; t = t.parent) if (t == parent) return true;
        return false;
    }

    public static GameObject GetRoot(GameObject go)
    {
        if (go == null) return null;
        Transform t = go.transform;
        while (t.parent != null) t = t.parent;
        return t.gameObject;
    }

    /// <summary>All live components of type T in the scene.</summary>
    public static T[] FindActive<T>() where T : Component
    {
        UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(typeof(T));
        var result = new List<T>();
        foreach (UnityEngine.Object o in found) if (o is T c && c != null) result.Add(c);
        return result.ToArray();
    }

    /// <summary>The camera drawing this layer: a UICamera's camera first, then any camera.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (UICamera uc in UICamera.list)
        {
            if (uc == null) continue;
            Camera c = uc.cachedCamera;
            if (c != null && (c.cullingMask & mask) != 0) return c;
        }
        foreach (Camera c in FindActive<Camera>())
            if (c.enabled && (c.cullingMask & mask) != 0) return c;
        return null;
    }

    /// <summary>Path of go from its root, names joined with '/'.</summary>
    public static string GetHierarchy(GameObject go)
    {
        if (go == null) return "";
        var sb = new StringBuilder(go.name);
        for (Transform t = go.transform.parent; t != null; t = t.parent) sb.Insert(0, t.name + "/");
        return sb.ToString();
    }

    // ---------------------------------------------------------------- destroy

    /// <summary>Object.Destroy; a GameObject also leaves its parent at once.</summary>
    public static void Destroy(UnityEngine.Object obj)
    {
        if (obj == null) return;
        if (obj is Transform tr) obj = tr.gameObject;
        if (obj is GameObject go) go.transform.parent = null;
        UnityEngine.Object.Destroy(obj);
    }

    public static void DestroyImmediate(UnityEngine.Object obj)
    {
        if (obj == null) return;
        UnityEngine.Object.DestroyImmediate(obj);
    }

    // ---------------------------------------------------------------- layers, colliders, depth

    /// <summary>Sets the layer of go and of everything below it.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null) return;
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
    }

    /// <summary>The BoxCollider of go (added if missing) sized to its widget.</summary>
    public static BoxCollider AddWidgetCollider(GameObject go) => AddWidgetCollider(go, false);

    public static BoxCollider AddWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return null;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) box = go.AddComponent<BoxCollider>();
        UpdateWidgetCollider(box, considerInactive);
        return box;
    }

    public static void UpdateWidgetCollider(GameObject go) => UpdateWidgetCollider(go, false);

    public static void UpdateWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box != null) UpdateWidgetCollider(box, considerInactive);
    }

    /// <summary>
    /// Without a UIWidget on the box's object, this stub leaves the collider untouched, whereas
    /// NGUI sizes it to the bounds of the widgets below that object. considerInactive is ignored
    /// here.
    /// </summary>
    public static void UpdateWidgetCollider(BoxCollider box, bool considerInactive)
    {
        if (box == null) return;
        UIWidget w = box.GetComponent<UIWidget>();
        if (w == null) return;
        Vector4 d = w.drawingDimensions;
        box.center = new Vector3((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f, 0f);
        box.size = new Vector3(d.z - d.x, d.w - d.y, 0f);
    }

    /// <summary>Tells the widgets below go that their parent changed (nothing to recompute here).</summary>
    public static void MarkParentAsChanged(GameObject go)
    {
        if (go == null) return;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) w.ParentHasChanged();
    }

    [Obsolete("Use MarkParentAsChanged")] public static void ParentPanelChanged(GameObject go) => MarkParentAsChanged(go);

    /// <summary>
    /// Does nothing here. In the editor, NGUI marks the object dirty so that the change gets saved.
    /// </summary>
    public static void SetDirty(UnityEngine.Object obj) { }

    public static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        if (go != null) foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) depth = Math.Max(depth, w.depth);
        return depth + 1;
    }

    /// <summary>
    /// The flag is ignored here, so every widget below go counts. When it is true, NGUI skips child
    /// widgets that carry a collider.
    /// </summary>
    public static int CalculateNextDepth(GameObject go, bool ignoreChildrenWithColliders) => CalculateNextDepth(go);

    public static int CalculateRaycastDepth(GameObject go)
    {
        UIWidget w = go != null ? go.GetComponent<UIWidget>() : null;
        return w != null ? w.raycastDepth : 0;
    }

    /// <summary>Shifts the depth of the panels below go (or, without a panel, its widgets).</summary>
    public static int AdjustDepth(GameObject go, int adjustment)
    {
        if (go == null) return 0;
        if (go.GetComponent<UIPanel>() != null)
        {
            foreach (UIPanel p in go.GetComponentsInChildren<UIPanel>(true)) p.depth += adjustment;
            return 1;
        }
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) w.depth += adjustment;
        return 2;
    }

    public static void BringForward(GameObject go)
    {
        int r = AdjustDepth(go, 1000);
        if (r == 1) NormalizePanelDepths(); else if (r == 2) NormalizeWidgetDepths();
    }

    public static void PushBack(GameObject go)
    {
        int r = AdjustDepth(go, -1000);
        if (r == 1) NormalizePanelDepths(); else if (r == 2) NormalizeWidgetDepths();
    }

    public static void NormalizeDepths()
    {
        NormalizeWidgetDepths();
        NormalizePanelDepths();
    }

    /// <summary>Renumbers all widget depths 0,1,2... keeping their order (equal depths stay equal).</summary>
    public static void NormalizeWidgetDepths() => NormalizeWidgetDepths(FindActive<UIWidget>());

    public static void NormalizeWidgetDepths(GameObject go)
    {
        if (go != null) NormalizeWidgetDepths(go.GetComponentsInChildren<UIWidget>());
    }

    public static void NormalizeWidgetDepths(UIWidget[] list)
    {
        Array.Sort(list, (a, b) => a.depth.CompareTo(b.depth));
        int start = 0;
        int? last = null;
        foreach (UIWidget w in list)
        {
            if (last.HasValue && w.depth != last.Value) start++;
            last = w.depth;
            w.depth = start;
        }
    }

    public static void NormalizePanelDepths()
    {
        UIPanel[] list = FindActive<UIPanel>();
        Array.Sort(list, (a, b) => a.depth.CompareTo(b.depth));
        int start = 0;
        int? last = null;
        foreach (UIPanel p in list)
        {
            if (last.HasValue && p.depth != last.Value) start++;
            last = p.depth;
            p.depth = start;
        }
    }

    // ---------------------------------------------------------------- misc

    public static AudioSource PlaySound(AudioClip clip) => null;
    /// <summary>
    /// These overloads play nothing and return null. NGUI plays the clip through an AudioSource
    /// that it finds or adds, and returns that source.
    /// </summary>
    public static AudioSource PlaySound(AudioClip clip, float volume) => null;
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) => null;

    public static void Broadcast(string funcName)
    {
        foreach (GameObject go in FindRoots()) go.BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver);
    }

    public static void Broadcast(string funcName, object param)
    {
        foreach (GameObject go in FindRoots()) go.BroadcastMessage(funcName, param, SendMessageOptions.DontRequireReceiver);
    }

    static List<GameObject> FindRoots()
    {
        var roots = new List<GameObject>();
        foreach (Transform t in FindActive<Transform>())
            if (t.parent == null) roots.Add(t.gameObject);
        return roots;
    }

    public static string EncodeColor(Color c)
    {
        int r = Mathf.RoundToInt(Mathf.Clamp01(c.r) * 255f), g = Mathf.RoundToInt(Mathf.Clamp01(c.g) * 255f), b = Mathf.RoundToInt(Mathf.Clamp01(c.b) * 255f);
        return r.ToString("X2") + g.ToString("X2") + b.ToString("X2");
    }

    public static Color ParseColor(string text, int offset)
    {
        int v = Convert.ToInt32(text.Substring(offset, 6), 16);
        return new Color(((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f, 1f);
    }

    /// <summary>
    /// Removes any bracketed run of at most eight characters, whether or not it is a known tag, and
    /// keeps longer ones. NGUI removes only the symbols its markup parser recognizes, including
    /// longer ones such as url tags.
    /// </summary>
    public static string StripSymbols(string text)
    {
        if (string.IsNullOrEmpty(text) || text.IndexOf('[') < 0) return text;
        var sb = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '[')
            {
                int e = text.IndexOf(']', i);
                if (e > i && e - i <= 9) { i = e; continue; }
            }
            sb.Append(text[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Empty here. NGUI makes the panels under root build their draw calls at once.
    /// </summary>
    public static void ImmediatelyCreateDrawCalls(GameObject root) { }
}
