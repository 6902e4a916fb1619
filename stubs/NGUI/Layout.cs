// Part of the stand-in for NGUI: layout (UIGrid, UITable, UIScrollView, UICenterOnChild, UIWrapContent) and springs.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its children out in cells. repositionNow makes the next Update do it; onReposition follows.</summary>
public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();
    public enum Arrangement { Horizontal, Vertical, CellSnap }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool animateSmoothly;
    public bool hideInactive = true;
    public bool keepWithinPanel;
    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;
    [Obsolete("Use sorting")] public bool sorted { get => sorting == Sorting.Alphabetic; set { if (value) sorting = Sorting.Alphabetic; } }

    protected bool mReposition;
    protected bool mStarted;

    public bool repositionNow
    {
        get => mReposition;
        set { if (value) { mReposition = true; enabled = true; } }
    }

    protected virtual void Start()
    {
        mStarted = true;
        Reposition();
    }

    protected virtual void Update()
    {
        if (mReposition) Reposition();
    }

    /// <summary>The children to lay out: the active ones (or all when hideInactive is off), sorted.</summary>
    public List<Transform> GetChildList()
    {
        var l = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!hideInactive || (c != null && c.gameObject.activeSelf)) l.Add(c);
        }
        if (sorting != Sorting.None && arrangement != Arrangement.CellSnap)
        {
            Comparison<Transform> cmp = sorting switch
            {
                Sorting.Alphabetic => SortByName,
                Sorting.Horizontal => SortHorizontal,
                Sorting.Vertical => SortVertical,
                _ => onCustomSort,
            };
            if (cmp != null) StableSort(l, cmp);
        }
        return l;
    }

    static void StableSort(List<Transform> l, Comparison<Transform> cmp)
    {
        var idx = new Dictionary<Transform, int>();
        for (int i = 0; i < l.Count; i++) idx[l[i]] = i;
        l.Sort((a, b) => { int r = cmp(a, b); return r != 0 ? r : idx[a].CompareTo(idx[b]); });
    }

    public Transform GetChild(int index)
    {
        List<Transform> l = GetChildList();
        return index >= 0 && index < l.Count ? l[index] : null;
    }

    public int GetIndex(Transform trans) => GetChildList().IndexOf(trans);

    public void AddChild(Transform trans) => AddChild(trans, true);
    public void AddChild(Transform trans, bool sort)
    {
        if (trans == null) return;
        trans.parent = transform;
        repositionNow = true;
    }

    public bool RemoveChild(Transform t)
    {
        if (t == null || t.parent != transform) return false;
        t.parent = null;
        repositionNow = true;
        return true;
    }

    public static int SortByName(Transform a, Transform b) => string.CompareOrdinal(a.name, b.name);
    public static int SortHorizontal(Transform a, Transform b) => a.localPosition.x.CompareTo(b.localPosition.x);
    public static int SortVertical(Transform a, Transform b) => b.localPosition.y.CompareTo(a.localPosition.y);

    /// <summary>Places the children in cells from the top left (x right, y down), then calls onReposition.</summary>
    [ContextMenu("Execute")]
    public virtual void Reposition()
    {
        mReposition = false;
        List<Transform> l = GetChildList();
        // pivot, animateSmoothly and keepWithinPanel are never read, so cells always start at the
        // local origin and jump into place; NGUI's grid offsets them by the pivot and can spring
        // them there.
        if (arrangement != Arrangement.CellSnap)
        {
            int x = 0, y = 0;
            foreach (Transform t in l)
            {
                Vector3 p = t.localPosition;
                p.x = cellWidth * x;
                p.y = -cellHeight * y;
                t.localPosition = p;
                if (arrangement == Arrangement.Horizontal)
                {
                    if (++x >= maxPerLine && maxPerLine > 0) { x = 0; y++; }
                }
                else if (++y >= maxPerLine && maxPerLine > 0) { y = 0; x++; }
            }
        }
        else
        {
            foreach (Transform t in l)
            {
                Vector3 p = t.localPosition;
                if (cellWidth > 0) p.x = Mathf.Round(p.x / cellWidth) * cellWidth;
                if (cellHeight > 0) p.y = Mathf.Round(p.y / cellHeight) * cellHeight;
                t.localPosition = p;
            }
        }
        onReposition?.Invoke();
    }

    /// <summary>
    /// Does nothing in this stub; NGUI's grid moves its content back inside the clipping panel.
    /// </summary>
    public void ConstrainWithinPanel() { }
}

