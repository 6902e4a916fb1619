// Part of the stand-in for NGUI: event dispatch (UICamera), UIEventListener and drag-and-drop.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NGUI's event dispatcher. There is no screen to raycast: the host names the object it presses,
/// clicks or drags (Click, Press, Drag) and feeds touch positions (SetTouches); the messages go out
/// as UICamera sends them (SendMessage, DontRequireReceiver). Nothing here steps on its own.
/// </summary>
public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }
    public enum EventType { World_3D, UI_3D, World_2D, UI_2D }
    public enum ControlScheme { Mouse, Touch, Controller }

    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 lastPos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public Camera pressedCam;
        public GameObject last;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
        public float pressTime;
        public float clickTime;
        public ClickNotification clickNotification = ClickNotification.Always;
        public bool touchBegan = true;
        public bool pressStarted;
        public bool dragStarted;
        public float deltaTime => touchBegan ? 0f : RealTime.time - pressTime;
        public bool isOverUI => current != null && NGUITools.FindInParents<UIRoot>(current) != null;
    }

    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);

    public static List<UICamera> list = new List<UICamera>();

    public static Vector2 lastTouchPosition = Vector2.zero;
    public static Vector3 lastWorldPosition = Vector3.zero;
    public static UICamera current;
    public static Camera currentCamera;
    public static ControlScheme currentScheme = ControlScheme.Touch;
    public static int currentTouchID = -100;
    public static MouseOrTouch currentTouch;
    public static GameObject hoveredObject;
    public static GameObject fallThrough;
    public static GameObject genericEventHandler;
    public static bool isDragging;
    public static bool inputHasFocus;
    public static VoidDelegate onClick;
    public static BoolDelegate onPress;
    public static VectorDelegate onDrag;
    public static ObjectDelegate onDrop;

    public EventType eventType = EventType.UI_3D;
    public bool useMouse = true;
    public bool useTouch = true;
    public bool allowMultiTouch = true;
    public bool useKeyboard = true;
    public bool useController = true;
    public bool stickyTooltip = true;
    public float tooltipDelay = 1f;
    public float mouseDragThreshold = 4f;
    public float mouseClickThreshold = 10f;
    public float touchDragThreshold = 40f;
    public float touchClickThreshold = 40f;
    public float rangeDistance = -1f;

    static GameObject mSelected;
    static readonly Dictionary<int, MouseOrTouch> mTouches = new Dictionary<int, MouseOrTouch>();
    static readonly List<int> mDown = new List<int>();
    static readonly MouseOrTouch mMouse = new MouseOrTouch();
    static int mHeld;

    public Camera cachedCamera => GetComponent<Camera>();
    public static Camera mainCamera => list.Count > 0 && list[0] != null ? list[0].cachedCamera : null;
    public static UICamera eventHandler => list.Count > 0 ? list[0] : null;

    protected virtual void Awake()
    {
        if (!list.Contains(this)) list.Add(this);
        if (current == null) current = this;
        if (currentCamera == null) currentCamera = cachedCamera;
    }

    protected virtual void OnDestroy()
    {
        list.Remove(this);
        if (current == this) current = list.Count > 0 ? list[0] : null;
    }

    /// <summary>The selected object: changing it sends OnSelect(false) to the old and OnSelect(true) to the new one.</summary>
    public static GameObject selectedObject
    {
        get => mSelected;
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = value;
            if (old != null) Notify(old, "OnSelect", false);
            if (value != null) Notify(value, "OnSelect", true);
        }
    }

    /// <summary>Fingers down (fed by SetTouches) plus the press a host helper holds while it runs.</summary>
    public static int touchCount => mDown.Count + mHeld;
    public static int dragCount => isDragging ? 1 : 0;

    /// <summary>The touch with this id (created when first asked for).</summary>
    public static MouseOrTouch GetTouch(int id)
    {
        if (id < 0) return mMouse;
        if (!mTouches.TryGetValue(id, out MouseOrTouch t)) { t = new MouseOrTouch(); mTouches[id] = t; }
        return t;
    }

    public static MouseOrTouch GetMouse(int button) => mMouse;

    public static void RemoveTouch(int id)
    {
        mTouches.Remove(id);
        mDown.Remove(id);
    }

    public static UICamera FindCameraForLayer(int layer)
    {
        foreach (UICamera c in list)
        {
            if (c == null) continue;
            Camera cam = c.cachedCamera;
            if (cam != null && (cam.cullingMask & (1 << layer)) != 0) return c;
        }
        return null;
    }

    public static bool IsHighlighted(GameObject go) => hoveredObject == go;
    public static bool IsPressed(GameObject go)
    {
        if (mMouse.pressed == go) return true;
        foreach (MouseOrTouch t in mTouches.Values) if (t.pressed == go) return true;
        return false;
    }

    /// <summary>Sends funcName to go (if it is active in the hierarchy), and to the generic event handler.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        if (genericEventHandler != null && genericEventHandler != go && genericEventHandler.activeInHierarchy)
            genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    // ---------------------------------------------------------------- host helpers

    /// <summary>
    /// True when a click could reach go: active in the hierarchy, its collider (if any) enabled and no
    /// disabled UIButton on it (NGUI turns a disabled button's collider off, so no raycast hits it).
    /// </summary>
    public static bool CanReceive(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider c = go.GetComponent<Collider>();
        if (c != null && !c.enabled) return false;
        UIButton b = go.GetComponent<UIButton>();
        if (b != null && !b.mEnabled) return false;
        return true;
    }

    static MouseOrTouch BeginPress(GameObject go)
    {
        MouseOrTouch t = mMouse;
        t.pos = t.lastPos = lastTouchPosition;
        t.delta = t.totalDelta = Vector2.zero;
        t.pressedCam = currentCamera;
        t.current = t.pressed = t.last = go;
        t.dragged = null;
        t.pressStarted = true;
        t.dragStarted = false;
        t.touchBegan = true;
        t.pressTime = RealTime.time;
        currentTouchID = -1;
        currentTouch = t;
        hoveredObject = go;
        mHeld++;
        return t;
    }

    static void EndPress(MouseOrTouch t)
    {
        mHeld--;
        t.pressed = null;
        t.dragged = null;
        t.pressStarted = false;
        currentTouch = null;
        currentTouchID = -100;
    }

    /// <summary>
    /// Clicks go as a tap does: OnPress(true), selection, OnPress(false), OnClick, with
    /// currentTouch/currentTouchID/hoveredObject set meanwhile. So a script's OnClick(),
    /// UIEventListener.onClick, UIButton.onClick, UIButtonMessage and UIToggle all react.
    /// Returns false (sending nothing) when the object cannot receive a click (see CanReceive).
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (!CanReceive(go)) return false;
        MouseOrTouch t = BeginPress(go);
        try
        {
            Notify(go, "OnPress", true);
            onPress?.Invoke(go, true);
            selectedObject = go;
            Notify(go, "OnPress", false);
            onPress?.Invoke(go, false);
            t.clickTime = RealTime.time;
            Notify(go, "OnClick", null);
            onClick?.Invoke(go);
        }
        finally { EndPress(t); }
        return true;
    }

    /// <summary>Clicks twice and then sends OnDoubleClick.</summary>
    public static bool DoubleClick(GameObject go)
    {
        if (!Click(go)) return false;
        if (!Click(go)) return false;
        MouseOrTouch t = BeginPress(go);
        try { Notify(go, "OnDoubleClick", null); } finally { EndPress(t); }
        return true;
    }

    /// <summary>Sends only OnPress(pressed) to go, with currentTouch set.</summary>
    public static bool Press(GameObject go, bool pressed)
    {
        if (!CanReceive(go)) return false;
        MouseOrTouch t = BeginPress(go);
        try { Notify(go, "OnPress", pressed); onPress?.Invoke(go, pressed); } finally { EndPress(t); }
        return true;
    }

    /// <summary>Sends OnHover(over) to go and makes it the hovered object.</summary>
    public static void Hover(GameObject go, bool over)
    {
        hoveredObject = over ? go : null;
        Notify(go, "OnHover", over);
    }

    /// <summary>
    /// Drags go by delta: OnPress(true), OnDragStart, OnDrag(delta) to the dragged object (a script
    /// may swap in a clone through currentTouch.dragged), then with dropOn as hoveredObject:
    /// OnDragEnd, OnPress(false), and OnDrop(dragged) to dropOn.
    /// </summary>
    public static bool Drag(GameObject go, Vector2 delta, GameObject dropOn = null)
    {
        if (!CanReceive(go)) return false;
        MouseOrTouch t = BeginPress(go);
        try
        {
            Notify(go, "OnPress", true);
            t.dragged = go;
            t.dragStarted = true;
            isDragging = true;
            Notify(go, "OnDragStart", null);
            GameObject dragged = t.dragged != null ? t.dragged : go;
            t.touchBegan = false;
            t.lastPos = t.pos;
            t.delta = delta;
            t.totalDelta = delta;
            t.pos += delta;
            lastTouchPosition = t.pos;
            Notify(dragged, "OnDrag", delta);
            onDrag?.Invoke(dragged, delta);
            hoveredObject = dropOn;
            t.current = dropOn;
            Notify(dragged, "OnDragEnd", null);
            isDragging = false;
            Notify(go, "OnPress", false);
            if (dropOn != null)
            {
                Notify(dropOn, "OnDrop", dragged);
                onDrop?.Invoke(dropOn, dragged);
            }
        }
        finally { isDragging = false; EndPress(t); }
        return true;
    }

    /// <summary>
    /// Feeds the fingers on the screen, one position per finger id 0..n-1 (none: all lifted).
    /// A finger already down gets delta = new - old and totalDelta accumulated; a new one starts
    /// with zero deltas. Deltas stay until the next call, so feed positions each frame (the same
    /// positions again to hold still).
    /// </summary>
    public static void SetTouches(params Vector2[] positions) => SetTouches(currentCamera, positions);

    public static void SetTouches(Camera pressedCam, params Vector2[] positions)
    {
        positions = positions ?? Array.Empty<Vector2>();
        for (int i = 0; i < positions.Length; i++)
        {
            MouseOrTouch t = GetTouch(i);
            Vector2 p = positions[i];
            if (!mDown.Contains(i))
            {
                mDown.Add(i);
                t.pos = t.lastPos = p;
                t.delta = t.totalDelta = Vector2.zero;
                t.pressedCam = pressedCam;
                t.touchBegan = true;
                t.pressTime = RealTime.time;
            }
            else
            {
                t.lastPos = t.pos;
                t.delta = p - t.pos;
                t.totalDelta += t.delta;
                t.pos = p;
                t.touchBegan = false;
            }
        }
        for (int i = mDown.Count - 1; i >= 0; i--)
            if (mDown[i] >= positions.Length) RemoveTouch(mDown[i]);
        if (positions.Length > 0) lastTouchPosition = positions[0];
    }

    /// <summary>Lifts all fingers and forgets every touch and selection (for tests).</summary>
    public static void ResetInput()
    {
        mTouches.Clear();
        mDown.Clear();
        mHeld = 0;
        currentTouch = null;
        currentTouchID = -100;
        hoveredObject = null;
        mSelected = null;
        isDragging = false;
    }
}

