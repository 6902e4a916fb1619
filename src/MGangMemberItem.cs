using UnityEngine;
using ProtoGameRespon;

/// <summary>
/// One gang member (MUIGangMemberTab): name, level, power, contribution, head and whether the
/// member is on line. Its BTGangWu (the member menu) goes to the tab with this row.
/// </summary>
public class MGangMemberItem : MListItem
{
    public static string ModuleName = "mgangmemberitem_lua";

    public GangMemberInfo MyGangMemberInfo;

    public UILabel TxtName;
    public UILabel TxtLevel;
    public UILabel TxtAtk;
    public UILabel TxtGongXian;
    public UITexture Icon;
    public GameObject ObjOnLine;
    public GameObject BTGangWu;

    public override void Start()
    {
        if (BTGangWu != null) UIEventListener.Get(BTGangWu).onClick = OnClickButton;
    }

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject, obj))
            return;

        MyGangMemberInfo = obj as GangMemberInfo;
        TxtName.text = MyGangMemberInfo.Name;
        TxtLevel.text = MyGangMemberInfo.Level.ToString();
        TxtAtk.text = MyGangMemberInfo.AtkValue.ToString();
        TxtGongXian.text = MyGangMemberInfo.GongXianValueSum.ToString();
        // TimeOffline 0 is a member on line.
        MNGUITools.SetActive(ObjOnLine, MyGangMemberInfo.IsOnLineSort() == 0);
        if (Icon != null && PanelParent != null)
        {
            UIFactory.SetIconTex(PanelParent.name, MyGangMemberInfo.IconShow, Icon);
        }
        base.SetItemObj(obj);
    }

    private void OnClickButton(GameObject go)
    {
        MUIGangMemberTab tab = PanelParent as MUIGangMemberTab;
        if (tab != null)
        {
            tab.OnClick(go, this);
        }
    }
}