/// <summary>Lays its children out in rows and columns by their widget sizes. repositionNow makes the next LateUpdate do it.</summary>
public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();
    public enum Direction { Down, Up }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public int columns;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public UIWidget.Pivot cellAlignment = UIWidget.Pivot.TopLeft;
    public bool hideInactive = true;
    public bool keepWithinPanel;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;
    [Obsolete("Use sorting")] public bool sorted { get => sorting == Sorting.Alphabetic; set { if (value) sorting = Sorting.Alphabetic; } }

    protected bool mReposition;

    public bool repositionNow
    {
        get => mReposition;
        set { if (value) { mReposition = true; enabled = true; } }
    }

    protected virtual void Start() { Reposition(); }

    protected virtual void LateUpdate()
    {
        if (mReposition) Reposition();
    }

    public List<Transform> GetChildList()
    {
        var l = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform c = transform.GetChild(i);
            if (!hideInactive || (c != null && c.gameObject.activeSelf)) l.Add(c);
        }
        Comparison<Transform> cmp = sorting switch
        {
            Sorting.Alphabetic => UIGrid.SortByName,
            Sorting.Horizontal => UIGrid.SortHorizontal,
            Sorting.Vertical => UIGrid.SortVertical,
            Sorting.Custom => onCustomSort,
            _ => null,
        };
        if (cmp != null) l.Sort(cmp);
        return l;
    }

    /// <summary>The size a child takes: the largest widget below it (and its own), in its local space.</summary>
    static Vector2 SizeOf(Transform t)
    {
        float w = 0f, h = 0f;
        foreach (UIWidget wd in t.GetComponentsInChildren<UIWidget>())
        {
            w = Math.Max(w, wd.width);
            h = Math.Max(h, wd.height);
        }
        return new Vector2(w, h);
    }

    [ContextMenu("Execute")]
    public virtual void Reposition()
    {
        mReposition = false;
        List<Transform> l = GetChildList();
        // pivot, cellAlignment and keepWithinPanel are ignored here, while NGUI's table aligns
        // each cell and the whole table by them.
        int cols = columns > 0 ? columns : int.MaxValue;
        float x = 0f, y = 0f, rowHeight = 0f;
        int col = 0;
        foreach (Transform t in l)
        {
            Vector2 s = SizeOf(t);
            Vector3 p = t.localPosition;
            p.x = x;
            p.y = direction == Direction.Down ? -y : y;
            t.localPosition = p;
            rowHeight = Math.Max(rowHeight, s.y);
            x += s.x + padding.x * 2f;
            if (++col >= cols)
            {
                col = 0;
                x = 0f;
                y += rowHeight + padding.y * 2f;
                rowHeight = 0f;
            }
        }
        onReposition?.Invoke();
    }
}

