/*
 * Shows one gift reward: its name, and an icon texture loaded for the PanelXialvWish panel from
 * the item's base id, keeping the ItemGiftsInfo in wishGiftsInfo.
 */
using UnityEngine;
using ProtoGameRespon;

public class XialvRewardListItem : MListItem {
        

    public UILabel rewardName;
    public UITexture rewardIcon;

    public ItemGiftsInfo wishGiftsInfo;

    public static string ModuleName = "xialvrewardlistitem_lua";

    public override void SetItemObj(System.Object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new System.Object[] { gameObject, obj })) return;
        wishGiftsInfo = obj as ItemGiftsInfo;

        rewardName.text = wishGiftsInfo.NameGet;

        UIFactory.SetIconTex("PanelXialvWish", wishGiftsInfo.IDBaseItem, rewardIcon);

        base.SetItemObj(obj);
    }
}
