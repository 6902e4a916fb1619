/*
 * Shows the lucky-player activity, with description, time text and reward list taken from an
 * HDLuckyPlayerRequest reply; BTViewList opens PanelLuckPlayerList and fills it with the list
 * reply.
 */
using UnityEngine;
using ProtoBuf;
public class MUILuckPlayerPanel:MUICenterPanel
{
	public UILabel labelDesc;
	
	public UILabel labelDescTime;
	
	public MRewardsAdvanceListItem rewardsInfo;
	
	public GameObject goRoot;
	
	private ProtoGameRespon.HDLuckyPlayer hdInfo;
	
	public override void Start ()
	{
        base.Start();
		// goRoot stays hidden until the first DealRespon activates it.
		MNGUITools.DeActiveObject (goRoot);
	}
	
	public override void HandleClick (GameObject go)
	{
		if(UIFactory.IsClick(go,"BTViewList"))
		{
			MSocketService.Instance.SendLuckListRequest((uint)0,DealPlayerList);
		}
	}

	public override void OnShow ()
	{
		OnMoveFinished();
	}

	public override void OnMoveFinished ()
	{
		// Showing the panel and TimeUp both request with IDPlayerList 0.
		RequestInfo(0);
	}

	void RequestInfo(int IDPlayerList)
	{
		ProtoGameRequest.HDLuckyPlayerRequest gameRequest = new ProtoGameRequest.HDLuckyPlayerRequest();
		gameRequest.IDPlayerList=IDPlayerList;
		gameRequest.ProtoCMD=ProtoGameRequest.CommandID.HDLuckyPlayerRequest;
		MSocketService.Instance.SendProBuf(gameRequest,DealRespon);
	}

	void DealPlayerList(MPacketRespon pInfo)
	{
		// The object returned by InitPanel must carry MUILuckPlayerListPanel, whose PlayerList is
		// set directly from the reply.
		UIFactory.Instance.InitPanel("PanelLuckPlayerList").GetComponent<MUILuckPlayerListPanel>().PlayerList = pInfo.ProtoRespon.LuckyPlayerListRespon;
	}

	void DealRespon(MPacketRespon pInfo)
	{
		MNGUITools.ActiveObject(goRoot);
		hdInfo=pInfo.ProtoRespon.HDLuckyPlayerRespon;
		labelDesc.text=hdInfo.Desc;
		labelDescTime.text=hdInfo.TimeDesc;
		rewardsInfo.SetItemObj(hdInfo.rewardsList);
		UIFactory.Instance.HiddenWaitBar();
	}

	void TimeUp(GameObject go)
	{
		RequestInfo(0);
	}
}
