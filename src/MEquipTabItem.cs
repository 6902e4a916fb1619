/*
 * Displays one equipment entry in the collection grid with its quality frame, name and icon, in
 * normal color when owned and gray otherwise. A click fetches the full EquipInfo by ID and opens
 * the equipment detail panel. Each handler first gives the Lua module a chance to take over.
 */
using UnityEngine;
using ProtoGameRespon;
using ProtoItem;

public class MEquipTabItem : MListItem
{
    public MUIImageLookPanel ImageLookPanel;
    //物品名
    public UILabel TxtName;
    //角色、武器、宝物、饰品
    public UITexture RoleIcon;
    //装备、宝物背景
    public UISprite spriteItemBG;

    public ItemBaseInfo MyEquipBaseInfo;
    public static string ModuleName = "mequiptabitem_lua";
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject,obj)) return;
        MyEquipBaseInfo = obj as ItemBaseInfo;

        // The frame sprite name is built from Quality, so Quality 5 gives "bg-ql0-5".
        spriteItemBG.spriteName = "bg-ql0-" + MyEquipBaseInfo.Quality;
        TxtName.text = MyEquipBaseInfo.NameQualityShow;
        UIFactory.SetIconTex(this.ImageLookPanel.name, MyEquipBaseInfo.ID, RoleIcon);

        if (MyEquipBaseInfo.IsGet == true)
        {
            base.SetItemObj(obj);
            MNGUITools.SetNormalColor(this.gameObject.GetComponent<UIWidget>());
            MNGUITools.SetNormalColor(spriteItemBG.gameObject.GetComponent<UIWidget>());
        }
        else
        {
            // Unowned entries skip the base setup. The object is activated here, and every child
            // MBTListItem receives obj as ObjInfo so its button still knows the entry.
            MNGUITools.ActiveObject(gameObject);
            MBTListItem[] btList = GetComponentsInChildren<MBTListItem>();
            if (btList != null)
            {
                foreach (MBTListItem mBT in btList)
                {
                    mBT.ObjInfo = obj;
                }
            }
            MNGUITools.SetGrayColor(this.gameObject.GetComponent<UIWidget>());
            MNGUITools.SetGrayColor(spriteItemBG.gameObject.GetComponent<UIWidget>());
        }
    }
    void OnClick()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", gameObject)) return;
        EquipInfo MyEquip = new EquipInfo();
        MyEquip = MDBFactory.Instance.GetEquipInfo(this.MyEquipBaseInfo.ID);
        UIFactory.ShowPanelEquipInfo(MyEquip);
    }
}
