/*
 * Dragging spins the first child around the vertical axis by the horizontal drag, unless Lua takes
 * over; for example, a delta.x of 10 turns it -10 degrees.
 */
using UnityEngine;

public class MRoleModelView : MonoBehaviour
{
    static public string ModuleName = "mrolemodelview_lua";

    void OnDrag(Vector2 delta)
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnDrag", new object[] { gameObject, delta })) return;

        if (transform.GetChildCount() > 0)
        {
            transform.GetChild(0).transform.Rotate(new Vector3(0, -1, 0) * delta.x);
        }
    }
}
