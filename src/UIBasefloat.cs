/*
 * Keeps a UI float element positioned over a 3D target. Start or the Target setter finds the
 * target's renderer and caches its bounds and cameras. Positions come from projecting world points
 * through the target camera to the screen and back through the float camera. Upper queues a rise
 * and turns on following, which keeps x on the target while the tween moves y.
 */
using UnityEngine;

public class UIBaseFloat : MonoBehaviour
{
    protected Camera targetCameral;
    protected Camera uiCamera;
    protected GameObject uPanel;
    public GameObject target;
    protected Bounds bdParent;
    protected Renderer render;
    protected bool flag;
    protected bool isFollowTarget;
    /// <summary>
    /// Falls back to the shared float root when no panel was set, then binds to the target, or to
    /// this object if there is no target.
    /// </summary>
    public virtual void Start()
    {
        if (uPanel == null)
        {
            uPanel = FactoryNGUI.FloatRoot;
        }
        NGUITools.SetActive(gameObject, true);
        InitRender(target != null ? target : gameObject);
    }

    public void InitRender(GameObject go)
    {
        target = go;
        render = MNGUITools.GetRender(go);
        // Without a renderer the component disables itself, so LateUpdate stops and no bounds are
        // cached.
        if (render == null)
        {
            enabled = false;
            return;
        }
        bdParent = render.bounds;
        InitCamera();
    }

    public bool FollowTarget
    {
        get { return isFollowTarget; }
        set
        {
            isFollowTarget = value;
        }
    }

    /// <summary>
    /// Reuses an existing TweenPosition or adds one; each read sets it to send "DestroyMe" to this
    /// object when it finishes. The setter ignores values.
    /// </summary>
    public TweenPosition TweenPosition
    {
        get
        {
            TweenPosition tp = GetComponent<TweenPosition>();
            if (tp == null)
            {
                tp = gameObject.AddComponent<TweenPosition>();
            }
            tp.eventReceiver = gameObject;
            tp.callWhenFinished = "DestroyMe";
            return tp;
        }
        set
        {
        }
    }

    public void SpawnAt(GameObject target)
    {
        // Goes through the Target setter so the renderer and cameras are rebound.
        Target = target;  
    }

    public GameObject Target
    {
        get
        {
            return target;
        }
        set
        {
            target = value;
            InitRender(target);
        }
    }

    public virtual void Upper()
    {
        TweenPosition tp = this.TweenPosition;
        // Rises 100 units over 2 s after a 1.5 s wait.
        tp.delay = 1.5f;
        tp.duration = 2f;
        tp.from = this.transform.localPosition;
        tp.to = this.transform.localPosition + Vector3.up * 100;
        FollowTarget = true;
    }

    void LateUpdate()
    {
        if (FollowTarget)
        {
            FollowingUpper();
        }
    }

    void FollowingUpper()
    {
        InitCamera();
        // Cameras are looked up again each frame, so following begins once one is found.
        if (target == null || targetCameral == null)
        {
            return;
        }

        // Only x comes from the target; y is kept so the rise tween's vertical motion is not
        // overwritten.
        Vector3 uiPos = targetCameral.WorldToScreenPoint(target.transform.position);
        Vector3 uiPos2 = uiCamera.ScreenToWorldPoint(uiPos);
        uiPos2.z = 0;
        transform.position = new Vector3(uiPos2.x, transform.position.y, uiPos2.z);
    }

    public void ChangePosition()
    {
        InitCamera();
        GameObject go = Target;
        // Needs render to be set by InitRender; the bounds are read again because the target may
        // have moved.
        bdParent = render.bounds;

        // Uses the target's x and z, with the top of its renderer bounds as the height.
        Vector3 uiPosTarget = new Vector3(go.transform.position.x, bdParent.max.y, go.transform.position.z);
        
        Vector3 uiPos2D = targetCameral.WorldToScreenPoint(uiPosTarget);
        Vector3 uiPos = uiCamera.ScreenToWorldPoint(uiPos2D);
        uiPos.z = 0;
        transform.position = uiPos;
    }



    public void InitCamera()
    {
        if (targetCameral == null && target != null)
        {
            // Looks up the camera for the target's layer only once; later layer changes are not
            // picked up.
            targetCameral = MNGUITools.FindCameraForLayer(target.layer);
        }

        if (uiCamera == null)
        {
            uiCamera = FactoryNGUI.GetInstance().floatCamera;
        }
    }

    public Vector3 PointGoScreen(bool isTop)
    {
        InitCamera();
        // Requires render to be set. This uses this object's x and z with the top or bottom of the
        // target's bounds, where TargetPointGoScreen uses the target's x and z.
        bdParent = render.bounds;
        if (targetCameral == null)
        {
            // Vector3.zero means no target camera was found.
            return Vector3.zero;
        }

        Vector3 uiPosTarget;
        Vector3 v3;
        if (isTop)
        {

            uiPosTarget = new Vector3(transform.position.x, bdParent.max.y, transform.position.z);
        }
        else
        {
            uiPosTarget = new Vector3(transform.position.x, bdParent.min.y, transform.position.z);
        }
        v3 = targetCameral.WorldToScreenPoint(uiPosTarget);
        return v3;
    }

    /// <summary>
    /// Returns the screen point at the top or bottom of the target's bounds, or Vector3.zero if the
    /// renderer or camera is missing.
    /// </summary>
    public Vector3 TargetPointGoScreen(bool isTop)
    {
        InitCamera();
        if (render == null)
        {
            return Vector3.zero;
        }
        bdParent = render.bounds;
        if (targetCameral == null)
        {
            return Vector3.zero;
        }

        Vector3 uiPosTarget;
        Vector3 v3;
        if (isTop)
        {

            uiPosTarget = new Vector3(target.transform.position.x, bdParent.max.y, target.transform.position.z);
        }
        else
        {
            uiPosTarget = new Vector3(target.transform.position.x, bdParent.min.y, target.transform.position.z);
        }
        v3 = targetCameral.WorldToScreenPoint(uiPosTarget);
        return v3;
    }
}
