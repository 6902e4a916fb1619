/*
 * On Start it fills its list with seven fixed strings, each made of '_'-separated fields, and
 * hands them to listItem for display.
 */
using System.Collections.Generic;
using UnityEngine;

public class MUIMarryDtailsPanel : MUIPanel
{
	public MUIList listItem;
	
	public List<object> mInfo = new List<object>();
	
	public static string ModuleName = "muimarrydtailspanel_lua";
	
	public override void Start()
	{
		if (Util.LuaToTakeOver(MUIMarryDtailsPanel.ModuleName + ".Start", new object[]
		{
			base.gameObject
		}))
		{
			return;
		}
		// How each entry is read is left to the list items that receive it; the last two entries
		// share the same final field, Panel6.
		this.mInfo.Add("MarryFlow1_5_MarryFlow2_Panel1");
		this.mInfo.Add("MarryFlow3_3_MarryFlow4_Panel2");
		this.mInfo.Add("MarryFlow5_5_MarryFlow6_Panel3");
		this.mInfo.Add("MarryFlow7_3_MarryFlow8_Panel4");
		this.mInfo.Add("MarryFlow9_3_MarryFlow10_Panel5");
		this.mInfo.Add("MarryFlow11_5_MarryFlow12_Panel6");
		this.mInfo.Add("MarryFlow13_4_MarryFlow14_Panel6");
		this.listItem.UpdateList(this.mInfo);
	}
	
	public override void HandleClick(GameObject go)
	{
		if (UIFactory.IsClick(go, "BTGo"))
		{
		}
	}
	
	private void Update()
	{
	}
}