/// <summary>Per-object event delegates; its message methods call them.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

    public object parameter;
    public VoidDelegate onSubmit;
    public VoidDelegate onClick;
    public VoidDelegate onDoubleClick;
    public BoolDelegate onHover;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public FloatDelegate onScroll;
    public VoidDelegate onDragStart;
    public VectorDelegate onDrag;
    public VoidDelegate onDragOver;
    public VoidDelegate onDragOut;
    public VoidDelegate onDragEnd;
    public ObjectDelegate onDrop;
    public KeyCodeDelegate onKey;

    void OnSubmit() { onSubmit?.Invoke(gameObject); }
    void OnClick() { onClick?.Invoke(gameObject); }
    void OnDoubleClick() { onDoubleClick?.Invoke(gameObject); }
    void OnHover(bool isOver) { onHover?.Invoke(gameObject, isOver); }
    void OnPress(bool isPressed) { onPress?.Invoke(gameObject, isPressed); }
    void OnSelect(bool selected) { onSelect?.Invoke(gameObject, selected); }
    void OnScroll(float delta) { onScroll?.Invoke(gameObject, delta); }
    void OnDragStart() { onDragStart?.Invoke(gameObject); }
    void OnDrag(Vector2 delta) { onDrag?.Invoke(gameObject, delta); }
    void OnDragOver() { onDragOver?.Invoke(gameObject); }
    void OnDragOut() { onDragOut?.Invoke(gameObject); }
    void OnDragEnd() { onDragEnd?.Invoke(gameObject); }
    void OnDrop(GameObject go) { onDrop?.Invoke(gameObject, go); }
    void OnKey(KeyCode key) { onKey?.Invoke(gameObject, key); }

    /// <summary>The listener of go, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener l = go.GetComponent<UIEventListener>();
        if (l == null) l = go.AddComponent<UIEventListener>();
        return l;
    }
}