/// <summary>A dragged, clipped view of its children. Moving it shifts the panel's clip offset the other way.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }
    public delegate void OnDragNotification();

    public static List<UIScrollView> list = new List<UIScrollView>();

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public bool disableDragIfFits;
    public bool smoothDragStart = true;
    public bool iOSDragEmulation = true;
    public float scrollWheelFactor = 0.25f;
    public float momentumAmount = 35f;
    [NonSerialized] public UIProgressBar horizontalScrollBar;
    [NonSerialized] public UIProgressBar verticalScrollBar;
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public OnDragNotification onMomentumMove;
    public OnDragNotification onStoppedMoving;
    [NonSerialized] public UICenterOnChild centerOnChild;

    protected Vector3 mStartPos;
    protected Vector2 mStartClip;
    protected bool mInit;
    protected bool mPressed;
    protected Vector2 mDragAmount;
    protected Vector3 mMomentum = Vector3.zero;

    public UIPanel panel => GetComponent<UIPanel>();
    public bool isDragging => mPressed;
    public Vector3 currentMomentum { get => mMomentum; set => mMomentum = value; }
    public bool canMoveHorizontally => movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f);
    public bool canMoveVertically => movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f);
    /// <summary>
    /// Here these only repeat the movement setting; NGUI's versions also require the content to be
    /// larger than the view on that axis.
    /// </summary>
    public bool shouldMoveHorizontally => canMoveHorizontally;
    public bool shouldMoveVertically => canMoveVertically;

    protected virtual void Awake() { Init(); }
    protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    protected virtual void OnDisable() { list.Remove(this); }

    void Init()
    {
        if (mInit) return;
        mInit = true;
        mStartPos = transform.localPosition;
        UIPanel p = panel;
        mStartClip = p != null ? p.clipOffset : Vector2.zero;
    }

    /// <summary>The extent of the content (its widgets) and of the view, in the view's local space.</summary>
    protected void Extents(out Vector2 content, out Vector2 view)
    {
        float minX = 0f, maxX = 0f, minY = 0f, maxY = 0f;
        bool any = false;
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
        {
            Vector3 p = LocalOf(w.transform);
            Vector4 d = w.drawingDimensions;
            float x0 = p.x + d.x, x1 = p.x + d.z, y0 = p.y + d.y, y1 = p.y + d.w;
            if (!any) { minX = x0; maxX = x1; minY = y0; maxY = y1; any = true; }
            else { minX = Math.Min(minX, x0); maxX = Math.Max(maxX, x1); minY = Math.Min(minY, y0); maxY = Math.Max(maxY, y1); }
        }
        content = new Vector2(maxX - minX, maxY - minY);
        UIPanel pn = panel;
        view = pn != null ? pn.GetViewSize() : NGUITools.screenSize;
    }

    Vector3 LocalOf(Transform t)
    {
        Vector3 p = Vector3.zero;
        for (Transform c = t; c != null && c != transform; c = c.parent) p += c.localPosition;
        return p;
    }

    /// <summary>Back to the start: content at its first position, clip offset restored.</summary>
    public void ResetPosition()
    {
        Init();
        mDragAmount = Vector2.zero;
        mMomentum = Vector3.zero;
        transform.localPosition = mStartPos;
        UIPanel p = panel;
        if (p != null) p.clipOffset = mStartClip;
        UpdateScrollbars(false);
    }

    /// <summary>
    /// Both have empty bodies in this stub, whereas NGUI's recompute the content bounds or the
    /// position from the scroll bars.
    /// </summary>
    public void UpdatePosition() { }
    public void InvalidateBounds() { }
    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    /// <summary>Moves to a relative position 0..1 on each axis over the overflowing part of the content.</summary>
    public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        Init();
        Extents(out Vector2 content, out Vector2 view);
        float ox = canMoveHorizontally ? Math.Max(0f, content.x - view.x) * Mathf.Clamp01(x) : 0f;
        float oy = canMoveVertically ? Math.Max(0f, content.y - view.y) * Mathf.Clamp01(y) : 0f;
        Vector3 target = mStartPos + new Vector3(-ox, oy, 0f);
        MoveRelative(target - transform.localPosition);
        mDragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
        if (updateScrollbars) UpdateScrollbars(false);
    }

    public void UpdateScrollbars() => UpdateScrollbars(true);
    public virtual void UpdateScrollbars(bool recalculateBounds)
    {
        if (horizontalScrollBar != null) horizontalScrollBar.value = mDragAmount.x;
        if (verticalScrollBar != null) verticalScrollBar.value = mDragAmount.y;
    }

    public virtual void MoveRelative(Vector3 relative)
    {
        Init();
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null)
        {
            Vector2 co = p.clipOffset;
            p.clipOffset = new Vector2(co.x - relative.x, co.y - relative.y);
        }
    }

    /// <summary>
    /// The vector is applied as a local offset unchanged; NGUI converts a world-space offset into
    /// the view's local space before moving.
    /// </summary>
    public void MoveAbsolute(Vector3 absolute) => MoveRelative(absolute);

    /// <summary>
    /// Always false here, so content is never pulled back; NGUI moves it inside the bounds and
    /// returns whether it had to.
    /// </summary>
    public bool RestrictWithinBounds(bool instant) => false;
    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical) => false;

    public void Press(bool pressed)
    {
        if (pressed)
        {
            mPressed = true;
            mMomentum = Vector3.zero;
            onDragStarted?.Invoke();
        }
        else if (mPressed)
        {
            mPressed = false;
            if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None);
            onDragFinished?.Invoke();
            onStoppedMoving?.Invoke();
            if (centerOnChild != null) centerOnChild.Recenter();
        }
    }

    /// <summary>Moves by the current touch's delta along the allowed axes.</summary>
    public void Drag()
    {
        UICamera.MouseOrTouch t = UICamera.currentTouch;
        if (t == null) return;
        Vector2 d = t.delta;
        Vector3 rel = movement switch
        {
            Movement.Horizontal => new Vector3(d.x, 0f, 0f),
            Movement.Vertical => new Vector3(0f, d.y, 0f),
            Movement.Custom => new Vector3(d.x * customMovement.x, d.y * customMovement.y, 0f),
            _ => new Vector3(d.x, d.y, 0f),
        };
        // Moves at once with no momentum, and dragEffect and momentumAmount are not applied; NGUI
        // builds momentum from drags and scrolls and keeps moving after release.
        MoveRelative(rel);
    }

    public void Scroll(float delta)
    {
        if (!enabled) return;
        float d = delta * scrollWheelFactor * 100f;
        MoveRelative(canMoveVertically ? new Vector3(0f, -d, 0f) : new Vector3(d, 0f, 0f));
    }
}

