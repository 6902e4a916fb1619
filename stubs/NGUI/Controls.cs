// Part of the stand-in for NGUI: input controls (UIInput, UIToggle, UIPopupList, sliders, buttons).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A text field. value and the obsolete text are one value; the label shows it (or defaultText).</summary>
public class UIInput : MonoBehaviour
{
    public enum InputType { Standard, AutoCorrect, Password }
    public enum Validation { None, Integer, Float, Alphanumeric, Username, Name }
    public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
    public enum OnReturnKey { Default, Submit, NewLine }
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    public static UIInput current;
    public static UIInput selection;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public OnReturnKey onReturnKey = OnReturnKey.Default;
    public KeyboardType keyboardType = KeyboardType.Default;
    public bool hideInput;
    public Validation validation = Validation.None;
    public int characterLimit;
    public string savedAs;
    [NonSerialized] public GameObject selectOnTab;
    public Color activeTextColor = Color.white;
    public Color caretColor = Color.white;
    public Color selectionColor = new Color(1f, 0.875f, 0.55f, 0.5f);
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public OnValidate onValidate;

    [SerializeField] protected string mValue = "";
    protected string mDefaultText = "";
    protected bool mSelected;

    protected virtual void Awake()
    {
        if (label != null && string.IsNullOrEmpty(mDefaultText)) mDefaultText = label.text;
    }

    protected virtual void Start() { UpdateLabel(); }

    public string defaultText
    {
        get => mDefaultText;
        set { mDefaultText = value ?? ""; UpdateLabel(); }
    }

    public string value
    {
        get => mValue;
        set
        {
            string v = value ?? "";
            v = v.Replace("\\b", "\b");
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) { UpdateLabel(); return; }
            mValue = v;
            UpdateLabel();
            ExecuteOnChange();
        }
    }

    [Obsolete("Use value")] public string text { get => value; set => this.value = value; }

    /// <summary>
    /// This stub takes no typed input: selecting only records the flag and UIInput.selection,
    /// whereas in NGUI a selected field receives keyboard input and shows a caret.
    /// </summary>
    public bool isSelected
    {
        get => mSelected;
        set
        {
            if (mSelected == value) return;
            mSelected = value;
            if (value) selection = this; else if (selection == this) selection = null;
        }
    }

    [Obsolete("Use isSelected")] public bool selected { get => isSelected; set => isSelected = value; }

    public bool inputShouldBeHidden => hideInput && label != null && !label.multiLine;

    protected void UpdateLabel()
    {
        if (label == null) return;
        if (string.IsNullOrEmpty(mValue) && !mSelected) { label.text = mDefaultText; return; }
        label.text = inputType == InputType.Password ? new string('*', mValue.Length) : mValue;
    }

    protected void ExecuteOnChange()
    {
        if (!EventDelegate.IsValid(onChange)) return;
        UIInput prev = current;
        current = this;
        try { EventDelegate.Execute(onChange); } finally { current = prev; }
    }

    /// <summary>Submits the field as the Return key does: UIInput.current is this while onSubmit runs.</summary>
    public void Submit()
    {
        UIInput prev = current;
        current = this;
        try
        {
            EventDelegate.Execute(onSubmit);
            gameObject.SendMessage("OnSubmit", mValue, SendMessageOptions.DontRequireReceiver);
        }
        finally { current = prev; }
        SaveValue();
    }

    public void SaveValue() { if (!string.IsNullOrEmpty(savedAs)) PlayerPrefs.SetString(savedAs, mValue); }
    public void LoadValue() { if (!string.IsNullOrEmpty(savedAs)) value = PlayerPrefs.GetString(savedAs); }
    public void RemoveFocus() { isSelected = false; }
    public void UpdateLabelText() => UpdateLabel();

    protected virtual void OnSelect(bool isSelected) { this.isSelected = isSelected; }

    /// <summary>
    /// Unlike NGUI, which passes each character through onValidate when it is set, this stub never
    /// calls onValidate; Validation.Name falls to the default case and keeps every character, where
    /// NGUI filters and capitalises names.
    /// </summary>
    public string Validate(string val)
    {
        if (string.IsNullOrEmpty(val) || validation == Validation.None) return val;
        var sb = new System.Text.StringBuilder();
        foreach (char c in val)
        {
            bool ok = validation switch
            {
                Validation.Integer => char.IsDigit(c) || (c == '-' && sb.Length == 0),
                Validation.Float => char.IsDigit(c) || c == '.' || (c == '-' && sb.Length == 0),
                Validation.Alphanumeric => char.IsLetterOrDigit(c),
                Validation.Username => char.IsLetterOrDigit(c),
                _ => true,
            };
            if (ok) sb.Append(validation == Validation.Username ? char.ToLowerInvariant(c) : c);
        }
        return sb.ToString();
    }
}

