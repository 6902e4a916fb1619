// Part of the stand-in for NGUI: widgets (UIWidget, UILabel, UISprite, UITexture), panels, roots, fonts and atlases.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Common base of widgets and panels: something with an alpha.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
    public virtual float finalAlpha => alpha;
    public virtual Vector3[] localCorners => new Vector3[4];
    public virtual Vector3[] worldCorners => new Vector3[4];
    public Transform cachedTransform => transform;
    public GameObject cachedGameObject => gameObject;
    public virtual void Invalidate(bool includeChildren) { }
    public virtual void SetAnchor(Transform t) { }
    public virtual void SetAnchor(GameObject go) { }
    /// <summary>
    /// The body is empty, so anchors are never recalculated, unlike NGUI, which repositions the
    /// rect against its anchor targets here.
    /// </summary>
    public void UpdateAnchors() { }
}

/// <summary>Base of everything NGUI draws. Keeps size, depth, colour and pivot as written.</summary>
public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }
    public delegate void OnDimensionsChanged();

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;

    public OnDimensionsChanged onChange;
    public bool autoResizeBoxCollider;
    public bool hideIfOffScreen;
    public AspectRatioSource keepAspectRatio;
    public float aspectRatio = 1f;

    public virtual int minWidth => 2;
    public virtual int minHeight => 2;

    public int width
    {
        get => mWidth;
        set { int v = Math.Max(value, minWidth); if (v != mWidth) { mWidth = v; DimensionsChanged(); } }
    }

    public int height
    {
        get => mHeight;
        set { int v = Math.Max(value, minHeight); if (v != mHeight) { mHeight = v; DimensionsChanged(); } }
    }

    void DimensionsChanged()
    {
        if (autoResizeBoxCollider) ResizeCollider();
        onChange?.Invoke();
    }

    public Vector2 localSize => new Vector2(mWidth, mHeight);

    /// <summary>Obsolete NGUI 2 size; (1, 1) for widgets, a label reports its line count as y.</summary>
    public virtual Vector2 relativeSize => Vector2.one;

    public void SetDimensions(int w, int h) { width = w; height = h; }

    public int depth
    {
        get => mDepth;
        set => mDepth = value;
    }

    public int raycastDepth => mDepth;

    public Color color
    {
        get => mColor;
        set => mColor = value;
    }

    public override float alpha
    {
        get => mColor.a;
        set { Color c = mColor; c.a = value; mColor = c; }
    }

    public override float finalAlpha
    {
        get
        {
            UIPanel p = panel;
            return mColor.a * (p != null ? p.alpha : 1f);
        }
    }

    public Pivot pivot
    {
        get => mPivot;
        set => mPivot = value;
    }

    public Vector2 pivotOffset
    {
        get
        {
            int p = (int)mPivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    /// <summary>
    /// This always gives zero and is not virtual, so no subclass can supply a border. In NGUI,
    /// sprites report their sprite's slice border through this property.
    /// </summary>
    public Vector4 border => Vector4.zero;

    public virtual Vector4 drawingDimensions
    {
        get
        {
            Vector2 o = pivotOffset;
            float x0 = -o.x * mWidth, y0 = -o.y * mHeight;
            return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
        }
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector4 d = drawingDimensions;
            return new[] { new Vector3(d.x, d.y, 0f), new Vector3(d.x, d.w, 0f), new Vector3(d.z, d.w, 0f), new Vector3(d.z, d.y, 0f) };
        }
    }

    public override Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            Vector3 p = transform.position;
            for (int i = 0; i < 4; i++) c[i] += p;
            return c;
        }
    }

    public bool isVisible => gameObject.activeInHierarchy && enabled && finalAlpha > 0.001f;

    public virtual Texture mainTexture { get; set; }
    public virtual Material material { get; set; }
    public virtual Shader shader { get; set; }

    public UIPanel panel => NGUITools.FindInParents<UIPanel>(gameObject);

    public virtual void MakePixelPerfect() { }
    /// <summary>
    /// The body is empty, so nothing is queued for rebuild. NGUI flags the widget so that its panel
    /// regenerates its geometry.
    /// </summary>
    public virtual void MarkAsChanged() { }
    /// <summary>
    /// The body is empty, so a widget with no panel above it stays without one. NGUI creates a
    /// panel in that case.
    /// </summary>
    public void CreatePanel() { }
    public void ParentHasChanged() { }
    public void CheckLayer() { }

    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;
        Vector4 d = drawingDimensions;
        box.center = new Vector3((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f, 0f);
        box.size = new Vector3(d.z - d.x, d.w - d.y, 0f);
    }
}

