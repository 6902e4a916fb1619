/*
 * Renders one quality group: it sets the frame by quality, fills the inner list with the group's
 * items and resizes the background to fit them in rows of four.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoTip;
using ProtoGameRespon;

public class MRoleSpriteItem : MListItem
{
    public MUIList mMUIList;
    public UISprite BG;
    public UISprite BG0;

    public CollectionList mCollectionList;
    public static string ModuleName = "mrolespriteitem_lua";
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject, obj)) return;
        mCollectionList = obj as CollectionList;
        BG.spriteName = "spr-ql-0" + mCollectionList.Quality;
        BG.MakePixelPerfect();
        List<object> list = new List<object>();
        int i;
        for (i = 0; i < mCollectionList.ListObj.Count; i++)
        { 
            list.Add(mCollectionList.ListObj[i]);
        }
        mMUIList.UpdateList(list);
        int itemsHight = 140;
        int itemsAnjin = 45;
        // Each row is 140 high plus 45 extra, and a partial row counts as a full one. For example,
        // 6 items give 1 full row plus 1 partial, so 2*140+45 = 325; 8 items also give 325.
        if (list.Count % 4 != 0)
        {
            BG0.SetDimensions(BG0.width, list.Count / 4 * itemsHight + itemsHight + itemsAnjin);
        }
        else
        {
            BG0.SetDimensions(BG0.width, list.Count / 4 * itemsHight + itemsAnjin);
        }

        base.SetItemObj(obj);
    }
}