/// <summary>Forwards presses and drags on its object to a scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
    [NonSerialized] public UIScrollView scrollView;
    [Obsolete("Use scrollView")] public UIScrollView draggablePanel { get => scrollView; set => scrollView = value; }

    protected virtual void Start()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    void OnPress(bool pressed) { if (scrollView != null && enabled) scrollView.Press(pressed); }
    void OnDrag(Vector2 delta) { if (scrollView != null && enabled) scrollView.Drag(); }
    void OnScroll(float delta) { if (scrollView != null && enabled) scrollView.Scroll(delta); }
}

/// <summary>Where dragged items go while dragged.</summary>
public class UIDragDropRoot : MonoBehaviour
{
    public static Transform root;
    protected virtual void OnEnable() { root = transform; }
    protected virtual void OnDisable() { if (root == transform) root = null; }
}

/// <summary>A surface items can be dropped on; they are parented to reparentTarget (or it).</summary>
public class UIDragDropContainer : MonoBehaviour
{
    [NonSerialized] public Transform reparentTarget;
}

/// <summary>An item that can be dragged and dropped into a UIDragDropContainer.</summary>
public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction { None, Horizontal, Vertical, PressAndHold }

    public Restriction restriction = Restriction.None;
    public bool cloneOnDrag;
    public float pressAndHoldDelay = 1f;
    public bool interactable = true;

    protected Transform mParent;
    protected UIRoot mRoot;
    protected UIGrid mGrid;
    protected UITable mTable;
    protected bool mDragging;

    protected virtual void OnDragStart()
    {
        if (!interactable || !enabled || UICamera.touchCount != 1) return;
        StartDragging();
    }

    public virtual void StartDragging()
    {
        if (mDragging) return;
        if (cloneOnDrag)
        {
            GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            UIDragDropItem item = clone.GetComponent<UIDragDropItem>();
            item.cloneOnDrag = false;
            item.mIsClone = true;
            if (UICamera.currentTouch != null) UICamera.currentTouch.dragged = clone;
            item.OnDragDropStart();
        }
        else OnDragDropStart();
    }

    bool mIsClone;

    protected virtual void OnDrag(Vector2 delta)
    {
        if (!interactable || !mDragging || !enabled) return;
        OnDragDropMove(delta * (mRoot != null ? mRoot.pixelSizeAdjustment : 1f));
    }

    protected virtual void OnDragEnd()
    {
        if (!interactable || !mDragging || !enabled) return;
        OnDragDropRelease(UICamera.hoveredObject);
    }

    protected virtual void OnDragDropStart()
    {
        mDragging = true;
        mParent = transform.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
        mGrid = mParent != null ? NGUITools.FindInParents<UIGrid>(mParent.gameObject) : null;
        mTable = mParent != null ? NGUITools.FindInParents<UITable>(mParent.gameObject) : null;
        if (UIDragDropRoot.root != null) transform.parent = UIDragDropRoot.root;
        NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
    }

    protected virtual void OnDragDropMove(Vector2 delta)
    {
        transform.localPosition += new Vector3(delta.x, delta.y, 0f);
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
        mDragging = false;
        if (mIsClone)
        {
            NGUITools.Destroy(gameObject);
            return;
        }
        UIDragDropContainer container = surface != null ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
        if (container != null)
        {
            transform.parent = container.reparentTarget != null ? container.reparentTarget : container.transform;
            Vector3 p = transform.localPosition;
            p.z = 0f;
            transform.localPosition = p;
        }
        else transform.parent = mParent;

        mParent = transform.parent;
        mGrid = mParent != null ? NGUITools.FindInParents<UIGrid>(mParent.gameObject) : null;
        mTable = mParent != null ? NGUITools.FindInParents<UITable>(mParent.gameObject) : null;
        NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
        OnDragDropEnd();
    }

    protected virtual void OnDragDropEnd() { }
}