/// <summary>Base of UISprite and UITexture: fill and flip state.</summary>
public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
    public enum AdvancedType { Invisible, Sliced, Tiled }
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected float mFillAmount = 1f;

    public FillDirection fillDirection = FillDirection.Radial360;
    public bool invert;
    public Flip flip = Flip.Nothing;
    public AdvancedType centerType = AdvancedType.Sliced;

    public virtual Type type
    {
        get => mType;
        set => mType = value;
    }

    public float fillAmount
    {
        get => mFillAmount;
        set => mFillAmount = Mathf.Clamp01(value);
    }
}

/// <summary>One sprite of an atlas.</summary>
[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
    public int borderLeft, borderRight, borderTop, borderBottom;
    public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    public Material spriteMaterial;
    public float pixelSize = 1f;
    [NonSerialized] public UIAtlas replacement;
    public Texture texture => spriteMaterial != null ? spriteMaterial.mainTexture : null;

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        // The lookup reads only this atlas's own list and never follows replacement. NGUI's atlas
        // forwards the lookup to its replacement when one is set.
        foreach (UISpriteData s in spriteList) if (s != null && s.name == name) return s;
        return null;
    }

    public List<string> GetListOfSprites()
    {
        var l = new List<string>();
        foreach (UISpriteData s in spriteList) if (s != null) l.Add(s.name);
        return l;
    }

    public void MarkSpriteListAsChanged() { }
    public void MarkAsChanged() { }
}

public class UISprite : UIBasicSprite
{
    [NonSerialized] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    public UIAtlas atlas
    {
        get => mAtlas;
        set => mAtlas = value;
    }

    public string spriteName
    {
        get => mSpriteName;
        set => mSpriteName = value;
    }

    public bool isValid => !string.IsNullOrEmpty(mSpriteName);

    public UISpriteData GetAtlasSprite() => mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;

    public override Material material
    {
        get => mAtlas != null ? mAtlas.spriteMaterial : null;
        set { }
    }

    public override void MakePixelPerfect()
    {
        UISpriteData sd = GetAtlasSprite();
        if (sd != null && sd.width > 0 && sd.height > 0 && (type == Type.Simple || type == Type.Filled))
            SetDimensions(sd.width, sd.height);
    }
}

/// <summary>A bitmap font; only its size matters here.</summary>
public class UIFont : MonoBehaviour
{
    [SerializeField] int mSize = 16;
    [NonSerialized] public UIAtlas atlas;
    public Material material;
    public Font dynamicFont;
    [NonSerialized] public UIFont replacement;

    public int size { get => mSize; set => mSize = value; }
    public int defaultSize { get => mSize; set => mSize = value; }
    public bool isDynamic => dynamicFont != null;
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
    public enum Crispness { Never, OnDesktop, Always }
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    [SerializeField] string mText = "";
    [NonSerialized] UIFont mFont;
    [SerializeField] int mFontSize = 16;

    public Font trueTypeFont;
    public FontStyle fontStyle;
    public Alignment alignment;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public int maxLineCount;
    public bool supportEncoding = true;
    public bool multiLine = true;
    public int spacingX, spacingY;
    public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;

    public string text
    {
        get => mText;
        set => mText = value ?? "";
    }

    /// <summary>The text as printed: no line wrapping or clipping here, so the text itself.</summary>
    public string processedText => mText;

    static UIFont sDefaultFont;

    /// <summary>
    /// The label's font. With blank art a label may have none; it then reports a shared default
    /// font (size 16, on an inactive hidden object) so that font.size can be read.
    /// Assigning a font also takes its size as the label's size.
    /// </summary>
    public UIFont font
    {
        get
        {
            if (mFont != null) return mFont;
            if (sDefaultFont == null)
            {
                var go = new GameObject("NGUI Default Font");
                go.hideFlags = HideFlags.HideAndDontSave;
                go.SetActive(false);
                sDefaultFont = go.AddComponent<UIFont>();
            }
            return sDefaultFont;
        }
        set { mFont = value; if (value != null) mFontSize = value.size; }
    }

