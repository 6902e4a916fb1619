/*
 * Fills one soul-fragment row. It finds the item by SuiPianID, then the hero's base info by that
 * item's XiaKeId, and sets the background, name, icon and "owned/needed" text. It shows Yes when
 * enough fragments are held and No otherwise.
 */
using UnityEngine;
using ProtoBuf;
using ProtoGameRespon;

public class MMySoulItem : MListItem {
	
	public static string ModuleName = "mmysoulitem_lua";
	
	public MUIMainRoleListPanel RoleListPanel ;
	public ProtoGameRespon.MXiaLingInfo XiaLingInfo ;
	
	public UILabel TxtName ;
	public UITexture RoleIcon ;
	public UILabel TxtSoul ;
	public GameObject Yes ;
	public GameObject No ;
	
	public UISprite spriteItemBG ;
	
	public override void SetItemObj(object obj) {
		
		if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", this.gameObject,obj)) {
			return;
		}

		XiaLingInfo = obj as ProtoGameRespon.MXiaLingInfo;

        ProtoItem.ItemXiaLingInfo xiaLingInfo = MDBFactory.Instance.GetItemBase(XiaLingInfo.SuiPianID) as ProtoItem.ItemXiaLingInfo;

        // The background sprite name is "bg-ql0-" followed by the hero's base quality.
        spriteItemBG.spriteName = "bg-ql0-" + MDBFactory.Instance.GetXiakeBaseInfo((int)(xiaLingInfo.XiaKeId)).Quality;
		TxtName.text = MDBFactory.Instance.GetXiakeBaseInfo((int)(xiaLingInfo.XiaKeId)).NameQuality ;
        UIFactory.SetIconTex(RoleListPanel.name, (int)(xiaLingInfo.XiaKeId), RoleIcon);
        // The needed count is the second "_"-separated field of MakeNumsNeed. Example: a value of
        // "a_30" with Nums 12 shows "12/30" and, below, selects No.
        TxtSoul.text = XiaLingInfo.Nums + "/" + MNGUITools.SplitString(MDBFactory.Instance.GetXiakeBaseInfo((int)(xiaLingInfo.XiaKeId)).MakeNumsNeed, "_")[1];
		
		// Both markers are hidden first so exactly one ends up visible.
		MNGUITools.SetActive(Yes , false) ;
		MNGUITools.SetActive(No , false) ;
		
        if (XiaLingInfo.Nums >= int.Parse(MNGUITools.SplitString(MDBFactory.Instance.GetXiakeBaseInfo((int)(xiaLingInfo.XiaKeId)).MakeNumsNeed, "_")[1])) {
			MNGUITools.SetActive(Yes , true) ;
		}
		else
		{
			MNGUITools.SetActive(No , true) ;
		}

        base.SetItemObj(obj);
    }
	
	/// <summary>
	/// Without a Lua override, this method does nothing.
	/// </summary>
	public virtual void UpdateObj ()
	{
		if (Util.LuaToTakeOver(ModuleName + ".UpdateObj", this.gameObject)) {
			return;
		}
	}

}