/// <summary>Centres the scroll view on one child; centeredObject is that child.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public float nextPageThreshold;
    public SpringPanel.OnFinished onFinished;
    public OnCenterCallback onCenter;

    protected UIScrollView mScrollView;
    protected GameObject mCenteredObject;

    public GameObject centeredObject => mCenteredObject;

    protected virtual void Start() { Recenter(); }
    protected virtual void OnDragFinished() { if (enabled) Recenter(); }

    UIScrollView ScrollView
    {
        get
        {
            if (mScrollView == null)
            {
                mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
                if (mScrollView != null) mScrollView.centerOnChild = this;
            }
            return mScrollView;
        }
    }

    Vector3 OffsetInView(Transform target)
    {
        UIScrollView sv = ScrollView;
        Vector3 p = Vector3.zero;
        for (Transform c = target; c != null && (sv == null || c != sv.transform); c = c.parent) p += c.localPosition;
        return p;
    }

    /// <summary>Centres on the active child nearest the view's centre.</summary>
    public void Recenter()
    {
        UIScrollView sv = ScrollView;
        if (sv == null) return;
        Vector3 centre = Vector3.zero;
        UIPanel p = sv.panel;
        if (p != null) { Vector4 r = p.finalClipRegion; centre = new Vector3(r.x, r.y, 0f); }
        Transform best = null;
        float bestDist = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float d = (OffsetInView(t) - centre).sqrMagnitude;
            if (d < bestDist) { bestDist = d; best = t; }
        }
        if (best != null) CenterOn(best);
    }

    /// <summary>Springs the scroll view so that target is at the view's centre.</summary>
    public void CenterOn(Transform target)
    {
        UIScrollView sv = ScrollView;
        if (target == null) return;
        mCenteredObject = target.gameObject;
        if (sv != null)
        {
            Vector3 centre = Vector3.zero;
            UIPanel p = sv.panel;
            if (p != null) { Vector4 r = p.finalClipRegion; centre = new Vector3(r.x, r.y, 0f); }
            Vector3 offset = OffsetInView(target) - centre;
            if (!sv.canMoveHorizontally) offset.x = 0f;
            if (!sv.canMoveVertically) offset.y = 0f;
            offset.z = 0f;
            SpringPanel.Begin(sv.gameObject, sv.transform.localPosition - offset, springStrength).onFinished = onFinished;
        }
        else onFinished?.Invoke();
        onCenter?.Invoke(mCenteredObject);
    }
}

/// <summary>Endless lists; here it only remembers its settings and lays children out once.</summary>
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public bool cullContent = true;
    public int minIndex;
    public int maxIndex;
    public OnInitializeItem onInitializeItem;

    protected virtual void Start() { SortBasedOnScrollMovement(); }

    public void SortBasedOnScrollMovement()
    {
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        bool horizontal = sv == null || sv.movement == UIScrollView.Movement.Horizontal;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            t.localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            onInitializeItem?.Invoke(t.gameObject, i, horizontal ? i : -i);
        }
    }

    public void SortAlphabetically() => SortBasedOnScrollMovement();
    /// <summary>
    /// Empty in this stub, so children are never recycled; NGUI's moves items that leave the view
    /// to the other end and calls onInitializeItem for them.
    /// </summary>
    public void WrapContent() { }
}

/// <summary>Moves its object towards target (springing on the frame clock), then calls onFinished.</summary>
public class SpringPosition : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPosition current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace;
    public bool ignoreTimeScale;
    public bool updateScrollView;
    public OnFinished onFinished;
    [NonSerialized] public GameObject eventReceiver;
    public string callWhenFinished;

    protected virtual void Update()
    {
        // Always scaled time, even with ignoreTimeScale set, and updateScrollView is never read;
        // NGUI uses unscaled time in that case.
        float dt = Time.deltaTime;
        Vector3 pos = worldSpace ? transform.position : transform.localPosition;
        pos = Vector3.Lerp(pos, target, 1f - Mathf.Exp(-strength * dt));
        bool done = (target - pos).sqrMagnitude < 0.01f;
        if (done) pos = target;
        if (worldSpace) transform.position = pos; else transform.localPosition = pos;
        if (!done) return;
        enabled = false;
        SpringPosition prev = current;
        current = this;
        try
        {
            onFinished?.Invoke();
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
        finally { current = prev; }
    }

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        if (!sp.enabled) sp.enabled = true;
        return sp;
    }
}

/// <summary>Springs a scroll view's panel to a local position (shifting the clip offset), then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPanel current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    protected virtual void Update()
    {
        float dt = Time.deltaTime;
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * dt));
        bool done = (target - after).sqrMagnitude < 0.01f;
        if (done) after = target;
        Move(after - before);
        if (!done) return;
        enabled = false;
        SpringPanel prev = current;
        current = this;
        try { onFinished?.Invoke(); } finally { current = prev; }
    }

    void Move(Vector3 rel)
    {
        UIScrollView sv = GetComponent<UIScrollView>();
        if (sv != null) { sv.MoveRelative(rel); return; }
        transform.localPosition += rel;
        UIPanel p = GetComponent<UIPanel>();
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - rel.x, p.clipOffset.y - rel.y);
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
