using UnityEngine;

/// <summary>
/// Puts a role model back to its idle animation each time it is enabled. The model is the
/// Avatar's body when the object carries an Avatar, else the object itself. Views that play their
/// own animation on the model remove this component.
/// </summary>
public class OnEnablePlayIdle : MonoBehaviour
{
    void OnEnable()
    {
        Avatar avatar = GetComponent<Avatar>();
        GameObject role = avatar != null && avatar.roleObj != null ? avatar.roleObj : gameObject;
        Animation ani = role.animation;
        if (ani != null)
        {
            ani.Play("idle");
        }
    }
}
