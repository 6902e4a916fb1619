/*
 * Shows one hero cell from a HeroStatus. It looks up the hero's base info by HeroID, then sets the
 * quality frame, name and icon, and grays the cell when Status is false. Clicking opens the XiaKe
 * info panel for that hero.
 */
using UnityEngine;
using ProtoGameRespon;
using ProtoItem;

public class MHeroTabItem : MListItem
{
    public MUIHeroPavilionPanel HeroPavilionPanel;
    //物品名
    public UILabel TxtName;
    //角色、武器、宝物、饰品
    public UITexture RoleIcon;
    //装备、宝物背景
    public UISprite spriteItemBG;


    public ItemBaseInfo MyXaiKeBaseInfo;
    public HeroStatus mHeroStatus;

    public static string ModuleName = "mherotabitem_lua";
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject, obj)) return;

        mHeroStatus = obj as HeroStatus;
        MyXaiKeBaseInfo = MDBFactory.Instance.GetXiakeInfo(mHeroStatus.HeroID);
        spriteItemBG.spriteName = "bg-ql0-" + MyXaiKeBaseInfo.Quality;
        TxtName.text = MyXaiKeBaseInfo.NameQualityShow;
        UIFactory.SetIconTex( HeroPavilionPanel.name, MyXaiKeBaseInfo.ID, RoleIcon);

        if (mHeroStatus.Status == true)
        {
            base.SetItemObj(obj);
            MNGUITools.SetNormalColor(this.gameObject.GetComponent<UIWidget>());
            MNGUITools.SetNormalColor(spriteItemBG.gameObject.GetComponent<UIWidget>());
        }
        else
        {
            // Unlike the other tab items, this one runs the base setup in both branches; only the
            // color differs.
            base.SetItemObj(obj);
            MNGUITools.SetGrayColor(this.gameObject.GetComponent<UIWidget>());
            MNGUITools.SetGrayColor(spriteItemBG.gameObject.GetComponent<UIWidget>());
        }
    }
    void OnClick()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", gameObject)) return;
        // The as cast gives null when the looked-up info is not a XiaKeBaseInfo.
        XiaKeBaseInfo MyInfo = MyXaiKeBaseInfo as XiaKeBaseInfo;
        UIFactory.ShowPanelXiaKeInfo(MyInfo);
    }
}