/// <summary>A check box or tab. value and isChecked are one value; toggles of one group exclude each other.</summary>
public class UIToggle : UIWidgetContainer
{
    public delegate bool Validate(bool choice);

    public static List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group;
    [NonSerialized] public UIWidget activeSprite;
    [NonSerialized] public Animation activeAnimation;
    public bool startsActive;
    public bool instantTween;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public Validate validator;

    [SerializeField] protected bool mIsActive;
    [NonSerialized] bool mStarted;

    protected virtual void Awake()
    {
        if (!list.Contains(this)) list.Add(this);
        if (startsActive) mIsActive = true;
        ShowState();
    }

    /// <summary>As NGUI: a value set before Start is only kept; Start fires onChange once with it.</summary>
    protected virtual void Start()
    {
        mStarted = true;
        Notify();
    }

    protected virtual void OnDestroy() { list.Remove(this); }

    public bool value
    {
        get => mIsActive;
        set => Set(value);
    }

    [Obsolete("Use value")] public bool isChecked { get => value; set => this.value = value; }

    public bool isColliderEnabled
    {
        get
        {
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
    }

    /// <summary>The toggle of the group that is on, or null.</summary>
    public static UIToggle GetActiveToggle(int group)
    {
        foreach (UIToggle t in list)
            if (t != null && t.group == group && t.mIsActive) return t;
        return null;
    }

    public void Set(bool state)
    {
        if (validator != null && !validator(state)) return;
        if (!mStarted) { mIsActive = startsActive = state; ShowState(); return; }
        if (state == mIsActive) return;

        if (!state && group != 0 && !optionCanBeNone)
        {
            // A group without "none" keeps one toggle on.
            bool otherOn = false;
            foreach (UIToggle t in list) if (t != null && t != this && t.group == group && t.mIsActive) { otherOn = true; break; }
            if (!otherOn) return;
        }

        mIsActive = state;
        ShowState();

        if (state && group != 0)
            foreach (UIToggle t in list.ToArray())
                if (t != null && t != this && t.group == group && t.mIsActive) t.Set(false);
        Notify();
    }

    void Notify()
    {
        UIToggle prev = current;
        current = this;
        try { EventDelegate.Execute(onChange); } finally { current = prev; }
        if (this != null) gameObject.SendMessage("OnActivate", mIsActive, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Only sets activeSprite's alpha at once; NGUI also tweens that alpha unless instantTween is
    /// set, and plays activeAnimation, which this stub ignores.
    /// </summary>
    void ShowState()
    {
        if (activeSprite != null) activeSprite.alpha = mIsActive ? 1f : 0f;
    }

    /// <summary>A click flips it; in a group where one must stay on, a click only turns it on.</summary>
    protected virtual void OnClick()
    {
        if (!enabled || !isColliderEnabled || UICamera.currentTouchID == -2) return;
        if (group != 0 && !optionCanBeNone) value = true;
        else value = !value;
    }
}

/// <summary>A drop-down list; value and selection are the selected item.</summary>
public class UIPopupList : UIWidgetContainer
{
    public enum Position { Auto, Above, Below }
    public delegate void LegacyEvent(string val);

    public static UIPopupList current;

    [NonSerialized] public UIAtlas atlas;
    [NonSerialized] public UIFont bitmapFont;
    public Font trueTypeFont;
    public int fontSize = 16;
    public string backgroundSprite;
    public string highlightSprite;
    public Position position = Position.Auto;
    public List<string> items = new List<string>();
    public List<object> itemData = new List<object>();
    public Color textColor = Color.white;
    public Color backgroundColor = Color.white;
    public Color highlightColor = new Color(0.88f, 0.78f, 0.5f, 1f);
    public bool isAnimated = true;
    public bool isLocalized;
    [NonSerialized] public GameObject eventReceiver;
    public string functionName = "OnSelectionChange";
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [NonSerialized] public UILabel textLabel;

    [SerializeField] protected string mSelectedItem;

    protected virtual void Start()
    {
        if (string.IsNullOrEmpty(mSelectedItem) && items.Count > 0) value = items[0];
        else if (textLabel != null && mSelectedItem != null) textLabel.text = mSelectedItem;
    }

    public string value
    {
        get => mSelectedItem;
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (textLabel != null && value != null) textLabel.text = isLocalized ? Localization.Get(value) : value;
            UIPopupList prev = current;
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
                if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                    eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
            }
            finally { current = prev; }
        }
    }

    [Obsolete("Use value")] public string selection { get => value; set => this.value = value; }

    public object data
    {
        get
        {
            int i = items.IndexOf(mSelectedItem);
            return i >= 0 && i < itemData.Count ? itemData[i] : null;
        }
    }

    /// <summary>
    /// Always false in this stub, which never opens a list, and Close does nothing; in NGUI isOpen
    /// is true while the drop-down is shown.
    /// </summary>
    public bool isOpen => false;
    public bool isValid => bitmapFont != null || trueTypeFont != null;

    public void Clear() { items.Clear(); itemData.Clear(); }
    public void AddItem(string text) { items.Add(text); itemData.Add(null); }
    public void AddItem(string text, object data) { items.Add(text); itemData.Add(data); }
    public void RemoveItem(string text)
    {
        int i = items.IndexOf(text);
        if (i < 0) return;
        items.RemoveAt(i);
        if (i < itemData.Count) itemData.RemoveAt(i);
    }
    public void Close() { }
}

/// <summary>A progress bar: value in 0..1 (stepped by numberOfSteps), written into the foreground's fill.</summary>
public class UIProgressBar : UIWidgetContainer
{
    public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
    public delegate void OnDragFinished();

