// Part of the stand-in for NGUI: tweens (UITweener and TweenAlpha/Color/Position/Rotation/Scale/Width/Height/FOV).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the tweens. While enabled, each Update advances it by the frame's delta time (unscaled when
/// ignoreTimeScale, as by default; the delay first);
/// a Once tween that reaches its end applies the end value, disables itself and then fires onFinished
/// and eventReceiver.callWhenFinished. Loop and PingPong keep going.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public AnimationCurve animationCurve;
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public bool steeperCurves;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    [NonSerialized] public GameObject eventReceiver;
    public string callWhenFinished;

    bool mStarted;
    float mDelayLeft;
    float mFactor;
    float mDirection = 1f;

    /// <summary>Progress 0..1 per second (sign = direction).</summary>
    public float amountPerDelta => (duration > 0f ? 1f / duration : 1000f) * mDirection;

    public float tweenFactor { get => mFactor; set => mFactor = Mathf.Clamp01(value); }

    /// <summary>1 playing forward, -1 playing in reverse.</summary>
    public int direction => mDirection < 0f ? -1 : 1;

    protected virtual void Update()
    {
        float dt = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= dt;
            if (mDelayLeft > 0f) return;
            dt = -mDelayLeft;
            mDelayLeft = 0f;
        }

        mFactor += (duration > 0f ? dt / duration : float.PositiveInfinity) * mDirection;
        const float eps = 1e-5f;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
            else if (mFactor < 0f) mFactor += Mathf.Ceil(-mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mDirection = -mDirection; }
            else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mDirection = -mDirection; }
        }

        if (style == Style.Once && (mDirection > 0f ? mFactor >= 1f - eps : mFactor <= eps))
        {
            mFactor = mDirection > 0f ? 1f : 0f;
            Sample(mFactor, true);
            enabled = false;
            Finish();
        }
        else Sample(mFactor, false);
    }

    /// <summary>Fires the finished callbacks once: onFinished (one-shot ones dropped), then callWhenFinished.</summary>
    void Finish()
    {
        UITweener prev = current;
        current = this;
        try
        {
            if (onFinished != null && onFinished.Count > 0)
            {
                List<EventDelegate> run = onFinished;
                onFinished = new List<EventDelegate>();
                EventDelegate.Execute(run);
                foreach (EventDelegate d in run)
                    if (d != null && !d.oneShot) EventDelegate.Add(onFinished, d, false);
            }
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
        finally { current = prev; }
    }

    public void SetOnFinished(EventDelegate.Callback del) => EventDelegate.Set(onFinished, del);
    public void SetOnFinished(EventDelegate del) => EventDelegate.Set(onFinished, del);
    public void AddOnFinished(EventDelegate.Callback del) => EventDelegate.Add(onFinished, del);
    public void AddOnFinished(EventDelegate del) => EventDelegate.Add(onFinished, del);
    public void RemoveOnFinished(EventDelegate del) { EventDelegate.Remove(onFinished, del); }

    /// <summary>Applies the value at factor (0..1) after easing.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float v = Mathf.Clamp01(factor);
        // The eased factor goes straight to OnUpdate, and animationCurve is never read. NGUI also
        // runs the factor through animationCurve when one is set.
        OnUpdate(Ease(v), isFinished);
    }

    float Ease(float f)
    {
        const float halfPi = (float)(Math.PI * 0.5);
        switch (method)
        {
            case Method.EaseIn:
                f = 1f - (float)Math.Sin(halfPi * (1f - f));
                if (steeperCurves) f *= f;
                return f;
            case Method.EaseOut:
                f = (float)Math.Sin(halfPi * f);
                if (steeperCurves) f = 1f - (1f - f) * (1f - f);
                return f;
            case Method.EaseInOut:
                // steeperCurves has no effect on EaseInOut in this stub, though NGUI steepens that
                // method as well.
                return 0.5f - 0.5f * (float)Math.Cos(Math.PI * f);
            case Method.BounceIn:
                return 1f - Bounce(1f - f);
            case Method.BounceOut:
                return Bounce(f);
            default:
                return f;
        }
    }

    static float Bounce(float t)
    {
        // Three shrinking hops that settle at 1.
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }

    /// <summary>Plays towards the end (forward) or the start; a stopped tween restarts its delay.</summary>
    public void Play(bool forward = true)
    {
        // Unlike NGUI, which runs an Update at once when Play is called, this stub samples nothing
        // until the next frame's Update.
        mDirection = forward ? 1f : -1f;
        if (!enabled) { mStarted = false; enabled = true; }
    }

    public void PlayForward() => Play(true);
    public void PlayReverse() => Play(false);

    /// <summary>Reverses the direction and plays.</summary>
    public void Toggle()
    {
        if (mFactor > 0f) mDirection = -mDirection;
        else mDirection = 1f;
        if (!enabled) { mStarted = false; enabled = true; }
    }

    /// <summary>Back to the start of the current direction (delay again), showing that value.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    public virtual void SetStartToCurrentValue() { }
    public virtual void SetEndToCurrentValue() { }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>The tween T of go (added if missing), restarted forward over duration as a Once tween.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp != null && comp.tweenGroup != 0)
        {
            comp = null;
            foreach (T t in go.GetComponents<T>()) if (t != null && t.tweenGroup == 0) { comp = t; break; }
        }
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.style = Style.Once;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.enabled = true;
        return comp;
    }

    /// <summary>Shared end of the Begin helpers: a zero duration jumps to the end at once.</summary>
    protected static void BeginEnd(UITweener comp, float duration)
    {
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
    }
}

