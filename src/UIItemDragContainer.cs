using UnityEngine;

/// <summary>
/// Drag-and-drop of items between slots. DragObject is the item being dragged; CusorObj the
/// object that follows the pointer while dragging.
/// </summary>
public class UIItemDragContainer : MonoBehaviour
{
    public static object DragObject;

    private GameObject goCusor;

    public GameObject CusorObj
    {
        get { return goCusor; }
        set { goCusor = value; }
    }

    /// <summary>
    /// The item dragged from goSource was dropped on goTarget: the source removes it (message
    /// RemoveItem with the target).
    /// </summary>
    public static void SendRemoveItem(GameObject goSource, GameObject goTarget)
    {
        if (goSource != null)
        {
            goSource.SendMessage("RemoveItem", goTarget, SendMessageOptions.DontRequireReceiver);
        }
        DragObject = null;
        MUICursor.Clear();
    }
}
