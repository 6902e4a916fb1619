/*
 * Shows one attribute row from a string split at "_", with the first part as title and the second
 * as value.
 */
using UnityEngine;
using ProtoGameRespon;

public class MUIEAttriInfoList : MListItem
{
	public static string ModuleName = "muieattriinfolist_lua";

	public UILabel TxtValue;
	public UILabel TxtValueTile;
	
	public void Start ()
	{
	}
	
	public override void SetItemObj (object obj)
	{
		if (Util.LuaToTakeOver (MUIEAttriInfoList.ModuleName + ".SetItemObj", this.gameObject, obj)) {
			return;
		}
		// The string needs at least one "_", e.g. "Attack_120" shows title "Attack" and value
		// "120".
		TxtValue.text = MNGUITools.SplitString ((string)obj, "_") [1];
		TxtValueTile.text = MNGUITools.SplitString ((string)obj, "_") [0];
		MNGUITools.ActiveObject (this.gameObject);
	}
}
