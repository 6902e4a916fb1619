/*
 * First step of the marry choice. Start sets level and VIP minimums on two buttons from text
 * entries parsed as integers and re-runs their OnEnable so the new limits apply. BTxq and BTzq
 * open MUIMarryType2Panel with type 1 or 2, BTqq opens the temple's search, and each closes this
 * panel.
 */
using UnityEngine;

public class MUIMarryTypePanel : MUIPanel
{
	public MUIButton BTxq;
	
	public MUIButton BTzq;
	
	public MUIButton BTqq;
	
	public static bool isUseZhaoQingBang;
	
	public static string ModuleName = "muimarrytypepanel_lua";
	
	public void Start()
	{
		base.Start();
		// int.Parse throws if an entry is not a plain integer.
		this.BTzq.LevelMin = int.Parse(Txt.GetString("ZhaoQinLevelMin"));
		this.BTzq.VipMin = int.Parse(Txt.GetString("ZhaoQinVipMin"));
		this.BTqq.LevelMin = int.Parse(Txt.GetString("QiangQinLevelMin"));
		this.BTqq.VipMin = int.Parse(Txt.GetString("QiangQinVipMin"));
		this.BTzq.OnEnable();
		this.BTqq.OnEnable();
		MDBFactory.Instance.CheckPanelLearn(base.gameObject);
	}
	
	public override void HandleClick(GameObject go)
	{
		if (Util.LuaToTakeOver(MUIMarryTypePanel.ModuleName + ".HandleClick", new object[]
		{
			base.gameObject,
			go
		}))
		{
			return;
		}
		if (UIFactory.IsClick(go, "BTxq"))
		{
			MUIMarryType2Panel.ShowUI(1, MUIMarryTypePanel.isUseZhaoQingBang);
			SdkConectorDataEye.TrackOnEvent(Txt.GetString("Statistics2"));
			this.HandleCloseButton();
		}
		if (UIFactory.IsClick(go, "BTzq"))
		{
			MUIMarryType2Panel.ShowUI(2, MUIMarryTypePanel.isUseZhaoQingBang);
			SdkConectorDataEye.TrackOnEvent(Txt.GetString("Statistics3"));
			this.HandleCloseButton();
		}
		if (UIFactory.IsClick(go, "BTqq"))
		{
			MUIMatchmakerTemple.SelectQiangQinPanelAndSearch();
			this.HandleCloseButton();
		}
	}
	
	public static void ShowUI(bool isUseZhb)
	{
		if (Util.LuaToTakeOver(MUIMarryTypePanel.ModuleName + ".ShowUI", new object[]
		{
			isUseZhb
		}))
		{
			return;
		}
		// Stored statically so the BTxq and BTzq handlers can pass it on to the next panel.
		MUIMarryTypePanel.isUseZhaoQingBang = isUseZhb;
		UIFactory.Instance.InitPanel("MUIMarryType1Panel");
		SdkConectorDataEye.TrackOnEvent(Txt.GetString("Statistics1"));
	}
}
