using UnityEngine;

/// <summary>
/// View of one blind-date (XiangQin) entry, opened with its host's player id: the blind-date list
/// passes the host of the row, a chat link passes the id it carries. The entry is entered with
/// request 1141 (its joiners fill ListJoin) and the host's details (1138) fill the figure; BTCYXQ
/// joins through PanelQHXY.
/// </summary>
public class MUIXQLookPanel : MUIPanel
{
	public static string ModuleName = "muixqlookpanel_lua";

	/// <summary>
	/// Host of the entry shown; set by ShowUI before the panel is created.
	/// </summary>
	public static long mPlayerID;

	/// <summary>
	/// True once the player has joined the entry shown (set by PanelQHXY after its request), so
	/// the join button stays hidden. ShowUI clears it for a new entry.
	/// </summary>
	public static bool InType;

	/// <summary>
	/// Object of the open panel; the tutorial step returns to it when PanelQHXY closes.
	/// </summary>
	public static GameObject goPanel;

	//主持人形象
	public MXQLookItem mXQLookItem;

	//参与相亲按钮
	public GameObject BTCYXQ;

	//参与者列表
	public MUIList ListJoin;

	public ProtoGameRespon.MerryPlayerDetail mHostDetail;

	public static void ShowUI(long playerId)
	{
		if (Util.LuaToTakeOver(ModuleName + ".ShowUI", new object[] { playerId }))
		{
			return;
		}
		mPlayerID = playerId;
		InType = false;
		UIFactory.Instance.InitPanel("PanelXQLook");
	}

	public override void Start()
	{
		base.Start();
		goPanel = gameObject;
		if (MDBFactory.Instance.IsPanelLearn())
		{
			MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
		}
		ReStart();
	}

	/// <summary>
	/// Enters the entry again and refreshes the host's details (after joining, among others).
	/// </summary>
	public void ReStart()
	{
		if (Util.LuaToTakeOver(ModuleName + ".ReStart", new object[] { gameObject }))
		{
			return;
		}
		ProtoGameRequest.EnterXiangQinRequest req = new ProtoGameRequest.EnterXiangQinRequest();
		req.PlayerID = mPlayerID;
		req.MarryType = (int)SetDataType.XIANGQIN_SELECT;
		req.index = 0;
		req.Num = 10;
		req.ProtoCMD = ProtoGameRequest.CommandID.EnterXiangQinRequest;
		MSocketService.Instance.SendProBuf(req, DealEnter);
	}

	public void DealEnter(MPacketRespon pInfo)
	{
		ProtoGameRespon.EnterXiangQin enter = pInfo.ProtoRespon.EnterXiangQinRespon;
		if (enter != null && enter.InfoList != null)
		{
			ListJoin.UpdateList(new System.Collections.Generic.List<object>(enter.InfoList));
		}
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
		// The host cannot join his own entry, nor anyone twice.
		MNGUITools.SetActive(BTCYXQ, !InType && !MDBFactory.Instance.IsMe(mPlayerID));
	}

	public override void HandleClick(GameObject go)
	{
		if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new object[] { gameObject, go }))
		{
			return;
		}
		base.HandleClick(go);
		if (UIFactory.IsClick(go, "BTCYXQ"))
		{
			// The declaration panel needs the host's name for its chat line, so it waits for the
			// details.
			if (mHostDetail != null && mHostDetail.IconInfo != null)
			{
				MUIQHXYPanel.ShowUI(mHostDetail.IconInfo);
			}
		}
	}

	public override void OnDestroy()
	{
		if (goPanel == gameObject)
		{
			goPanel = null;
		}
		base.OnDestroy();
	}
}
