/*
 * Fills one seat row from a ZhuoList: an icon and a value label for each ranking entry, then a
 * name, a sprite and three numbered labels chosen by the row's Index.
 */
using System;
using ProtoTable;
using ProtoGameRespon;

/// <summary>
/// 桌子的列表
/// </summary>
public class SeatListItem : MListItem
{
    public UILabel  seatName;

    public MUIIconBase[] icon;
    public UILabel[] airValue;
    public UISprite spriteSeat;

    public UILabel label1;
    public UILabel label2;
    public UILabel label3;

    public static string ModuleName = "seatlistitem_lua";

    public override void SetItemObj(System.Object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new System.Object[] { gameObject, obj })) return;
       ZhuoList mInfo = (obj as ZhuoList);
        // Only entries present in RankingList are set and activated, so icon and airValue need at
        // least that many elements. Icons shown by earlier calls are never hidden here.
        for (int i = 0; i < mInfo.RankingList.Count; i++)
        {
            icon[i].GetComponent<MUIIconBase>().SetIcon(mInfo.RankingList[i].IconInfo);
            airValue[i].text = Txt.GetString("HunLiPanel1") + mInfo.RankingList[i].AtmosphereValue;
            MNGUITools.ActiveObject(icon[i].gameObject);
        }

        // Index 0 to 4 picks a seat text key, sprite canzhuo1 to canzhuo5, and labels 3×Index+1 to
        // 3×Index+3. For example, Index 2 gives canzhuo3 and 7, 8, 9. Any other Index leaves these
        // fields unchanged.
        if (mInfo.Index == 0)
        {
            seatName.text = Txt.GetString("Wedding32");
            spriteSeat.spriteName = "canzhuo1";
            label1.text = "1";
            label2.text = "2";
            label3.text = "3";
        }
        else if (mInfo.Index == 1)
        {
            seatName.text = Txt.GetString("Wedding33");
            spriteSeat.spriteName = "canzhuo2";
            label1.text = "4";
            label2.text = "5";
            label3.text = "6";
        }
        else if (mInfo.Index == 2)
        {
            seatName.text = Txt.GetString("Wedding34");
            spriteSeat.spriteName = "canzhuo3";
            label1.text = "7";
            label2.text = "8";
            label3.text = "9";
        }
        else if (mInfo.Index == 3)
        {
            seatName.text = Txt.GetString("Wedding35");
            spriteSeat.spriteName = "canzhuo4";
            label1.text = "10";
            label2.text = "11";
            label3.text = "12";
        }
        else if (mInfo.Index == 4)
        {
            seatName.text = Txt.GetString("Wedding36");
            spriteSeat.spriteName = "canzhuo5";
            label1.text = "13";
            label2.text = "14";
            label3.text = "15";
        }
        base.SetItemObj(obj);
    }
}
