/*
 * Shows one collectible item as a list cell: a frame sprite chosen by quality, the quality-styled
 * name and the icon. The cell is drawn normally when the item is owned and grayed when it is not.
 * Clicking it fetches the item's BaoWuInfo by ID and opens its detail panel. Both handlers first
 * offer the call to the Lua module and stop if it takes over.
 */
using UnityEngine;
using ProtoGameRespon;
using ProtoItem;

public class MBaoWuTabItem : MListItem
{
    public MUIImageLookPanel ImageLookPanel;
    //物品名
    public UILabel TxtName;
    //角色、武器、宝物、饰品
    public UITexture RoleIcon;
    //装备、宝物背景
    public UISprite spriteItemBG;


    public ItemBaseInfo MyBaoWuBaseInfo;


    public static string ModuleName = "mbaowutabitem_lua";
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject, obj)) return;

        MyBaoWuBaseInfo = obj as ItemBaseInfo;
        
        // Quality 3, for example, selects the sprite "bg-ql0-3".
        spriteItemBG.spriteName = "bg-ql0-" + MyBaoWuBaseInfo.Quality;
        TxtName.text = MyBaoWuBaseInfo.NameQualityShow;
        UIFactory.SetIconTex(this.ImageLookPanel.name, MyBaoWuBaseInfo.ID, RoleIcon);

        if (MyBaoWuBaseInfo.IsGet == true)
        {
            // Only the owned branch calls the base setup. The unowned branch activates the object
            // itself and sets ObjInfo on each child MBTListItem to obj.
            base.SetItemObj(obj);
            MNGUITools.SetNormalColor(this.gameObject.GetComponent<UIWidget>());
            MNGUITools.SetNormalColor(spriteItemBG.gameObject.GetComponent<UIWidget>());
        }
        else
        {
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
        BaoWuInfo MyBaoWu = new BaoWuInfo();
        MyBaoWu = MDBFactory.Instance.GetBaowuInfo(this.MyBaoWuBaseInfo.ID);
        UIFactory.ShowPanelBaoWuInfo(MyBaoWu);
    }
}
