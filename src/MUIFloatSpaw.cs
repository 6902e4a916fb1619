/*
 * Base for floating UI tips. A spawner calls SpawnAt to place the tip over a world object, then
 * SetFloatObj, which subclasses override to fill widgets and queue tweens through Upper, Down,
 * Scale and AlphaOut. The AlphaOut forms that report completion end in AlphaOutCompleted, which
 * releases the prefab icon and destroys the object.
 */
using System;
using System.Linq;
using UnityEngine;

public class MUIFloatSpaw : MUIButton ,IFloatSpaw
{
    /// <summary>
    /// Extra delay added to every tween this class creates, so one value staggers a whole tip.
    /// </summary>
    public float fDelay;

    public UnityEngine.Vector3 vPosTargetScreen = Vector3.zero;

    /// <summary>
    /// Name passed to UIFactory.DestoryIcon when the tip finishes fading.
    /// </summary>
    public string ProfabName;

    public Camera CameralTarget;  

    public GameObject Target;

    /// <summary>
    /// Screen-pixel offsets from the target: the height offset moves the tip up and the width
    /// offset moves it left.
    /// </summary>
    public int iHeightOffSet;
    public int iWidthOffSet;   
    private bool isFollow;

    public bool IsUpdate = false;

    private Camera CameraUI
    {
        get
        {
            return UIFactory.Instance.CameraUINormal;
        }
    }

    /// <summary>
    /// The fields must be set before InitPosition, which reads all three.
    /// </summary>
    public virtual void SpawnAt(GameObject target,Camera targetCamera,int iHeight)
    {
        iHeightOffSet = iHeight;
        CameralTarget = targetCamera;
        Target = target;
        InitPosition();
    }


    public virtual void SetFloatObj(object objData)
    {

    }

    public bool IsFollowTarget
    {
        get { return isFollow; }
        // Turning following off leaves IsUpdate true, but LateUpdate still checks this flag.
        set
        {
            isFollow = value;
            if (value)
            {
                IsUpdate = true;
            }
        }
    }


    /// <summary>
    /// from and to are read from localPosition at call time: at y 10 with yUp 20, the tween runs
    /// from 10 to 30. Each call adds another TweenPosition.
    /// </summary>
    public virtual void Upper(float delay,float duration,int yUp,EventDelegate delegFinish)
    {
        delay += this.fDelay;

        var pos = gameObject.AddComponent<TweenPosition>();
        pos.delay = delay;
        pos.duration = duration;
        pos.from = transform.localPosition;
        pos.to = transform.localPosition + Vector3.up * yUp;
        if (delegFinish != null)
        {
            pos.AddOnFinished(delegFinish);
        }
    }

    public virtual void Down(float delay, float duration, int yDown, EventDelegate delegFinish)
    {
        delay += this.fDelay;

        var pos = gameObject.AddComponent<TweenPosition>();
        pos.delay = delay;
        pos.duration = duration;
        pos.from = transform.localPosition;
        pos.to = transform.localPosition + Vector3.down * yDown;
        if (delegFinish != null)
        {
            pos.AddOnFinished(delegFinish);
        }
    }

    public virtual void Scale(Vector3 vFrom,Vector3 vTo,float delay,float duration, EventDelegate delegFinish)
    {
        delay += this.fDelay;

        TweenScale ts = gameObject.AddComponent<TweenScale>();
        ts.from = vFrom;
        ts.to = vTo;
        ts.delay = delay;
        ts.duration = duration;

        if (delegFinish != null)
        {
            ts.AddOnFinished(delegFinish);
        }
    }

    public virtual void AlphaIn(float delay, float duration, EventDelegate delegFinish)
    {
        delay += this.fDelay;

        TweenAlpha ta = gameObject.AddComponent<TweenAlpha>();
        ta.from = 0;
        ta.to = 1;
        ta.delay = delay;
        ta.duration = duration;
        if (delegFinish != null)
        {
            ta.AddOnFinished(delegFinish);
        }
    }

