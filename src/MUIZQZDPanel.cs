using UnityEngine;

/// <summary>
/// View of one courtship (ZhaoQin) entry the player has joined or owns, opened with its host's
/// player id: entered with request 1141 (marriage type 2), the host's details (1138) fill the
/// figure. ShowUIYD opens it for the tutorial's guide entry, which exists only on the client, so
/// nothing is requested then.
/// </summary>
public class MUIZQZDPanel : MUIPanel
{
	public static string ModuleName = "muizqzdpanel_lua";

	/// <summary>
	/// Host of the entry shown; set by ShowUI before the panel is created.
	/// </summary>
	public static long mPlayerID;

	/// <summary>
	/// True when opened for the tutorial's guide entry.
	/// </summary>
	public static bool IsYD;

	//主持人形象
	public MXQLookItem mXQLookItem;

	public ProtoGameRespon.MerryPlayerDetail mHostDetail;

	public static void ShowUI(long playerId)
	{
		if (Util.LuaToTakeOver(ModuleName + ".ShowUI", new object[] { playerId }))
		{
			return;
		}
		mPlayerID = playerId;
		IsYD = false;
		UIFactory.Instance.InitPanel("PanelZQZD");
	}

	public static void ShowUIYD()
	{
		if (Util.LuaToTakeOver(ModuleName + ".ShowUIYD"))
		{
			return;
		}
		IsYD = true;
		UIFactory.Instance.InitPanel("PanelZQZD");
	}

	public override void Start()
	{
		base.Start();
		if (MDBFactory.Instance.IsPanelLearn())
		{
			MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
		}
		if (!IsYD)
		{
			ProtoGameRequest.EnterXiangQinRequest req = new ProtoGameRequest.EnterXiangQinRequest();
			req.PlayerID = mPlayerID;
			req.MarryType = 2;
			req.index = 0;
			req.Num = 10;
			req.ProtoCMD = ProtoGameRequest.CommandID.EnterXiangQinRequest;
			MSocketService.Instance.SendProBuf(req, DealEnter);
		}
	}

	public void DealEnter(MPacketRespon pInfo)
	{
		ProtoGameRequest.MarryPlayerDetailRequest req = new ProtoGameRequest.MarryPlayerDetailRequest();
		req.PlayerID = mPlayerID;
		req.ProtoCMD = ProtoGameRequest.CommandID.MarryPlayerDetailRequest;
		MSocketService.Instance.SendProBuf(req, DealDetail);
	}

	public void DealDetail(MPacketRespon pInfo)
	{
		if (Util.LuaToTakeOver(ModuleName + ".DealDetail", new object[] { gameObject, pInfo }))
		{
			return;
		}
		UIFactory.Instance.HiddenWaitBar();
		mHostDetail = pInfo.ProtoRespon.PlayerDetailRespon;
		if (mHostDetail != null && mHostDetail.IconInfo != null)
		{
			mXQLookItem.SetItemObj(mHostDetail.IconInfo);
		}
	}
}
