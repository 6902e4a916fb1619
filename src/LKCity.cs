/*
 * Drives a touch-controlled city view. A single touch that starts on the GoZoom camera moves
 * GoMoveTarget across the X/Z plane, and every frame that target is clamped to the Move bounds.
 * GoMoveCopy then eases toward the target with SmoothDamp, and its position is read back as Euler
 * angles to rotate GoMove. A two-finger pinch works in two steps: Update records the starting
 * finger distance, and on the next even frame LateUpdate turns the change in that distance into a
 * new GoZoomTarget. The camera's field of view eases toward that target after it is clamped to
 * ZoomMin..ZoomMax.
 */
using UnityEngine;

public class LKCity : MonoBehaviour {

    #region public
    public GameObject GoMove;
    public Vector3 InitRotation;
    public GameObject GoMoveCopy;

    public GameObject GoMoveTarget;
    public Camera GoZoom;

    public float GoZoomTarget;
    public float MoveMinX = -5;
    public float MoveMaxX = 25;

    public float MoveMinZ = -15;
    public float MoveMaxZ = 15;
    public float MoveXS = 33;

    public float InitZoom = 50;
    public float ZoomMin = 20;
    public float ZoomMax = 60;
    public float ZoomXS = 20;
    #endregion
    public float smoothTime = 0.3F;
    public float ZoomSmoothTime = 0.2F;

    // Use this for initialization
	void Start () {
        InitData();
	}

    /// <summary>
    /// 填充默认数据
    /// </summary>
    void InitData()
    {
        GoMove.transform.localRotation = Quaternion.Euler(InitRotation);
        // InitRotation is applied both as GoMove's Euler angles and as the copy's and target's
        // positions, because Update later treats the copy's localPosition as Euler angles; all
        // three therefore start in agreement and nothing jumps on the first frame.
        GoMoveCopy.transform.localPosition = InitRotation;

        GoMoveTarget.transform.localPosition = InitRotation;
        GoZoom.fieldOfView = InitZoom;
        GoZoomTarget = InitZoom;
    }
    void OnDrag(Vector2 delta)
    {
        if (UICamera.touchCount == 1)
        {
        }
    }
    /// <summary>
    /// SmoothDamp velocity state carried between frames, one field each for x, z and zoom.
    /// </summary>
    float XVelocitx;
    float ZVelocitz;
    float ZoomVelocit;

    float deltaPinch;
    float deltaPinchLast;
    private bool IsNext;
    /// <summary>
    /// IsLast starts true so that the first two-finger touch can record a baseline distance; IsNext
    /// then marks that a baseline is waiting for LateUpdate.
    /// </summary>
    bool IsLast = true;

	// Update is called once per frame
    void Update()
    {
        if (UICamera.touchCount == 1
            && UICamera.GetTouch(0).pressedCam == GoZoom )
        {
            // A vertical drag lowers x and a horizontal drag raises z, each scaled down by MoveXS,
            // and y is forced to 0; with MoveXS 33, a delta.y of 66 moves x by -2.
            GoMoveTarget.transform.localPosition = new Vector3(GoMoveTarget.transform.localPosition.x - UICamera.GetTouch(0).delta.y / MoveXS, 0,
                GoMoveTarget.transform.localPosition.z + UICamera.GetTouch(0).delta.x / MoveXS);
            
        }

        // A baseline is taken only when both touches began on GoZoom and no earlier baseline is
        // still pending.
        if (UICamera.touchCount > 1
            && IsLast
            && UICamera.GetTouch(0).pressedCam == GoZoom
            && UICamera.GetTouch(1).pressedCam == GoZoom
            )
        {
            
            IsLast = false;
            IsNext = true;
            deltaPinchLast = UnityEngine.Vector2.Distance(UICamera.GetTouch(0).pos, UICamera.GetTouch(1).pos);
        }
        
        // The clamps run every frame whatever the input, so changing the Move limits in the
        // inspector takes effect at once.
        if (GoMoveTarget.transform.localPosition.x < MoveMinX)
        {
            GoMoveTarget.transform.localPosition = new Vector3(MoveMinX, GoMoveTarget.transform.localPosition.y, GoMoveTarget.transform.localPosition.z);
        }
        if (GoMoveTarget.transform.localPosition.x > MoveMaxX)
        {
            GoMoveTarget.transform.localPosition = new Vector3(MoveMaxX, GoMoveTarget.transform.localPosition.y, GoMoveTarget.transform.localPosition.z);
        }
        if (GoMoveTarget.transform.localPosition.z < MoveMinZ)
        {
            GoMoveTarget.transform.localPosition = new Vector3(GoMoveTarget.transform.localPosition.x, GoMoveTarget.transform.localPosition.y, MoveMinZ);
        }
        if (GoMoveTarget.transform.localPosition.z > MoveMaxZ)
        {
            GoMoveTarget.transform.localPosition = new Vector3(GoMoveTarget.transform.localPosition.x, GoMoveTarget.transform.localPosition.y, MoveMaxZ);
        }

        if (GoZoomTarget < ZoomMin)
        {
            GoZoomTarget = ZoomMin;
        }
        if (GoZoomTarget > ZoomMax)
        {
            GoZoomTarget = ZoomMax;
        }
        // The copy trails the clamped target, which gives the drag its inertia; smoothTime is the
        // approximate time it takes to catch up.
        float a = Mathf.SmoothDamp(GoMoveCopy.transform.localPosition.x, GoMoveTarget.transform.localPosition.x, ref XVelocitx, smoothTime);
        float b = Mathf.SmoothDamp(GoMoveCopy.transform.localPosition.z, GoMoveTarget.transform.localPosition.z, ref ZVelocitz, smoothTime);
        GoMoveCopy.transform.localPosition = new Vector3(a, 0, b);

        // The copy's x and z become rotations about the X and Z axes. Slerp clamps its factor to
        // 1, so once Time.time passes 1/smoothTime (about 3.3 s at 0.3) GoMove takes the copy's
        // rotation exactly each frame.
        GoMove.transform.localRotation = Quaternion.Slerp(GoMove.transform.localRotation, Quaternion.Euler(GoMoveCopy.transform.localPosition), Time.time * smoothTime);

        float c = Mathf.SmoothDamp(GoZoom.fieldOfView, GoZoomTarget, ref ZoomVelocit, ZoomSmoothTime);

        GoZoom.fieldOfView = c;
    }
    void LateUpdate()
    {

        // Pinch zoom is measured only on even frames, after Update has set a baseline. The flags
        // are reset first, so the next Update can take a new baseline. A distance gain of 40 px
        // with ZoomXS 20 lowers GoZoomTarget by 2, which narrows the view.
        if (Time.frameCount % 2 == 0)
        {
            if (IsNext)
            {
                IsLast = true;
                IsNext = false;

                if (UICamera.touchCount > 1)
                {
                    deltaPinch = UnityEngine.Vector2.Distance(UICamera.GetTouch(0).pos, UICamera.GetTouch(1).pos) - deltaPinchLast;
                    if (deltaPinch != 0)
                    {
                        GoZoomTarget -= deltaPinch / ZoomXS;
                    }

                }
            }
        }
    }
}
