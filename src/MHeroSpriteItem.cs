/*
 * Fills one reward row from a HeroPavilionItem: title, info text, a hero list and an item list. It
 * then shows either the claim button or a status label, depending on RewardState. The button
 * carries the item in ObjInfo, so a click handler can read which row is being claimed.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoItem;

public class MHeroSpriteItem : MListItem
{
    public UILabel Title;
    public UILabel Info;
    public MUIList listHero;
    public MUIList listItem;
    public HeroPavilionItem mHeroPavilionItem;
    public MBTListItem goGetButton;
    public UILabel lableTip;

    public static string ModuleName = "mherospriteitem_lua";
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject, obj)) return;
        mHeroPavilionItem = obj as HeroPavilionItem;

        Title.text = mHeroPavilionItem.Title;
        Info.text = mHeroPavilionItem.Info;

        listHero.UpdateList(mHeroPavilionItem.HeroListObj);
        listItem.UpdateList(mHeroPavilionItem.ItemListObj);
        //根据状态显示 领取或已领取

        if (lableTip != null)
        {
            // The label and button are both hidden first, so only the one chosen by the switch
            // ends up visible. lableTip is optional and is checked for null each time.
            MNGUITools.DeActiveObject(lableTip.gameObject);
        }
        MNGUITools.DeActiveObject(goGetButton.gameObject);

        switch (mHeroPavilionItem.RewardState)
        {
            // State 0 and any unknown value show the same red RewardsStatus2 text. State 1 shows
            // the button, and state 2 shows the green RewardsStatus1 text.
            case 0:
                if (lableTip != null)
                {
                    MNGUITools.ActiveObject(lableTip.gameObject);
                    lableTip.text = Txt.GetRedTxt(Txt.GetString("RewardsStatus2"));
                }
                break;
            case 1:
                //领取
                MNGUITools.ActiveObject(goGetButton.gameObject);
                goGetButton.ObjInfo = mHeroPavilionItem;
                break;
            case 2:
                //已领取
                if (lableTip != null)
                {
                    MNGUITools.ActiveObject(lableTip.gameObject);
                    lableTip.text = Txt.GetGreenString("RewardsStatus1");
                }
                break;
            default:
                if (lableTip != null)
                {
                    MNGUITools.ActiveObject(lableTip.gameObject);
                    lableTip.text = Txt.GetRedTxt(Txt.GetString("RewardsStatus2"));
                }
                break;

        }
        base.SetItemObj(obj);
    }
}
