using UnityEngine;

/// <summary>
/// Row of an MUIList. SetItemObj binds the row to its element; a click goes to the owning panel.
/// </summary>
public class MListItem : MonoBehaviour
{
    public UILabel lableTitle;

    protected object itemObj;

    private MUIPanel panelParent;
    private bool isParentSet;

    /// <summary>
    /// Panel of the list the row belongs to (set by MUIList, else found among the parents).
    /// </summary>
    public MUIPanel PanelParent
    {
        get
        {
            if (!isParentSet)
            {
                isParentSet = true;
                panelParent = NGUITools.FindInParents<MUIPanel>(gameObject);
            }
            return panelParent;
        }
        set
        {
            isParentSet = true;
            panelParent = value;
        }
    }

    public virtual void Start()
    {
    }

    public virtual void SetItemObj(object obj)
    {
        itemObj = obj;
        DoActive(obj);
    }

    /// <summary>
    /// Shows the row and hands the element to its MBTListItem buttons.
    /// </summary>
    public void DoActive(object obj)
    {
        MNGUITools.ActiveObject(gameObject);
        foreach (MBTListItem bt in GetComponentsInChildren<MBTListItem>(true))
        {
            bt.ObjInfo = obj;
        }
    }

    public virtual void OnClick()
    {
        if (PanelParent != null)
        {
            PanelParent.OnClick(gameObject);
        }
    }
}
