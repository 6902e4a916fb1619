/*
 * Arena challenge panel. On enable it requests the arena list and shows the opponents, the
 * player's rank and a rewards countdown. Clicking a StartArena button disables all clicks and
 * sends a challenge for that row's player. The response becomes an MStageBettleInfo that
 * MDBFactory uses to load the battle. IsBettle stays set across the battle, so the next list
 * response compares the old and new rank and shows a result tip.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoItem;

public class MUIArenaList : MUIPanel 
{

    public MUIList                  listPlayer;
    public UILabel                  lableDesc;
    public MUITimerLeft             timeLeftRewards;
    public UILabel                  lableIndex;
    public GameObject                goDesc;
    private string					PlayerTarget;
    private MBTListItem				btiCurrent;
    private ProtoRespon				prCurrent;
    
    private bool IsBettle = false;
    private PVPArenaList            arenaInfo;
	
	public override void HandleClick(GameObject go) {
		if(UIFactory.IsClick(go,"StartArena")){
			btiCurrent = go.GetComponent<MBTListItem>();
			UIFactory.Instance.EnableAllClick = false;
			StartArena();
		}
	}
	
	private void StartArena(){
		PVPArenaPlayerInfo		pInfo = btiCurrent.ObjInfo as PVPArenaPlayerInfo;
		PVPAreanStartRequest 	pRequest = new PVPAreanStartRequest();
		pRequest.TargetPlayer = pInfo.PlayerName;
		// Kept for StartPVPArena, which runs later from the response callback.
		PlayerTarget = pInfo.PlayerName;
		pRequest.ProtoCMD = CommandID.PVPArenaStartRequest;
		MSocketService.Instance.SendProBuf(pRequest,new NetEvent.DealProtoRespon(DealPVPArenaRespon));
	}
	
	public void DealPVPArenaRespon(MPacketRespon pInfo) {
		prCurrent = pInfo.ProtoRespon;
		// Without a result the battle does not start; an error tip is shown and the wait bar is
		// hidden.
		if(prCurrent.PVPAreanaResultInfo==null){
			UIFactory.Instance.FloatTipError("Get PVPAreanaResultInfo null!!!",false);
			UIFactory.Instance.HiddenWaitBar();
			return ;
		}
		StartPVPArena();
	}
	
	private void StartPVPArena(){
		IsBettle = true;
		PVPAreanResult			pr = prCurrent.PVPAreanaResultInfo;
		MStageBettleInfo		pBettleInfo = new MStageBettleInfo();
		pBettleInfo.ResultPVPArena = pr;
		pBettleInfo.LevelUpTip = prCurrent.LevelUpTip;
		pBettleInfo.ChaptID = 1005;
		pBettleInfo.TargetPlayerName = PlayerTarget;
		pBettleInfo.BattleDataInfo = pr.BattleDataInfo;
		MDBFactory.Instance.StageBettleInfo = pBettleInfo;
        MDBFactory.Instance.InitBettle(new NetEvent.LoadPanelHiddenDelegate(MDBFactory.Instance.StartBettle),
		                               Txt.GetString("PVPArena8"),"cpvp-2");
	}
	
	

    private void OnEnable()
    {
        RequstList();
    }

    private void RequstList(){

        MSocketService.Instance.SendCMCRequest(CommandID.PVPArenaList,new NetEvent.DealProtoRespon(DealRespon));
    }

    private void DealRespon(MPacketRespon pInfo)
    {
        if(IsBettle){
            IsBettle = false;
            // arenaInfo still holds the list from before the battle. A lower number is a better
            // rank, so startRank 12 and endRank 7 take the middle branch and show PVPArena6
            // followed by :7.
            int startRank = arenaInfo.IndexMy;
            int endRank = pInfo.ProtoRespon.PVPAreanaListRespon.IndexMy;
            if(startRank == endRank){
                UIFactory.Instance.FloatTip(Txt.GetString("PVPArena5"),false);
            }else if(startRank > endRank){
                UIFactory.Instance.FloatTip(Txt.GetOkString("PVPArena6")+":"+endRank,false);
            }else{
                UIFactory.Instance.FloatTip(Txt.GetErrorString("PVPArena7")+":"+endRank,false);
            }
        }
        arenaInfo = pInfo.ProtoRespon.PVPAreanaListRespon;
        
        lableDesc.text = arenaInfo.Desc;
		MDebug.Log("Naili:"+MDBFactory.Instance.PlayerInfo.Naili);
		MDebug.Log("arenaInfo.TimeToStart:"+arenaInfo.TimeToStart);
		// When the countdown ends, TimeUp requests the list again, and the timer restarts with
		// fresh data.
		timeLeftRewards.UpdateTime((long)arenaInfo.TimeToStart,new NetEvent.TimeUpDeleget(TimeUp));
        timeLeftRewards.Lable = arenaInfo.TimeTitle;
        listPlayer.UpdateList(arenaInfo.ListPlayer);
        lableIndex.text = arenaInfo.IndexMy.ToString();
        // goDesc is hidden in OnDisable and shown again only after new data has arrived.
        MNGUITools.ActiveObject(goDesc);
        UIFactory.Instance.HiddenWaitBar();
        MDBFactory.Instance.UpdateLearnNext();
    }
    private void OnDisable()
    {
        MNGUITools.DeActiveObject(goDesc);
    }

    private void TimeUp(GameObject go){
        RequstList();
    }
    
}
