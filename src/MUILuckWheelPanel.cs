/*
 * Row and selection pieces for a lucky-wheel reward list. MLuckWheelItem shows a gift's icon,
 * quality frame, name and count, and opens item details when clicked. MLuckWheelSelect toggles a
 * background sprite as the selection changes.
 */
using Shared;
using System;
using UnityEngine;
public class MLuckWheelItem : MListItem
{
    public UITexture Icon;
    public UISprite IconBG;
    public UILabel IconNum;
    public UILabel IconName;
    private ProtoGameRespon.ItemGiftsInfo mItemGiftsInfo;
    public static string ModuleName = "mluckwheelitem_lua";

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new System.Object[] { this.gameObject, obj }))
        {
            return;
        }
        this.mItemGiftsInfo = obj as ProtoGameRespon.ItemGiftsInfo;
        UIFactory.SetIconTex(string.Empty, this.mItemGiftsInfo.IDBaseItem, this.Icon);
        // The frame sprite name is built from the item quality; for example, quality 3 gives
        // "bg-ql0-3".
        this.IconBG.spriteName = "bg-ql0-" + this.mItemGiftsInfo.ItemInfo.Quality;
        this.IconName.text = this.mItemGiftsInfo.ItemInfo.NameQualityShow;
        this.IconNum.text = this.mItemGiftsInfo.Nums.ToString();
        // The item activates its own GameObject after filling, and does not call the base
        // SetItemObj.
        MNGUITools.SetActive(this.gameObject, true);
    }

    public override void OnClick()
    {
        // Unlike SetItemObj, OnClick has no Lua hook; it shows details by item ID, then runs the
        // base click.
        MUIItemBase.ShowItemDetail(this.mItemGiftsInfo.ItemInfo.ID);
        base.OnClick();
    }
}
public class MLuckWheelSelect : MSelectItem
{
    public static string ModuleName = "mluckwheelselect_lua";
    public override void OnSelected(bool isSelectd)
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnSelected", new System.Object[] { this.gameObject, isSelectd }))
        {
            return;
        }
        // spriteBG is checked for null only when deselecting; selecting uses it directly.
        if (isSelectd)
        {
            this.spriteBG.enabled = true;
        }
        else
        {
            if (this.spriteBG != null)
            {
                this.spriteBG.enabled = false;
            }
        }
    }
}
