/*
 * Opened through ShowUI. Its one action is on BTDetails, which opens MUIMarryDtailsPanel and then
 * closes this panel; both methods first defer to the hook keyed by ModuleName.
 */
using UnityEngine;

public class MUIMarryFlowPanel : MUIPanel
{

   public static string ModuleName = "muimarryflowpanel_lua";
	
	public override void HandleClick(GameObject go)
	{
		if (Util.LuaToTakeOver(MUIMarryFlowPanel.ModuleName + ".HandleClick", new object[]
		{
			base.gameObject,
			go
		}))
		{
			return;
		}
		if (UIFactory.IsClick(go, "BTDetails"))
		{
			UIFactory.Instance.InitPanel("MUIMarryDtailsPanel");
			this.HandleCloseButton();
		}
	}
	
	public static void ShowUI()
	{
		if (Util.LuaToTakeOver(MUIMarryFlowPanel.ModuleName + ".ShowUI", new object[0]))
		{
			return;
		}
		UIFactory.Instance.InitPanel("MUIMarryFlowPanel");
	}
}
