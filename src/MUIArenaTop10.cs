/*
 * Leaderboard panel: each enable requests rank list RankID limited to 10 entries and fills
 * listPlayer from the response. A TeamInfo click on a row opens both the team view and the player
 * detail panels for that player. Each of those panels returns to the game frame when closed.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoItem;

public class MUIArenaTop10 : MUIPanel 
{
    public MUIList                  listPlayer;
    private PVPArenaPlayerInfo		pPlayerInfo;
    private RankListInfo            listInfo;
    public int                      RankID=1;
	
	public override void HandleClick(GameObject go) {
		if(UIFactory.IsClick(go,"TeamInfo")){
			pPlayerInfo = UIFactory.GetMBTListObj<PVPArenaPlayerInfo>(go);
			UIFactory.ShowPanelViewPlay(pPlayerInfo.PlayerName,new NetEvent.CloseTeamInfoDelegate(UIFactory.Instance.ShowGameFrame));
            UIFactory.ShowPanelPlayerDetail(pPlayerInfo.IconInfo, new NetEvent.CloseTeamInfoDelegate(UIFactory.Instance.ShowGameFrame));
		}
	}
    private void OnEnable()
    {
        RequstList();
    }

    private void RequstList(){
        MSocketService.Instance.SendRankListRequest(RankID,10,new NetEvent.DealProtoRespon(DealRespon));
    }

    private void DealViewRespon(MPacketRespon pInfo)
    {
        UIFactory.Instance.HiddenWaitBar();
    }

    
    private void DealRespon(MPacketRespon pInfo)
    {
        listInfo = pInfo.ProtoRespon.RankListRespon;
        // The score title is stored in a static on MUIRankListPanel before the list refreshes.
        MUIRankListPanel.ScoreTitle = listInfo.ScoreTitle;
        listPlayer.UpdateList(listInfo.ListPlayer);
        UIFactory.Instance.HiddenWaitBar();
    }
    
}
