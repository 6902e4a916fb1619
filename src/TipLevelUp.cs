/*
 * Shows the current role level whenever the object is enabled, and deactivates the object when
 * MoveOver is received.
 */
using UnityEngine;

public class TipLevelUp : UnityEngine.MonoBehaviour 
{
    public UILabel level;

    void OnEnable()
    {
        level.text = MRoleInfo.RoleCurrent.RoleLevel.ToString();
    }

    void MoveOver()
    {
        MNGUITools.DeActiveObject(this.gameObject);
    }
}
