/*
 * Hands a click to Lua when Lua handles OnClick, otherwise to the assigned transform-team panel
 * together with this button's item.
 */
using UnityEngine;

public class MTransformTeamButton : MUIButton
{
	public MTransformTeamItem TransformTeamItem;
	
	public MUITransformTeamPanel TransformTeamPanel;

	public static string ModuleName = "mtransformteambutton_lua";

	public override void  OnClick()
	{
		if(Util.LuaToTakeOver(ModuleName + ".OnClick", new object[] { gameObject }))
			return;

		if(TransformTeamPanel != null)
		{
			TransformTeamPanel.OnClick(gameObject,TransformTeamItem);
		}
	}
}
