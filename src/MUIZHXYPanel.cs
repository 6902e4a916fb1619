using UnityEngine;

/// <summary>
/// Blind-date declaration (征婚宣言): the last step of publishing a blind date (marriage type 1).
/// The declaration typed here goes with the sex chosen before into MarryRequest 1140.
/// </summary>
public class MUIZHXYPanel : MUIPanel
{
	public static string ModuleName = "muizhxypanel_lua";

	/// <summary>
	/// Sex sought (0 any) and whether the ZhaoQin board item is used; set by ShowUI before the
	/// panel is created.
	/// </summary>
	public static int marrySex;

	public static bool isUseZqb;

	//宣言输入框
	public UIInput mInput;

	public static void ShowUI(int sex, bool isUseZhaoQingBang)
	{
		if (Util.LuaToTakeOver(ModuleName + ".ShowUI", new object[] { sex, isUseZhaoQingBang }))
		{
			return;
		}
		marrySex = sex;
		isUseZqb = isUseZhaoQingBang;
		UIFactory.Instance.InitPanel("PanelZHXY");
	}

	public override void Start()
	{
		base.Start();
		if (MDBFactory.Instance.IsPanelLearn())
		{
			MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
		}
	}

	public override void HandleClick(GameObject go)
	{
		if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new object[] { gameObject, go }))
		{
			return;
		}
		base.HandleClick(go);
		if (UIFactory.IsClick(go, "BTSend"))
		{
			// An empty declaration is rejected with a tip and nothing is sent.
			if (string.IsNullOrEmpty(mInput.value))
			{
				UIFactory.Instance.FloatTipError("GMTypeinfo", true);
				return;
			}
			ProtoGameRequest.MarryRequest req = new ProtoGameRequest.MarryRequest();
			req.Des = mInput.value;
			req.SexType = marrySex;
			req.MarryType = 1;
			req.useMarryList = isUseZqb;
			req.ProtoCMD = ProtoGameRequest.CommandID.MarryRequest;
			MSocketService.Instance.SendProBuf(req, MarryRespon);
		}
	}

	public void MarryRespon(MPacketRespon pInfo)
	{
		if (Util.LuaToTakeOver(ModuleName + ".MarryRespon", new object[] { pInfo }))
		{
			return;
		}
		UIFactory.Instance.HiddenWaitBar();
		// The new entry is shown on the blind-date tab.
		MUIMatchmakerTemple.SeletPanel("0XiangQin");
		MUIXiangQinPanel.UpdateXiangQinList();
		HandleCloseButton();
	}
}
