/*
 * Fills a name and a description row from a string of the form "id_level". It compares the level
 * with mMUIFashionPanel.MyEquipAdvanceInfo.Level, so that field must be set before SetItemObj
 * runs. An unlocked entry shows its name and description through SetOpenColor. A locked entry
 * shows its name with a false flag and puts the required level before the description.
 */
using UnityEngine;
using ProtoBuf;

public class MPropItem : MListItem
{

    public UILabel TxtName;
    public UILabel TxtDes;

    public MUIFashionPanel mMUIFashionPanel;

    public static string ModuleName = "mpropitem_lua";

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] {
                gameObject,
                obj
            }))
        {
            return;
        }
        string TianFuInfo = (string)obj;
        // The check uses >=, so "12_5" counts as reached at Level 5 and as locked at Level 4.
        if (mMUIFashionPanel.MyEquipAdvanceInfo.Level >= int.Parse(MNGUITools.SplitString(TianFuInfo, "_")[1]))
        {
            TxtName.text = MLableType.SetOpenColor(MDBFactory.Instance.GetTianfuInfo(int.Parse(MNGUITools.SplitString(TianFuInfo, "_")[0])).Name, true);
            TxtDes.text = MLableType.SetOpenColor(MDBFactory.Instance.GetTianfuInfo(int.Parse(MNGUITools.SplitString(TianFuInfo, "_")[0])).Desc, false);
        }
        else
        {
            TxtName.text = MLableType.SetOpenColor(MDBFactory.Instance.GetTianfuInfo(int.Parse(MNGUITools.SplitString(TianFuInfo, "_")[0])).Name, false);
            // The required level goes in an NGUI colour tag, so "12_5" puts "(Lv5)" before the
            // description.
            TxtDes.text = "[ff8200](Lv"+ MNGUITools.SplitString(TianFuInfo, "_")[1]+")[-]"+ MLableType.SetOpenColor(MDBFactory.Instance.GetTianfuInfo(int.Parse(MNGUITools.SplitString(TianFuInfo, "_")[0])).Desc, false);
        }
        MNGUITools.ActiveObject(gameObject);

    }



}
