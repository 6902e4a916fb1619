/*
 * Shows a sprite that pops in over a target and then rises and fades. SpawnAt attaches it to a
 * target and parent, and Init sets the sprite and color. Upper starts a 0.2-second
 * scale-and-fade-in whose finish message calls StartUpper, which sets up the rise and the
 * fade-out. From Upper on, LateUpdate keeps the sprite horizontally over the target each frame.
 */
using UnityEngine;

public class UIFloatSprite : UIBaseFloat
{
    public UISprite uSprite;

    public override void Start()
    {
        base.Start();        
    }
    private void LateUpdate()
    {
        InitCamera();
        if (FollowTarget)
        {
            Following();
        }
    }
    private void Following()
    {
        InitCamera();
        // Projects the target's world position through the scene camera to screen space, then back
        // into the UI camera's world space.
        Vector3 greenBarPos = targetCameral.WorldToScreenPoint(target.transform.position);
        Vector3 pos = uiCamera.ScreenToWorldPoint(greenBarPos);
        pos.z = 0;
        Vector3 transformPos = transform.position;
        // Only x comes from the target and z is flattened to 0; y is kept so the upward tween
        // still controls the height.
        transformPos.Set(pos.x, transform.position.y, pos.z);
        transform.position = transformPos;
    }

    public void SpawnAt(GameObject target,Transform parent)
    {
        Target=target;
        // Assigning transform.parent keeps the world transform and so changes localScale; the
        // scale read before reparenting is written back after it.
        Vector3 scale=transform.localScale;
        transform.parent = parent;
        Size=scale;
        // Sizes the widget to the sprite's native pixel size.
        uSprite.MakePixelPerfect();
    }
    
    /// <summary>
    /// 上浮
    /// </summary>
    public override void Upper()
    {
        // Pop-in: the scale shrinks from 3x to 1x while alpha goes from 0 to 1, both over 0.2
        // seconds.
        TweenScale tween=gameObject.AddComponent<TweenScale>();
        tween.from=Vector3.one*3;
        tween.to=Vector3.one;
        tween.duration=0.2f;

        MTweenAlpha tweenAlpha=gameObject.AddComponent<MTweenAlpha>();
        tweenAlpha.from = 0;
        tweenAlpha.to = 1;
        tweenAlpha.duration = tween.duration;
        tweenAlpha.eventReceiver = gameObject;
        // When the alpha tween finishes it sends the StartUpper message to this object, so the
        // rise begins only after the pop-in.
        tweenAlpha.callWhenFinished = "StartUpper";

        FollowTarget=true;
    }

    /// <summary>
    /// 开始上浮
    /// </summary>
    void StartUpper()
    {
        TweenPosition tween=TweenPosition;
        // The rise waits 0.5 s, then moves 100 local units up over 2 s, ending at 2.5 s; the
        // fade-out runs from 1.5 s to 3.5 s, ending one second after the rise.
        tween.delay=0.5f;
        tween.duration = 2;
        tween.from = transform.localPosition;
        tween.to = transform.localPosition + Vector3.up * 100;
        
        MTweenAlpha tweenAlpha = gameObject.AddComponent<MTweenAlpha>();
        tweenAlpha.delay = 1.5f;
        tweenAlpha.duration = 2;
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;        
    }


    public void DestroyMe()
    {
        Destroy(gameObject);        
    }

    public void Init(string name,Color color)
    {
        SpriteName=name;
        SpriteColor=color;
    }

    #region  属性

    public Vector3 Size
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    public Color SpriteColor
    {
        set { uSprite.color=value; }
        get { return uSprite.color; }
    }

    public string SpriteName
    {
        get { return uSprite.spriteName; }
        set
        {
            uSprite.spriteName = value;
            // Resizing after each name change keeps the widget at the new sprite's native size.
            uSprite.MakePixelPerfect();
        }
        
    }
    #endregion
}
