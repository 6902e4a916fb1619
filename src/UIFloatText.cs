/*
 * Shows a text label placed above a target's rendered bounds, which then floats upward and
 * destroys itself. A caller sets Target, which also calls InitRender, and SpawnAt parents the
 * label. Text picks the font and color, ChangePosition puts the label above the renderer's top,
 * and Upper starts the rise. The position tween's finish message calls DestroyMe. While the label
 * rises, LateUpdate keeps it horizontally over the target.
 */
using UnityEngine;

public class UIFloatText : UIBaseFloat
{
    public UILabel uLabel;

    public override void Start()
    {
    }

    /// <summary>
    /// Backs FollowTarget and stays false until Upper runs, so the label does not track the target
    /// before then.
    /// </summary>
    bool isActive;

    public bool FollowTarget
    {
        get { return isActive; }
        set
        {
            isActive = value;
        }
    }

    private void LateUpdate()
    {

        if (FollowTarget)
        {
            FollowingUpper();
        }
    }

    private void FollowingUpper()
    {
        // Same projection as the sprite version: from the target's world position to the screen
        // through the scene camera, then into UI space. x follows the target, y is left to the
        // tween, and z is 0.
        InitCamera();
        Vector3 greenBarPos = targetCameral.WorldToScreenPoint(target.transform.position);
        Vector3 pos = uiCamera.ScreenToWorldPoint(greenBarPos);
        pos.z = 0;
        Vector3 transformPos = transform.position;
        transformPos.Set(pos.x, transform.position.y, pos.z);
        transform.position = transformPos;
    }

    public void SpawnAt(GameObject target,Transform parent)
    {
        Target=target;
        // Reparenting changes localScale, so the scale read before it is restored through Size.
        Vector3 scale=transform.localScale;
        transform.parent = parent;
        Size=scale;
    }

    public TweenPosition TweenPosition
    {
        get
        {
            // Reuses an existing TweenPosition or adds one. Every access points its finish message
            // at DestroyMe, so setting up the rise also schedules the destroy.
            TweenPosition tween = GetComponent<TweenPosition>();
            if (tween == null)
                tween = gameObject.AddComponent<TweenPosition>();
            tween.eventReceiver = gameObject;
            tween.callWhenFinished = "DestroyMe";

            return tween;
        }
        set
        {

        }
    }

    /// <summary>
    /// 上浮
    /// </summary>
    public void Upper()
    {
        TweenPosition tween=TweenPosition;
        // Waits 1 s, then rises 100 local units over 2 s, after which DestroyMe runs.
        tween.delay = 1;
        tween.duration = 2;
        tween.from = transform.localPosition;
        tween.to = transform.localPosition + Vector3.up * 100;
        FollowTarget=true;
    }
    
    public void DestroyMe()
    {
        Destroy(gameObject);        
    }

    public GameObject Target
    {
        get { return target;}
        set 
        {
            target = value;
            // InitRender runs on every assignment, and ChangePosition later reads render.bounds.
            InitRender(target);
        }
    }

    public void Init(string name,Color color)
    {
        // Only the text is passed on; the Text setter chooses the font and, for signed values, the
        // color.
        Text=name;
    }

    public void ChangePosition()
    {
        InitCamera();

        GameObject go = Target;
        // The top is the renderer's bounds max y at the target's x and z; for a target at (2,0,5)
        // with a max y of 1.8, worldTop is (2,1.8,5).
        bdParent = render.bounds;

        Vector3 worldTop=Vector3.zero;
        Vector3 screenPos=Vector3.zero;
        worldTop = new Vector3(go.transform.position.x, bdParent.max.y, go.transform.position.z);

        screenPos = targetCameral.WorldToScreenPoint(worldTop);
        Vector3 pos = uiCamera.ScreenToWorldPoint(screenPos);
        pos.z = 0;
        // Moves the label itself, not this object, to the projected top point, with z set to 0.
        uLabel.transform.position = pos;
    }

    #region  属性

    public Vector3 Size
    {
        get { return uLabel.transform.localScale; }
        set { uLabel.transform.localScale = value; }
    }

    public Color TextColor
    {
        set  { uLabel.color=value;   }
        get { return uLabel.color;  }
    }

    public string Text
    {
        get { return uLabel.text ; }
        set 
        { 
            string strValue=value;
            // Signed values such as "-25" or "+10" use number font 6 and are shown as given, red
            // for minus and green for plus; any other text uses font 5 and goes through
            // FactoryNGUI.GetString.
            if(strValue.StartsWith("-")||strValue.StartsWith("+"))
            {
                uLabel.font = FactoryNGUI.GetFontNums(6);
                uLabel.text = strValue;
                if (strValue.StartsWith("-"))
                {                    
                    uLabel.color = Color.red;
                }
                else
                {
                    uLabel.color = Color.green;
                }
            }
            else 
            {
                uLabel.font = FactoryNGUI.GetFontNums(5);
                uLabel.text = FactoryNGUI.GetString(strValue);
            }
            uLabel.MakePixelPerfect();
            // MakePixelPerfect has just set the label's natural scale, so the 0.2 s scale tween is
            // aimed at that scale and the pop ends at the label's proper size.
            TweenScale tweens=uLabel.GetComponent<TweenScale>();
            if(tweens==null)
            {
               tweens= uLabel.gameObject.AddComponent<TweenScale>();
            }
            tweens.to = uLabel.transform.localScale;
            tweens.duration = 0.2f;
        }
    }
    #endregion
}
