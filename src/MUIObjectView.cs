/*
 * Hosts a 3D preview model inside the UI. ShowObj parents the model and applies the configured
 * scale, depth and yaw. Once the Avatar component delivers its role object, it plays "attack2" and
 * then queues "idle". Dragging spins the model, and Clear destroys it at once.
 */
using UnityEngine;

public class MUIObjectView : MonoBehaviour
{
    GameObject goViewCurrent;
    public Light lightView;
    public Camera cameraRole;
    public Vector3 objScale = Vector3.one;
    public float ZValue = -100f;
    public float RoteY = 180f;
    public float PostionZ = -100f;


    public void ShowObj(GameObject goView, bool IsDestroyPlayIde)
    {
        if (cameraRole != null)
        {
            NGUITools.SetLayer(this.gameObject, 21);
        }
        goViewCurrent = goView;
        MNGUITools.AddChild(this.gameObject, goView);
        goView.transform.localScale = objScale;
        goView.transform.localPosition = new Vector3(0, 0, ZValue);
        goView.transform.localEulerAngles = new Vector3(0, RoteY, 0);

        UIFactory.SetViewLight(lightView);
        Avatar avarar = goView.GetComponent<Avatar>();
        if (IsDestroyPlayIde)
        {
            Destroy(goView.GetComponent<OnEnablePlayIdle>());
        }

        // The animation starts only when Avatar calls RoleObjOk back, not within ShowObj itself.
        avarar.GetRoleObj(this.RoleObjOk);
        
    }
    void RoleObjOk(GameObject aObj)
    {
        PublicAnimationPlayer.PlayAnimation(aObj.transform, "attack2", 1, 1);
        aObj.animation.PlayQueued("idle");
    }

    void OnDisable()
    {
    }

    public void Clear()
    {
        if (goViewCurrent != null)
        {
            // DestroyImmediate removes the model within the current frame; goViewCurrent itself is
            // not reset.
            DestroyImmediate(goViewCurrent);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (goViewCurrent != null)
        {
            // A horizontal drag of 10 turns the model by -10 degrees about Y.
            goViewCurrent.transform.Rotate(new Vector3(0, -1, 0) * delta.x);
        }
    }
}