    public UIFont bitmapFont { get => font; set => font = value; }

    public int fontSize
    {
        get => mFontSize;
        set => mFontSize = Mathf.Clamp(value, 0, 256);
    }

    public int defaultFontSize => mFont != null ? mFont.size : mFontSize;

    [Obsolete("Use width")] public int lineWidth { get => width; set => width = value; }
    [Obsolete("Use height")] public int lineHeight { get => height; set => height = value; }
    [Obsolete("Use overflowMethod == ShrinkContent")] public bool shrinkToFit { get => overflowMethod == Overflow.ShrinkContent; set { if (value) overflowMethod = Overflow.ShrinkContent; } }

    int LineCount
    {
        get
        {
            if (string.IsNullOrEmpty(mText)) return 1;
            int n = 1;
            foreach (char c in mText) if (c == '\n') n++;
            return n;
        }
    }

    /// <summary>Size of the printed text, estimated from the font size (half a size per character).</summary>
    public Vector2 printedSize
    {
        get
        {
            int longest = 0;
            foreach (string line in StripColor(mText).Split('\n')) longest = Math.Max(longest, line.Length);
            return new Vector2(longest * mFontSize * 0.5f, LineCount * (mFontSize + spacingY));
        }
    }

    public override Vector2 relativeSize => new Vector2(1f, LineCount);

    static string StripColor(string s)
    {
        if (string.IsNullOrEmpty(s) || s.IndexOf('[') < 0) return s ?? "";
        var sb = new System.Text.StringBuilder();
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '[')
            {
                int e = s.IndexOf(']', i);
                if (e > i && e - i <= 9) { i = e; continue; }
            }
            sb.Append(s[i]);
        }
        return sb.ToString();
    }

    public override void MakePixelPerfect() { }
    public void AssumeNaturalSize() { }
    public void ProcessText() { }
    public void UpdateNGUIText() { }
    /// <summary>
    /// Both lookups always give null, whatever the position. NGUI finds the link or word printed
    /// under the given world point.
    /// </summary>
    public string GetUrlAtPosition(Vector3 worldPos) => null;
    public string GetWordAtPosition(Vector3 worldPos) => null;
}

public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;
    [SerializeField] Material mMat;
    [SerializeField] Shader mShader;
    [SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public override Texture mainTexture { get => mTexture; set => mTexture = value; }
    public override Material material { get => mMat; set => mMat = value; }
    public override Shader shader { get => mShader; set => mShader = value; }
    public Rect uvRect { get => mRect; set => mRect = value; }

    public override void MakePixelPerfect()
    {
        if (mTexture != null && mTexture.width > 0 && mTexture.height > 0) SetDimensions(mTexture.width, mTexture.height);
    }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
}

/// <summary>A panel: depth, alpha and clipping; its widgets are the ones below it in the tree.</summary>
public class UIPanel : UIRect
{
    public enum RenderQueue { Automatic, StartAt, Explicit }
    public delegate void OnClippingMoved(UIPanel panel);

    public static List<UIPanel> list = new List<UIPanel>();

    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth;
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public bool showInPanelTool = true;
    public bool generateNormals;
    public bool widgetsAreStatic;
    public bool cullWhileDragging = true;
    public bool alwaysOnScreen;
    public bool anchorOffset;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;
    public int sortingOrder;
    public OnClippingMoved onClipMove;

    protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    protected virtual void OnDisable() { list.Remove(this); }

    public override float alpha
    {
        get => mAlpha;
        set => mAlpha = Mathf.Clamp01(value);
    }

    public override float finalAlpha
    {
        get
        {
            Transform p = transform.parent;
            UIPanel parent = p != null ? NGUITools.FindInParents<UIPanel>(p.gameObject) : null;
            return parent != null ? parent.finalAlpha * mAlpha : mAlpha;
        }
    }

    public int depth
    {
        get => mDepth;
        set => mDepth = value;
    }

