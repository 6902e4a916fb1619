/*
 * On click, passes the clicked GameObject and the linked row's MXiaLingInfo to the parent panel's
 * OnClickItem, treating that panel as an MMyXiaLingTab. Nothing happens when Lua takes over or
 * PanelParent is null.
 */
using UnityEngine;
using ProtoBuf;
using ProtoGameRespon;

public class MMySoulItemButton : MUIButton
{
	
	public static string ModuleName = "mmysoulitembutton_lua";
	
	public MMySoulItem MySoulItem ;

    public override void OnClick() {

        if (Util.LuaToTakeOver(ModuleName + ".OnClick", this.gameObject))
        {
            return;
        }

		if(PanelParent != null)
		{
			MMyXiaLingTab MyPanel = PanelParent as MMyXiaLingTab ;
			MyPanel.OnClickItem(this.gameObject , MySoulItem.XiaLingInfo) ;
		}
		
    }
	
}