    public static UIProgressBar current;

    public OnDragFinished onDragFinished;
    [NonSerialized] public Transform thumb;
    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [NonSerialized] protected UIWidget mBG;
    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;
    [SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;
    protected float mAlpha = 1f;

    public UIWidget foregroundWidget { get => mFG; set => mFG = value; }
    public UIWidget backgroundWidget { get => mBG; set => mBG = value; }
    public FillDirection fillDirection { get => mFill; set => mFill = value; }

    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set
        {
            float before = this.value;
            mValue = Mathf.Clamp01(value);
            float after = this.value;
            ForceUpdate();
            if (Math.Abs(before - after) > 0.0001f && EventDelegate.IsValid(onChange))
            {
                UIProgressBar prev = current;
                current = this;
                try { EventDelegate.Execute(onChange); } finally { current = prev; }
            }
        }
    }

    public float alpha
    {
        get => mAlpha;
        set
        {
            mAlpha = value;
            if (mFG != null) mFG.alpha = value;
            if (mBG != null) mBG.alpha = value;
            if (thumb != null)
            {
                UIWidget w = thumb.GetComponent<UIWidget>();
                if (w != null) w.alpha = value;
            }
        }
    }

    protected bool isHorizontal => mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft;
    protected bool isInverted => mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom;

    /// <summary>Shows the value: a filled sprite's fillAmount follows it.</summary>
    public virtual void ForceUpdate()
    {
        // Only a Filled foreground sprite is updated, and fillDirection and isInverted are not
        // applied; NGUI also resizes other foregrounds along the fill direction and moves the
        // thumb.
        if (mFG is UIBasicSprite s && s.type == UIBasicSprite.Type.Filled) s.fillAmount = value;
    }

    /// <summary>
    /// Empty in this stub, so pressing the bar or its background never changes value; in NGUI these
    /// handlers let the player drag the value.
    /// </summary>
    protected virtual void OnPressForeground() { }
    protected virtual void OnPressBackground() { }
}

public class UISlider : UIProgressBar
{
    [Obsolete("Use value")] public float sliderValue { get => value; set => this.value = value; }
    [Obsolete("Use foregroundWidget")] public Transform foreground { get => mFG != null ? mFG.transform : null; set => mFG = value != null ? value.GetComponent<UIWidget>() : null; }
}

public class UIScrollBar : UISlider
{
    [SerializeField] protected float mSize = 1f;
    public float barSize { get => mSize; set { mSize = Mathf.Clamp01(value); } }
    [Obsolete("Use value")] public float scrollValue { get => value; set => this.value = value; }
}

/// <summary>Colours its target for the normal, hover, pressed and disabled states.</summary>
public class UIButtonColor : UIWidgetContainer
{
    public enum State { Normal, Hover, Pressed, Disabled }