    public UIDrawCall.Clipping clipping { get => mClipping; set => mClipping = value; }
    public bool hasClipping => mClipping == UIDrawCall.Clipping.SoftClip || mClipping == UIDrawCall.Clipping.TextureMask;
    /// <summary>
    /// Only this panel's own clipping counts here. NGUI also counts clipping panels above it in the
    /// hierarchy.
    /// </summary>
    public bool hasCumulativeClipping => hasClipping;
    public Vector4 baseClipRegion { get => mClipRange; set => mClipRange = value; }
    [Obsolete("Use baseClipRegion")] public Vector4 clipRange { get => mClipRange; set => mClipRange = value; }
    public Vector4 finalClipRegion => new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
    public Vector2 clipSoftness { get => mClipSoftness; set => mClipSoftness = value; }
    public Vector2 clipOffset { get => mClipOffset; set => mClipOffset = value; }
    public int width => Mathf.RoundToInt(mClipRange.z);
    public int height => Mathf.RoundToInt(mClipRange.w);

    /// <summary>The widgets this panel draws: those below it that no nearer panel claims.</summary>
    public List<UIWidget> widgets
    {
        get
        {
            var result = new List<UIWidget>();
            foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
                if (NGUITools.FindInParents<UIPanel>(w.gameObject) == this) result.Add(w);
            return result;
        }
    }

    /// <summary>
    /// These bodies are empty, so no draw calls are built or sorted. NGUI rebuilds its draw calls
    /// and widget order in them.
    /// </summary>
    public void Refresh() { }
    public void SetDirty() { }
    public void RebuildAllDrawCalls() { }
    public void SortWidgets() { }
    public bool IsVisible(UIWidget w) => w != null && w.isVisible;
    /// <summary>
    /// Any point is reported as visible. NGUI tests the point against the panel's clipping region.
    /// </summary>
    public bool IsVisible(Vector3 worldPos) => true;
    public Vector2 GetViewSize() => mClipping != UIDrawCall.Clipping.None ? new Vector2(mClipRange.z, mClipRange.w) : NGUITools.screenSize;
    /// <summary>
    /// No constraint is computed here: the offset is always zero. NGUI gives the shift needed to
    /// keep the bounds inside the clip region.
    /// </summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max) => Vector3.zero;
    /// <summary>
    /// This always returns false and never moves the target. NGUI moves the target into the panel's
    /// bounds and returns whether it moved it.
    /// </summary>
    public bool ConstrainTargetToBounds(Transform target, bool immediate) => false;

    public static UIPanel Find(Transform trans) => trans != null ? NGUITools.FindInParents<UIPanel>(trans.gameObject) : null;
    /// <summary>
    /// createIfMissing is ignored, so a transform with no panel above it gives null. NGUI creates a
    /// panel for it in that case.
    /// </summary>
    public static UIPanel Find(Transform trans, bool createIfMissing) => Find(trans);
    public static int CompareFunc(UIPanel a, UIPanel b) => a.depth.CompareTo(b.depth);
}

/// <summary>The UI root. No scaling happens here: pixelSizeAdjustment is 1.</summary>
public class UIRoot : MonoBehaviour
{
    public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

    public static List<UIRoot> list = new List<UIRoot>();

    public Scaling scalingStyle = Scaling.PixelPerfect;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool adjustByDPI;
    public bool shrinkPortraitUI;

    protected virtual void Awake() { if (!list.Contains(this)) list.Add(this); }
    protected virtual void OnDestroy() { list.Remove(this); }

    public int activeHeight
    {
        get
        {
            if (scalingStyle == Scaling.FixedSize) return manualHeight;
            return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
        }
    }

    public float pixelSizeAdjustment => 1f;

    public static float GetPixelSizeAdjustment(GameObject go) => 1f;
    public float GetPixelSizeAdjustment(int height) => 1f;
    public static void Broadcast(string funcName) { foreach (UIRoot r in list.ToArray()) if (r != null) r.BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver); }
    public static void Broadcast(string funcName, object param) { foreach (UIRoot r in list.ToArray()) if (r != null) r.BroadcastMessage(funcName, param, SendMessageOptions.DontRequireReceiver); }
}

/// <summary>Anchors to a screen side; nothing is laid out against a real screen here.</summary>
public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }
    [NonSerialized] public Camera uiCamera;
    [NonSerialized] public GameObject container;
    public Side side = Side.Center;
    public bool runOnlyOnce = true;
    public Vector2 relativeOffset = Vector2.zero;
    public Vector2 pixelOffset = Vector2.zero;
}

