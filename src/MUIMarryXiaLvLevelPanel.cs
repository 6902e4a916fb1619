/*
 * Shows the level table handed to ShowUI: the static field holds it until OnEnable feeds its
 * mXiaLvLevelList to the list.
 */
using UnityEngine;

public class MUIMarryXiaLvLevelPanel : MUIPanel
{
	
	public MUIList listItem;
	
	public static ProtoItem.XiaLvLevelList MXiaLvLevelList;
	
	public static string ModuleName = "muimarryxialvlevelpanel_lua";
	
	public override void Start()
	{
	}
	
	public void OnEnable()
	{
		if (Util.LuaToTakeOver(MUIMarryXiaLvLevelPanel.ModuleName + ".OnEnable", new object[]
		{
			base.gameObject
		}))
		{
			return;
		}
		this.listItem.UpdateList(MUIMarryXiaLvLevelPanel.MXiaLvLevelList.mXiaLvLevelList);
	}
	
	public static void ShowUI(ProtoItem.XiaLvLevelList mXiaLvLevelList)
	{
		if (Util.LuaToTakeOver(MUIMarryXiaLvLevelPanel.ModuleName + ".ShowUI", new object[]
		{
			mXiaLvLevelList
		}))
		{
			return;
		}
		// Must be set before InitPanel, because OnEnable reads it; Start is overridden empty, so
		// the base Start does not run.
		MUIMarryXiaLvLevelPanel.MXiaLvLevelList = mXiaLvLevelList;
		UIFactory.Instance.InitPanel("MUIMarryXiaLvLevelPanel");
	}
}