    [NonSerialized] public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;
    public float duration = 0.2f;

    protected Color mDefaultColor = Color.white;
    protected bool mInitDone;
    protected State mState = State.Normal;

    protected virtual void Awake() { OnInit(); }

    protected virtual void OnInit()
    {
        if (mInitDone) return;
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        UIWidget w = tweenTarget.GetComponent<UIWidget>();
        if (w != null) mDefaultColor = w.color;
    }

    public Color defaultColor
    {
        get { OnInit(); return mDefaultColor; }
        set { OnInit(); mDefaultColor = value; if (mState == State.Normal) Apply(value); }
    }

    public State state { get => mState; set => SetState(value, false); }

    public virtual bool isEnabled { get => enabled; set => enabled = value; }

    public void ResetDefaultColor() => defaultColor = mDefaultColor;

    /// <summary>
    /// Sets the colour at once and ignores duration and instant; NGUI tweens the target's colour
    /// over duration unless instant is true.
    /// </summary>
    public virtual void SetState(State s, bool instant)
    {
        OnInit();
        mState = s;
        switch (s)
        {
            case State.Hover: Apply(hover); break;
            case State.Pressed: Apply(pressed); break;
            case State.Disabled: Apply(disabledColor); break;
            default: Apply(mDefaultColor); break;
        }
    }

    protected void Apply(Color c)
    {
        if (tweenTarget == null) return;
        UIWidget w = tweenTarget.GetComponent<UIWidget>();
        if (w != null) w.color = c;
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (!isEnabled) return;
        SetState(isPressed ? State.Pressed : State.Normal, false);
    }

    protected virtual void OnHover(bool isOver)
    {
        if (!isEnabled) return;
        SetState(isOver ? State.Hover : State.Normal, false);
    }
}

/// <summary>A button: onClick runs on a click while isEnabled; UIButton.current is the button meanwhile.</summary>
public class UIButton : UIButtonColor
{
    public static UIButton current;

    public bool dragHighlight;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    protected internal bool mEnabled = true;
    protected string mNormalSprite;

    public override bool isEnabled
    {
        get
        {
            if (!enabled || !mEnabled) return false;
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
        set
        {
            mEnabled = value;
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    public string normalSprite
    {
        get
        {
            if (mNormalSprite == null)
            {
                UISprite s = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>();
                if (s != null) mNormalSprite = s.spriteName;
            }
            return mNormalSprite;
        }
        set
        {
            mNormalSprite = value;
            UISprite s = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>();
            if (s != null && mState == State.Normal) s.spriteName = value;
        }
    }

    public override void SetState(State s, bool instant)
    {
        string n = normalSprite;
        base.SetState(s, instant);
        UISprite sp = tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : null;
        if (sp == null) return;
        string name = s switch
        {
            State.Hover => hoverSprite,
            State.Pressed => pressedSprite,
            State.Disabled => disabledSprite,
            _ => n,
        };
        if (!string.IsNullOrEmpty(name)) sp.spriteName = name;
        else if (!string.IsNullOrEmpty(n)) sp.spriteName = n;
    }

    protected virtual void OnClick()
    {
        if (!isEnabled) return;
        UIButton prev = current;
        current = this;
        try { EventDelegate.Execute(onClick); } finally { current = prev; }
    }
}

/// <summary>
/// Only the fields exist in this stub, so nothing is ever scaled; NGUI's UIButtonScale tweens
/// tweenTarget to the hover and pressed scales.
/// </summary>
public class UIButtonScale : MonoBehaviour
{
    [NonSerialized] public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;
}

/// <summary>Sends functionName to target (or its own object) on the chosen trigger.</summary>
public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

    [NonSerialized] public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren;

    protected virtual void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }
    protected virtual void OnDoubleClick() { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }

    protected virtual void OnHover(bool isOver)
    {
        if (!enabled) return;
        if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)) Send();
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (!enabled) return;
        if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
    }

    protected void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        GameObject t = target != null ? target : gameObject;
        if (includeChildren)
        {
            foreach (Transform tr in t.GetComponentsInChildren<Transform>())
                tr.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        }
        else t.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
