/*
 * Fills one row of a declaration list: SetItemObj casts the row object to a MarryDeclarationReply,
 * builds one marked-up line in mTxtDes and only then passes the object to the base MListItem.
 */
using UnityEngine;
using ProtoBuf;
using ProtoGameRespon;

public class MHFItem : MListItem
{
    public static string ModuleName = "mhfitem_lua";
    //描述标签
    public UILabel mTxtDes;
    
    //形象对象
    public MXQLookItem mMXQLookItem;


    public ProtoGameRespon.MarryDeclarationReply mInfo;

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] { gameObject, obj }))
        {
            return;
        }

        mInfo = obj as ProtoGameRespon.MarryDeclarationReply;
		// Expects a MarryDeclarationReply; NGUI color tags wrap every part, and the speakName
		// player's name is also underlined.
		mTxtDes.text = "[009aa4][u]" + mInfo.speakName.PlayerName + "[/u][-]" +"[3b2805]" + Txt.GetString("PanelXQLook7") + "[-]" + "[009aa4]" + mInfo.ReceiveName.PlayerName + "[-]"
            +"[3b2805]" + Txt.GetString("PanelXQLook8") + "[-]" + "[009aa4]:[-]" +"[3b2805]" + mInfo.Content + "[-]";
        //调用基类对象
        base.SetItemObj(obj);
    }





}
