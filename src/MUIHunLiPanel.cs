using UnityEngine;

/// <summary>
/// Wedding page (婚礼) of the matchmaker temple, shown to a player with a partner who is not yet
/// married: fetches the wedding list (1163) and books a wedding. A button named "BTWedding" plus a
/// wedding type, e.g. "BTWedding1", opens the date choice for that type.
/// </summary>
public class MUIHunLiPanel : MUIPanel
{
	public static string ModuleName = "muihunlipanel_lua";

	private static MUIHunLiPanel instance;

	public ProtoGameRespon.MWeddingList weddingList;

	/// <summary>
	/// Fetches the wedding list again on the open page (after a date was booked); does nothing
	/// when the page is not open.
	/// </summary>
	public static void UpdateInfo()
	{
		if (Util.LuaToTakeOver(ModuleName + ".UpdateInfo"))
		{
			return;
		}
		if (instance != null)
		{
			instance.RequestInfo();
		}
	}

	public override void Start()
	{
		instance = this;
		base.Start();
		RequestInfo();
	}

	public void RequestInfo()
	{
		MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.WeddingListRequest, DealRespon);
	}

	public void DealRespon(MPacketRespon pInfo)
	{
		if (Util.LuaToTakeOver(ModuleName + ".DealRespon", new object[] { gameObject, pInfo }))
		{
			return;
		}
		UIFactory.Instance.HiddenWaitBar();
		weddingList = pInfo.ProtoRespon.WeddingListRespon;
	}

	public override void HandleClick(GameObject go)
	{
		if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new object[] { gameObject, go }))
		{
			return;
		}
		base.HandleClick(go);
		int type;
		if (go.name.StartsWith("BTWedding") && int.TryParse(go.name.Substring("BTWedding".Length), out type))
		{
			MUIMarryChooseDatePanel.ShowUI(type);
		}
	}

	public override void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
		base.OnDestroy();
	}
}
