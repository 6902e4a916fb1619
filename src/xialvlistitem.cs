/*
 * Shows one wish entry: a star sprite, a description and a nested reward list filled from the
 * entry's GiftListObject.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoGameRespon;
public class XialvListItem : MListItem
{

    public MUIList rewardListItem;
    public MBTListItem wishButton;
    public MyWishInfo myWishInfo;
    public UISprite starLevel;
    public UILabel wishDescribe;
    public List<object> mInfo = new List<object>();

    public static string ModuleName = "xialvlistitem_lua";

    public override void SetItemObj(System.Object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new System.Object[] { gameObject, obj })) return;
        myWishInfo = obj as MyWishInfo;

        // The sprite name is built from the star level, so level 3 gives spr-ql-03.
        // MakePixelPerfect then sizes the sprite to its native pixels.
        starLevel.spriteName = "spr-ql-0" + myWishInfo.WishStarLevel;
        starLevel.MakePixelPerfect();

        wishDescribe.text = Txt.GetString("WishTree14") + myWishInfo.WishDescribe;

        rewardListItem.UpdateList(myWishInfo.GiftListObject);

        base.SetItemObj(obj);
    }
}
