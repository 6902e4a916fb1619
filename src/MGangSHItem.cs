using UnityEngine;
using ProtoGameRespon;

/// <summary>
/// One request to join the gang (MUIGangSHTab): the player's name, level, power and head. Its
/// BTYes (accept) and BTNo (refuse) go to the tab with this row.
/// </summary>
public class MGangSHItem : MListItem
{
    public static string ModuleName = "mgangshitem_lua";

    public GangMemberWaitInfo MyGangMemberWaitInfo;

    public UILabel TxtName;
    public UILabel TxtLevel;
    public UILabel TxtAtk;
    public UITexture Icon;
    public GameObject BTYes;
    public GameObject BTNo;

    public override void Start()
    {
        if (BTYes != null) UIEventListener.Get(BTYes).onClick = OnClickButton;
        if (BTNo != null) UIEventListener.Get(BTNo).onClick = OnClickButton;
    }

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", gameObject, obj))
            return;

        MyGangMemberWaitInfo = obj as GangMemberWaitInfo;
        TxtName.text = MyGangMemberWaitInfo.Name;
        TxtLevel.text = MyGangMemberWaitInfo.Level.ToString();
        TxtAtk.text = MyGangMemberWaitInfo.AtkValue.ToString();
        if (Icon != null && PanelParent != null)
        {
            UIFactory.SetIconTex(PanelParent.name, MyGangMemberWaitInfo.IconShow, Icon);
        }
        base.SetItemObj(obj);
    }

    private void OnClickButton(GameObject go)
    {
        MUIGangSHTab tab = PanelParent as MUIGangSHTab;
        if (tab != null)
        {
            tab.OnClick(go, this);
        }
    }
}