public class UIStretch : MonoBehaviour
{
    public enum Style { None, Horizontal, Vertical, Both, BasedOnHeight, FillKeepingRatio, FitInternalKeepingRatio }
    [NonSerialized] public Camera uiCamera;
    [NonSerialized] public GameObject container;
    public Style style = Style.None;
    public bool runOnlyOnce = true;
    public Vector2 relativeSize = Vector2.one;
    public Vector2 initialSize = Vector2.one;
    public Vector2 borderPadding = Vector2.zero;
}

public class UIViewport : MonoBehaviour
{
    [NonSerialized] public Camera sourceCamera;
    [NonSerialized] public Transform topLeft;
    [NonSerialized] public Transform bottomRight;
    public float fullSize = 1f;
}

public class UIOrthoCamera : MonoBehaviour { }

/// <summary>Plays the sprites of an atlas whose names start with namePrefix.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] protected int mFPS = 30;
    [SerializeField] protected string mPrefix = "";
    [SerializeField] protected bool mLoop = true;
    protected UISprite mSprite;
    protected float mDelta;
    protected int mIndex;
    protected bool mActive = true;
    protected List<string> mSpriteNames = new List<string>();

    public int frames => mSpriteNames.Count;
    public int framesPerSecond { get => mFPS; set => mFPS = value; }
    public string namePrefix { get => mPrefix; set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }
    public bool loop { get => mLoop; set => mLoop = value; }
    public bool isPlaying => mActive;

    protected virtual void Start() { RebuildSpriteList(); }

    protected virtual void Update()
    {
        if (!mActive || mSpriteNames.Count < 2 || mFPS <= 0 || mSprite == null) return;
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        while (rate < mDelta)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                if (!mLoop) { mActive = false; break; }
            }
            mSprite.spriteName = mSpriteNames[mIndex];
        }
    }

    public void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        if (mSprite == null || mSprite.atlas == null) return;
        foreach (UISpriteData s in mSprite.atlas.spriteList)
            if (s != null && (string.IsNullOrEmpty(mPrefix) || s.name.StartsWith(mPrefix, StringComparison.Ordinal))) mSpriteNames.Add(s.name);
        mSpriteNames.Sort(StringComparer.Ordinal);
    }

    public void Play() { mActive = true; }
    public void Pause() { mActive = false; }

    public void ResetToBeginning()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        if (mSprite != null && mSpriteNames.Count > 0) mSprite.spriteName = mSpriteNames[0];
    }

    public void Reset() => ResetToBeginning();
}

/// <summary>Localization: no language tables are loaded, so a key stands for itself.</summary>
public static class Localization
{
    public static string language = "English";
    public static string[] knownLanguages = { "English" };
    public static Dictionary<string, string> values = new Dictionary<string, string>();

    public static string Get(string key) => key != null && values.TryGetValue(key, out string v) ? v : key;
    public static bool Exists(string key) => key != null && values.ContainsKey(key);
    public static string Format(string key, params object[] parameters) => string.Format(Get(key), parameters);
}

/// <summary>Writes Localization.Get(key) into the label (or input/popup) of its object.</summary>
public class UILocalize : MonoBehaviour
{
    public string key;
    bool mStarted;

    public string value
    {
        set
        {
            if (string.IsNullOrEmpty(value)) return;
            UIInput input = GetComponent<UIInput>();
            if (input != null) { input.defaultText = value; return; }
            UILabel lbl = GetComponent<UILabel>();
            if (lbl != null) { lbl.text = value; return; }
            UISprite sp = GetComponent<UISprite>();
            if (sp != null) sp.spriteName = value;
        }
    }

    protected virtual void OnEnable() { if (mStarted) OnLocalize(); }
    protected virtual void Start() { mStarted = true; OnLocalize(); }

    protected virtual void OnLocalize()
    {
        if (string.IsNullOrEmpty(key))
        {
            UILabel lbl = GetComponent<UILabel>();
            if (lbl != null) key = lbl.text;
        }
        if (!string.IsNullOrEmpty(key)) value = Localization.Get(key);
    }
}

/// <summary>NGUI's real-time clock, read from the engine's frame clock.</summary>
public class RealTime : MonoBehaviour
{
    public static float time => Time.realtimeSinceStartup;
    public static float deltaTime => Time.unscaledDeltaTime;
}

/// <summary>Base NGUI gives to grids, tables, scroll views and sliders.</summary>
public class UIWidgetContainer : MonoBehaviour { }
