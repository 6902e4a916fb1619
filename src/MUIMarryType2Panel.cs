/*
 * Second step of choosing how to marry. ShowUI stores a marry type and a flag in static fields and
 * then opens the panel. On BTok, checkType choices 1, 2 and 3 map to sex values 1, 2 and 0 for
 * MarryType, and choice 0 only shows a notice. Marry type 1 hands off to MUIZHXYPanel; marry type
 * 2 sends a MarryRequest whose reply switches the temple tab, refreshes the list and shows an
 * alert.
 */
using UnityEngine;

public class MUIMarryType2Panel : MUIPanel
{
	public MCheckType checkType;
	
	public GameObject goCloseButton;
	
	/// <summary>
	/// The static fields are set by ShowUI before InitPanel so the new instance can read them; they
	/// keep their values between openings.
	/// </summary>
	public static int marryType;
	
	public static bool isUseZqb;
	
	public int marrySex;
	
	public static string ModuleName = "muimarrytype2panel_lua";
	
	public override void Start()
	{
		base.Start();
		// When IsPanelLearn is true, the close button is hidden and the learn flow is advanced
		// with this panel.
		bool isPanelLearn = MDBFactory.Instance.IsPanelLearn();
		MNGUITools.SetActive(this.goCloseButton, !isPanelLearn);
		if (isPanelLearn)
		{
			MDBFactory.Instance.UpdateLearnBaseNext(base.gameObject);
		}
	}
	
	public override void HandleClick(GameObject go)
	{
		if (Util.LuaToTakeOver(MUIMarryType2Panel.ModuleName + ".HandleClick", new object[]
		{
			base.gameObject,
			go
		}))
		{
			return;
		}
		base.HandleClick(go);
		if (UIFactory.IsClick(go, "BTok"))
		{
			if (this.checkType.type == 0)
			{
				UIFactory.Instance.FloatTweenTxt(Txt.GetString("MarryFlow30"));
			}
			else if (this.checkType.type == 1)
			{
				this.MarryType(1);
				this.HandleCloseButton();
			}
			else if (this.checkType.type == 2)
			{
				this.MarryType(2);
				this.HandleCloseButton();
			}
			else if (this.checkType.type == 3)
			{
				// Choice 3 maps to sex value 0, not 3.
				this.MarryType(0);
				this.HandleCloseButton();
			}
		}
	}
	
	public void MarryType(int sex)
	{
		if (Util.LuaToTakeOver(MUIMarryType2Panel.ModuleName + ".MarryType", new object[]
		{
			base.gameObject,
			sex
		}))
		{
			return;
		}
		// Any marryType other than 1 or 2 does nothing.
		if (MUIMarryType2Panel.marryType == 1)
		{
			MUIZHXYPanel.ShowUI(sex, MUIMarryType2Panel.isUseZqb);
		}
		else if (MUIMarryType2Panel.marryType == 2)
		{
			this.marrySex = sex;
			ProtoGameRequest.MarryRequest marryRequest = new ProtoGameRequest.MarryRequest();
			marryRequest.SexType = this.marrySex;
			marryRequest.MarryType = 2;
			marryRequest.useMarryList = MUIMarryType2Panel.isUseZqb;
			marryRequest.ProtoCMD = ProtoGameRequest.CommandID.MarryRequest;
			MSocketService.Instance.SendProBuf(marryRequest, new NetEvent.DealProtoRespon(this.MarryRespon));
		}
	}
	
	public void MarryRespon(MPacketRespon pInfo)
	{
		if (Util.LuaToTakeOver(MUIMarryType2Panel.ModuleName + ".MarryRespon", new object[]
		{
			pInfo
		}))
		{
			return;
		}
		// On reply it switches the temple tab, logs an event, hides the wait bar, refreshes the
		// list and shows an alert.
		MUIMatchmakerTemple.SeletPanel("1ZhaoQin");
		SdkConectorDataEye.TrackOnEvent(Txt.GetString("Statistics4"));
		UIFactory.Instance.HiddenWaitBar();
		MUIZhaoQinPanel.UpdateZhaoQinList();
		UIFactory.Instance.AlertInfo(Txt.GetString("LoveHouse31"), Txt.GetString("LoveHouse32"), Txt.GetString("MarryFlow21"), null);
	}
	
	public static void ShowUI(int type, bool isUseZhaoQingBang)
	{
		if (Util.LuaToTakeOver(MUIMarryType2Panel.ModuleName + ".ShowUI", new object[]
		{
			type,
			isUseZhaoQingBang
		}))
		{
			return;
		}
		MUIMarryType2Panel.isUseZqb = isUseZhaoQingBang;
		MUIMarryType2Panel.marryType = type;
		UIFactory.Instance.InitPanel("MUIMarryType2Panel");
	}
}
