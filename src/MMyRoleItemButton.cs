/*
 * On click, passes the clicked GameObject and the linked row's MXiaKeInfo to the parent panel's
 * OnClickItem, treating that panel as an MMyXiaKeTab. Nothing happens when Lua takes over or
 * PanelParent is null.
 */
using UnityEngine;
using ProtoBuf;
using ProtoGameRespon;

public class MMyRoleItemButton : MUIButton
{
	
	public static string ModuleName = "mmyroleitembutton_lua";
	
	public MMyRoleItem MyRoleItem ;

    public override void OnClick() {

        if (Util.LuaToTakeOver(ModuleName + ".OnClick", this.gameObject))
        {
            return;
        }
		
		if(PanelParent != null)
		{
			MMyXiaKeTab MyPanel = PanelParent as MMyXiaKeTab ;
			MyPanel.OnClickItem(this.gameObject , MyRoleItem.xiaKeInfo) ;
		}
		
    }
	
}
