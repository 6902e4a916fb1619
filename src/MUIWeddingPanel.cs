using UnityEngine;

/// <summary>
/// A couple's wedding banquet, opened from a chat invitation with the banquet id. Entering and
/// each action go through BanquetInfoRequest 1167: type 0 views, 1 gives petals, 2 sends a
/// chat line.
/// </summary>
public class MUIWeddingPanel : MUIPanel
{
	public static string ModuleName = "muiweddingpanel_lua";

	/// <summary>
	/// Banquet shown; set by ShowUI before the panel is created.
	/// </summary>
	public static long mBanquetID;

	//聊天输入框
	public UIInput mInput;

	public ProtoGameRespon.MBanquetInfo banquetInfo;

	public static void ShowUI(long banquetId)
	{
		if (Util.LuaToTakeOver(ModuleName + ".ShowUI", new object[] { banquetId }))
		{
			return;
		}
		mBanquetID = banquetId;
		UIFactory.Instance.InitPanel("PanelWedding");
	}

	public override void Start()
	{
		base.Start();
		SendBanquet(0, null, 0);
	}

	private void SendBanquet(int type, string info, int giftType)
	{
		ProtoGameRequest.BanquetInfoRequest req = new ProtoGameRequest.BanquetInfoRequest();
		req.ID = (int)mBanquetID;
		req.Tpye = type;
		req.SendInfo = info;
		req.GiftType = giftType;
		req.ProtoCMD = ProtoGameRequest.CommandID.BanquetInfoRequest;
		MSocketService.Instance.SendProBuf(req, DealRespon);
	}

	public void DealRespon(MPacketRespon pInfo)
	{
		if (Util.LuaToTakeOver(ModuleName + ".DealRespon", new object[] { gameObject, pInfo }))
		{
			return;
		}
		UIFactory.Instance.HiddenWaitBar();
		banquetInfo = pInfo.ProtoRespon.BanquetInfoRespon;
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
			if (UIFactory.CheckInputIsNull(mInput))
			{
				return;
			}
			SendBanquet(2, mInput.value, 0);
			mInput.value = string.Empty;
		}
		else if (UIFactory.IsClick(go, "BTGift"))
		{
			SendBanquet(1, null, 1);
		}
	}
}
