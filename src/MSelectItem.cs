using UnityEngine;

/// <summary>
/// Item of an MUISelected group (tab, menu entry, selectable row). A click selects it in its
/// group; DoSelected draws the state and OnSelected reacts to it.
/// </summary>
public class MSelectItem : MonoBehaviour
{
    public UISprite spriteBG;

    /// <summary>
    /// Background shown while the item is selected.
    /// </summary>
    public GameObject goButtonBG;

    public bool isDisable;

    /// <summary>
    /// Name reported to the group; the object's name when empty.
    /// </summary>
    public string ItemName;

    private MUISelected mSelected;

    /// <summary>
    /// Group of the item, found among the parents unless set.
    /// </summary>
    public MUISelected selected
    {
        get
        {
            if (mSelected == null)
            {
                mSelected = NGUITools.FindInParents<MUISelected>(gameObject);
            }
            return mSelected;
        }
        set { mSelected = value; }
    }

    public virtual void OnClick()
    {
        if (isDisable)
        {
            DoDisableTip();
            return;
        }
        if (selected != null)
        {
            selected.Selected(string.IsNullOrEmpty(ItemName) ? name : ItemName);
        }
    }

    public virtual void DoSelected(bool isSelectd)
    {
        if (goButtonBG != null)
        {
            NGUITools.SetActive(goButtonBG, isSelectd);
        }
    }

    public virtual void OnSelected(bool isSelectd)
    {
    }

    public void DoDisableTip()
    {
        UIFactory.Instance.FunctionNull();
    }
}