    public virtual void AlphaOut(float delay,float duration)
    {
        delay += this.fDelay;
        // Every UIWidget under this object, including the object itself, fades from its current
        // alpha with the same timing.
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
        int iI = 0;
        foreach (var child in widgets)
        {
            TweenAlpha ta = child.gameObject.AddComponent<TweenAlpha>();
            ta.from = child.alpha;
            ta.to = 0;
            ta.delay = delay;
            ta.duration = duration;
            // Only the first widget's tween gets AlphaOutCompleted, so destruction follows that
            // one fade. With no widgets, nothing is destroyed.
            if (iI <= 0)
            {
                ta.AddOnFinished(new EventDelegate(AlphaOutCompleted));
            }
            iI++;
        }
    }

    /// <summary>
    /// del is added before AlphaOutCompleted, so it runs before the object is destroyed.
    /// </summary>
    public virtual void AlphaOut(float delay, float duration, EventDelegate.Callback del)
    {
        delay += this.fDelay;

        TweenAlpha ta = gameObject.AddComponent<TweenAlpha>();
        ta.from = 1;
        ta.to = 0;
        ta.delay = delay;
        ta.duration = duration;
        if (del != null)
        {
            ta.AddOnFinished(del);
        }
        ta.AddOnFinished(new EventDelegate(AlphaOutCompleted));
    }

    /// <summary>
    /// Fades only goAlpha and never calls AlphaOutCompleted, so the tip is not destroyed.
    /// </summary>
    public virtual void AlphaOut(GameObject goAlpha, float delay, float duration, EventDelegate.Callback del)
    {
        delay += this.fDelay;

        TweenAlpha ta = goAlpha.AddComponent<TweenAlpha>();
        ta.from = 1;
        ta.to = 0;
        ta.delay = delay;
        ta.duration = duration;
        if (del != null)
        {
            ta.AddOnFinished(del);
        }
    }

    public void AlphaOutCompleted()
    {
        UIFactory.Instance.DestoryIcon(ProfabName);
        GameObject.DestroyObject(gameObject);
    }

    public void OnDestroy()
    {
        if (!IsKeepAtlas)
        {
            UIFactory.ClearSpriteUIAtlas(gameObject);
        }

        // Lets Lua code react to each tip's destruction.
        Game.Instance.CallLuaCommonDeal("MUIFloatSpawDestroy", gameObject);
    }

    public virtual void InitPosition()
    {
        if (Target == null) { return; }
        // Projects the target to screen pixels, then applies the offsets: screen (400, 300) with
        // height 50 and width 10 gives (390, 350). Screen depth is kept here, while
        // FollowingTarget sets it to zero.
        vPosTargetScreen = CameralTarget.WorldToScreenPoint(Target.transform.position);
        vPosTargetScreen.y += iHeightOffSet;
        vPosTargetScreen.x -= iWidthOffSet;

        Vector3 v3 = CameraUI.ScreenToWorldPoint(vPosTargetScreen);
        v3.z = 0f;

        transform.position = v3;
    }

    public virtual void FollowingTarget()
    {
        if (Target == null) { return; }
        vPosTargetScreen = CameralTarget.WorldToScreenPoint(Target.transform.position);
        vPosTargetScreen.y += iHeightOffSet;
        vPosTargetScreen.x -= iWidthOffSet;
        vPosTargetScreen.z = 0f;

        Vector3 v3 = CameraUI.ScreenToWorldPoint(vPosTargetScreen);
        v3.z = 0f;

        transform.position = v3;
    }

    void LateUpdate()
    {
        // Following runs only when both IsUpdate and IsFollowTarget are true.
        if (!IsUpdate) return;

        if (IsFollowTarget)
        {
            FollowingTarget();
        }
    }
}

/// <summary>
/// Bundles the arguments for spawning a tip: the target and its camera, the payload for
/// SetFloatObj, the prefab name, the height offset and the delay.
/// </summary>
public class MUIFloatSpawInfo
{
    public GameObject goTarget;
    public Camera cTaget;
    public System.Object objInfo;    
    public string sFloatProfab;   
    public int iHeightOff;    
    public float delay;
}
