/*
 * Fills one list entry from a string of the form "id_needed". It looks up the item base info and
 * the bag count for the id, shows "count/needed", the item's name, its icon and a quality
 * background. A click opens the item info panel, unless a Lua handler returns true for it.
 */
using UnityEngine;
using ProtoBuf;

public class MFashionJHItem : MListItem
{
    public ProtoItem.ItemBaseInfo JingHuaInfo;

    public UITexture JingHuaIcon;
    public UISprite IconBG;
    public UILabel TxtNum;
    public UILabel TxtValue;

    public int NeedCount;
    public int Count;

    public static string ModuleName = "mfashionjhitem_lua";

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] {
                gameObject,
                obj
            }))
        {
            return;
        }
        // Index 0 of the split string is the item id and index 1 is the needed count. A string
        // without "_" makes the index 1 read fail.
        JingHuaInfo = MDBFactory.Instance.GetItemBase(int.Parse(MNGUITools.SplitString(obj.ToString(), "_")[0]));
        NeedCount = int.Parse(MNGUITools.SplitString(obj.ToString(), "_")[1]);
        Count = MDBFactory.Instance.GetItemNumsBag(int.Parse(MNGUITools.SplitString(obj.ToString(), "_")[0]));
        // For example, "1001_5" with 3 in the bag shows "3/5".
        TxtNum.text = Count + "/" + NeedCount;
        TxtValue.text = JingHuaInfo.Name;
        UIFactory.SetIconTex(PanelParent.name, JingHuaInfo.ID, JingHuaIcon);
        IconBG.spriteName = "bg-ql0-" + JingHuaInfo.Quality;
        // The base class runs last, after all widgets are filled.
        base.SetItemObj(obj);
    }

    public override void OnClick()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", new object[] {
                gameObject
            }))
        {
            return;
        }
        UIFactory.Instance.ShowItemInfoPanel(JingHuaInfo);
    }
}
