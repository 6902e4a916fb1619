/*
 * Shows one icon entry from an "ID_bool" string, marking the item by whether it is owned and in
 * use, and lets a click on a role icon open that role's info panel. SetItemObj parses and stores
 * ID, which OnClick later reads, so SetItemObj must run first; until then ID is 0. Each entry
 * point first offers the call to a Lua handler and stops if that handler takes it.
 */
using UnityEngine;
using ProtoBuf;


public class MRolePeiYuanIconItem : MListItem
{
    static public string ModuleName = "mrolepeiyuaniconitem_lua";

    public UITexture Icon;
    public UISprite IconBG;
    public UILabel RoleName;
    public UISprite JB;
    public GameObject ObjHuo;

    int ID = 0;
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] { gameObject, obj })) return;

        // For "1001_true", ID becomes 1001 and the flag on the next line shows ObjHuo. A missing
        // part or unparsable text makes the parse throw.
        ID = int.Parse(MNGUITools.SplitString(obj.ToString(), "_")[0]);
        MNGUITools.SetActive(ObjHuo, bool.Parse(MNGUITools.SplitString(obj.ToString(), "_")[1]));//判断是否上阵
        UIFactory.SetIconTex("PanelAllRoleInfo", ID, Icon);
        IconBG.spriteName = "bg-ql0-" + MDBFactory.Instance.GetItemBase(ID).Quality;
        RoleName.text = MDBFactory.Instance.GetItemBase(ID).NameQuality;

        switch (UIFactory.GetIDType(ID))
        {
            case UIPropties.ItemIDType.XiaKe:   //武将
                // An owned role gets "spr-cr-2" if it is a partner, otherwise "spr-cr-3" if it is
                // on the team; the partner check comes first. An unowned role is grayed and given
                // the "bg-ql-0" background.
                if (MDBFactory.Instance.BagXiake.BagContainsXK(ID))
                {
                    if (MDBFactory.Instance.ParnerList.IsOnParner(ID))
                    {
                        JB.spriteName = "spr-cr-2";
                    }
                    else if (MDBFactory.Instance.TeamList.IsOnTeam(ID))
                    {
                        JB.spriteName = "spr-cr-3";
                    }
                    else
                    {
                        JB.enabled = false;
                    }
                }
                else
                {
                    MNGUITools.SetGrayColor(Icon);
                    IconBG.spriteName = "bg-ql-0";
                    JB.enabled = false;
                }
                break;
            // Equipment and BaoWu follow the same pattern. Owned and in use shows "spr-cr-3",
            // owned but unused hides JB, and unowned is grayed. Other ID types leave JB as it was.
            case UIPropties.ItemIDType.Equip:  //装备
                if (MDBFactory.Instance.BagEquip.BagContainsEquip(ID))
                {
                    if (MDBFactory.Instance.BagEquip.IsUseedEquip(ID))
                    {
                        JB.spriteName = "spr-cr-3";
                    }
                    else
                    {
                        JB.enabled = false;
                    }
                }
                else
                {
                    MNGUITools.SetGrayColor(Icon);
                    IconBG.spriteName = "bg-ql-0";
                    JB.enabled = false;
                }
                break;
            case UIPropties.ItemIDType.BaoWu: //宝物
                if (MDBFactory.Instance.BagBaoWu.BagContainsBaoWu(ID))
                {
                    if (MDBFactory.Instance.BagBaoWu.IsUseedBaoWu(ID))
                    {
                        JB.spriteName = "spr-cr-3";
                    }
                    else
                    {
                        JB.enabled = false;
                    }
                }
                else
                {
                    MNGUITools.SetGrayColor(Icon);
                    IconBG.spriteName = "bg-ql-0";
                    JB.enabled = false;
                }
                break;
        }
        NGUITools.SetActive(Icon.gameObject, true);
    }
    void OnClick()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", new object[] { gameObject })) return;

        ProtoItem.XiaKeBaseInfo XK;
        UIPropties.ItemIDType mType = UIFactory.GetIDType(ID);
        // Only role IDs respond, closing the alert frame before showing the role panel; other
        // types do nothing.
        switch (mType)
        {
            case UIPropties.ItemIDType.XiaKe:
                XK = MDBFactory.Instance.GetXiakeBaseInfo(ID);
                UIFactory.Instance.CloseAlertFramePanel();
                UIFactory.ShowPanelXiaKeInfo(XK);
                break;
        }
    }
}
