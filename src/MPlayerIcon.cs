/*
 * A selectable role cell in a table that also takes part in drag and drop. PickUp publishes the
 * role as UIItemDragContainer.DragObject and dims the icon, and StopDrag restores full alpha.
 * DropItem decides whether to accept the dragged role, and RemoveItem takes a slot number from the
 * target's MPointZhen. isContener marks a cell that receives roles rather than one that hands them
 * out. Clicks reach the base row only while the cell holds a role.
 */
using UnityEngine;
using Object = UnityEngine.Object;


public class MPlayerIcon : UITableRow
{
    private MRoleInfo mInfo;

    public UITexture icon;
    public UILabel uName;
    public UILabel uLevel;

    public GameObject goCusor;

    public bool isShowTeam;
    public bool isDraging;
    public bool isContener;

    public UISprite iconTeam;
    public UILabel iconLock;



    public MAtkNums atkNums;

    public MMoney price;

    public GameObject spriteNull;

    public UIItemDragContainer uiDragContainer;

    public MGameButton buttonParners;

    public void OnEnable()
    {
        UpdateInfo();
    }
    
    public MRoleInfo RoleInfo
    {
        set { }
        get { return mInfo; }
    }

    void UpdateDragContainer()
    {
        if (uiDragContainer != null)
        {
            uiDragContainer.CusorObj = mInfo != null ? goCusor : null;
        }
    }

    public void UpdateInfo()
    {
        if (mInfo != null)
        {
            RoleInfo = mInfo;
        }
        if (uSpriteDefault != null)
        {
            MNGUITools.SetSpriteSize(uSpriteDefault, 85, 85);
        }
    }

    public override void OnClick()
    {
        if (mInfo != null)
        {
            base.OnClick();
        }

    }
    public override void UpdateSelected()
    {
        base.UpdateSelected();
    }

    void PickUp()
    {
        // Roles that are already on the team can't be picked up. In that case the shared drag
        // object and the cursor are cleared instead.
        if (mInfo == null || mInfo.IsOnTeam)
        {
            UIItemDragContainer.DragObject = null;
            MUICursor.Clear();
            return;
        }
        UIItemDragContainer.DragObject = RoleInfo;
        uiDragContainer.CusorObj = goCusor;
        icon.alpha = 0.5f;
        base.OnClick();
    }

    void StopDrag()
    {
        icon.alpha = 1;
        MNGUITools.ActiveObject(icon.gameObject);
    }

    void DropItem(GameObject goDrop)
    {
        MRoleInfo roleDrag = UIItemDragContainer.DragObject as MRoleInfo;
        // A container cell accepts a drop only while it is empty. A normal cell accepts back only
        // its own role, and it refuses the main player with an error tip.
        if (isContener)
        {
            if (RoleInfo != null)
            {
                return;
            }
            RoleInfo = roleDrag;
        }
        else
        {
            if (RoleInfo == null) { return; }
            if (roleDrag != RoleInfo)
            {
                return;
            }
            if (RoleInfo.IsMainPlayer)
            {
                FactoryNGUI.ShowFloatTip(FactoryNGUI.GetErrorString("ZhenXinError0"));
                return;
            }
            mInfo.QuitZhen();
            RoleInfo = mInfo;
        }
        UIItemDragContainer.SendRemoveItem(goDrop, gameObject);
        base.OnClick();
    }
    public void ReplaceItem(object item)
    {
    }
    void RemoveItem(GameObject goItem)
    {
        MPointZhen zhen = goItem.GetComponent<MPointZhen>();
        // The target's Tag is parsed with byte.Parse, so it must hold a number from 0 to 255. Any
        // other text makes the parse throw.
        mInfo.PosID = byte.Parse(zhen.Tag);
        RoleInfo = mInfo;
        if (isContener)
        {
            RoleInfo = null;
        }
    }

}
