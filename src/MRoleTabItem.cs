/*
 * Displays one hero entry of the collection view with a quality frame, a quality-styled name and
 * an icon loaded under the owning panel's name. Owned entries are drawn normally and unowned ones
 * gray. Clicking opens the XiaKe info panel. Both handlers defer to the Lua module when it claims
 * the call.
 */
using UnityEngine;
using ProtoGameRespon;
using ProtoItem;

public class MRoleTabItem : MListItem
{
    //所在图鉴界面
    public MUIImageLookPanel ImageLookPanel;
    //物品名
    public UILabel TxtName;
    //角色、武器、宝物、饰品
    public UITexture RoleIcon;
    //装备、宝物背景
    public UISprite spriteItemBG;


    public ItemBaseInfo MyXaiKeBaseInfo;

    public static string ModuleName = "mroletabitem_lua";
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject, obj)) return;
        MyXaiKeBaseInfo = obj as ItemBaseInfo;

        spriteItemBG.spriteName = "bg-ql0-" + MyXaiKeBaseInfo.Quality;
        TxtName.text = MyXaiKeBaseInfo.NameQualityShow;
        // The icon request uses ImageLookPanel's object name, so that field must be assigned
        // before SetItemObj runs.
        UIFactory.SetIconTex(this.ImageLookPanel.name, MyXaiKeBaseInfo.ID, RoleIcon);

        if (MyXaiKeBaseInfo.IsGet == true)
        {
            base.SetItemObj(obj);
            MNGUITools.SetNormalColor(this.gameObject.GetComponent<UIWidget>());
            MNGUITools.SetNormalColor(spriteItemBG.gameObject.GetComponent<UIWidget>());
        }
        else
        {
            // Unowned entries are activated here and their child buttons get obj as ObjInfo, since
            // the base setup is not called in this branch.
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
        // The as cast gives null when the stored info is not a XiaKeBaseInfo, and that null is
        // what the panel receives.
        XiaKeBaseInfo MyInfo = MyXaiKeBaseInfo as XiaKeBaseInfo;
        UIFactory.ShowPanelXiaKeInfo(MyInfo);
    }
}
