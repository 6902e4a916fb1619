/*
 * A button that opens the item-get info for whichever linked tab item is set, then runs the base
 * click.
 */
using UnityEngine;

public class MUIButtonImageLook : MUIButton 
{
    public MRoleTabItem mRoleTabItem;
    public MEquipTabItem mEquipTabItem;
    public MBaoWuTabItem mBaoWuTabItem;

    public static string ModuleName = "muibuttonimagelook_lua";
    public override void OnClick()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", gameObject)) return;
        // The checks are independent, so if several items are linked, ShowItemGetInfo runs once
        // per linked item, in this order.
        if (mRoleTabItem != null)
        {
            UIFactory.Instance.ShowItemGetInfo(mRoleTabItem.MyXaiKeBaseInfo.ID);
        }
        if (mEquipTabItem != null)
        {
            UIFactory.Instance.ShowItemGetInfo(mEquipTabItem.MyEquipBaseInfo.ID);
        }
        if (mBaoWuTabItem != null)
        {
            UIFactory.Instance.ShowItemGetInfo(mBaoWuTabItem.MyBaoWuBaseInfo.ID);
        }
        base.OnClick();
    }
}