public class TweenAlpha : UITweener
{
    [Range(0f, 1f)] public float from = 1f;
    [Range(0f, 1f)] public float to = 1f;

    UIRect mRect;
    float mFallback = 1f;

    UIRect Rect
    {
        get
        {
            if (mRect == null)
            {
                mRect = GetComponent<UIRect>();
                if (mRect == null) mRect = GetComponentInChildren<UIRect>();
            }
            return mRect;
        }
    }

    /// <summary>Alpha of the widget or panel of this object (or the first one below it).</summary>
    public float value
    {
        get { UIRect r = Rect; return r != null ? r.alpha : mFallback; }
        set { UIRect r = Rect; if (r != null) r.alpha = value; else mFallback = value; }
    }

    [Obsolete("Use value")] public float alpha { get => value; set => this.value = value; }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        BeginEnd(comp, duration);
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    Color mFallback = Color.white;

    /// <summary>Colour of the widget of this object.</summary>
    public Color value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : mFallback; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; else mFallback = value; }
    }

    [Obsolete("Use value")] public Color color { get => value; set => this.value = value; }

    protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = Begin<TweenColor>(go, duration);
        comp.from = comp.value;
        comp.to = color;
        BeginEnd(comp, duration);
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    [HideInInspector] public bool worldSpace;

    /// <summary>localPosition, or position when worldSpace.</summary>
    public Vector3 value
    {
        get => worldSpace ? transform.position : transform.localPosition;
        set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
    }

    [Obsolete("Use value")] public Vector3 position { get => value; set => this.value = value; }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.worldSpace = false;
        comp.from = comp.value;
        comp.to = pos;
        BeginEnd(comp, duration);
        return comp;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.worldSpace = worldSpace;
        comp.from = comp.value;
        comp.to = pos;
        BeginEnd(comp, duration);
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool quaternionLerp;

    public Quaternion value
    {
        get => transform.localRotation;
        set => transform.localRotation = value;
    }

    [Obsolete("Use value")] public Quaternion rotation { get => value; set => this.value = value; }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = quaternionLerp
            ? Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), factor)
            : Quaternion.Euler(new Vector3(
                Mathf.Lerp(from.x, to.x, factor),
                Mathf.Lerp(from.y, to.y, factor),
                Mathf.Lerp(from.z, to.z, factor)));
    }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = Begin<TweenRotation>(go, duration);
        comp.from = comp.value.eulerAngles;
        comp.to = rot.eulerAngles;
        BeginEnd(comp, duration);
        return comp;
    }

    /// <summary>This game's NGUI also takes the target as Euler angles.</summary>
    public static TweenRotation Begin(GameObject go, float duration, Vector3 eulerAngles)
    {
        TweenRotation comp = Begin<TweenRotation>(go, duration);
        comp.from = comp.value.eulerAngles;
        comp.to = eulerAngles;
        BeginEnd(comp, duration);
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value.eulerAngles; }
    public override void SetEndToCurrentValue() { to = value.eulerAngles; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    public bool updateTable;

    UITable mTable;

    public Vector3 value
    {
        get => transform.localScale;
        set => transform.localScale = value;
    }

    [Obsolete("Use value")] public Vector3 scale { get => value; set => this.value = value; }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
        if (updateTable)
        {
            if (mTable == null)
            {
                mTable = NGUITools.FindInParents<UITable>(gameObject);
                if (mTable == null) { updateTable = false; return; }
            }
            mTable.repositionNow = true;
        }
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        BeginEnd(comp, duration);
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}

public class TweenWidth : UITweener
{
    public int from = 100;
    public int to = 100;
    public bool updateTable;

    public int value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.width : 0; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.width = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.RoundToInt(from * (1f - factor) + to * factor);
        if (updateTable) { UITable t = NGUITools.FindInParents<UITable>(gameObject); if (t != null) t.repositionNow = true; }
    }

    public static TweenWidth Begin(UIWidget widget, float duration, int width)
    {
        TweenWidth comp = Begin<TweenWidth>(widget.gameObject, duration);
        comp.from = widget.width;
        comp.to = width;
        BeginEnd(comp, duration);
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}

public class TweenHeight : UITweener
{
    public int from = 100;
    public int to = 100;
    public bool updateTable;

    public int value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.height : 0; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.height = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.RoundToInt(from * (1f - factor) + to * factor);
        if (updateTable) { UITable t = NGUITools.FindInParents<UITable>(gameObject); if (t != null) t.repositionNow = true; }
    }

    public static TweenHeight Begin(UIWidget widget, float duration, int height)
    {
        TweenHeight comp = Begin<TweenHeight>(widget.gameObject, duration);
        comp.from = widget.height;
        comp.to = height;
        BeginEnd(comp, duration);
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}

public class TweenFOV : UITweener
{
    public float from = 45f;
    public float to = 45f;

    public float value
    {
        get { Camera c = GetComponent<Camera>(); return c != null ? c.fieldOfView : 0f; }
        set { Camera c = GetComponent<Camera>(); if (c != null) c.fieldOfView = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

    public static TweenFOV Begin(GameObject go, float duration, float to)
    {
        TweenFOV comp = Begin<TweenFOV>(go, duration);
        comp.from = comp.value;
        comp.to = to;
        BeginEnd(comp, duration);
        return comp;
    }
}
