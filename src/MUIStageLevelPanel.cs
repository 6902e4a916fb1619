/*
 * Entry panel for one PVE stage, with start and quick-finish buttons per difficulty, remaining
 * tries, a priced refresh and the Tili cost. Setting LevelItem sets StageInfo, which re-reads the
 * stage from MDBFactory and then sets Info to lay out the widgets. Clicks take a difficulty index
 * from the button name, run the checks, ask MDBFactory to start or finish the battle, and destroy
 * the panel.
 */
using UnityEngine;
using ProtoGameRespon;
using ProtoGameRequest;
using ProtoItem;

public class MUIStageLevelPanel : MUIPanel 
{
    public UILabel lableTitle;
    public MUIItemBase iconEnemy;
	public UISprite spriteIconBG;
	public UILabel lableNumsLevel;
    public UILabel lableInfo;
	public UILabel lableTili;
	public MStageLevelItem[] levelItems;
	public UISprite				SpriteBG1;
	public UISprite				SpriteBG2;
	public UIGrid				gridStart;
    public UILabel lableGifts;
    public GameObject goRefresh;
    public MNumsItem numsPriceRefesh;
    public GameObject goPanelRoot;
    public Transform transListRoot;
	private PveStageInfo		pInfo;
    private MLevelItem 			mLevelItem;
	private LevelInfo			lvInfo;
    private bool isUpdatePos = true;
    public MUIList                  ListGifts;

	public override void HandleClick(GameObject go) {
        // IsFirst is cleared on every click. Only difficulty 0 copies the stage's IsFirst back, so
        // higher difficulties are always sent with it false.
        lvInfo.IsFirst = false;
		MDebug.Log("Name:"+go.name);
        // Buttons are matched by name prefix, and the digit after ButtonStart or ButtonFinish
        // becomes LevelDiffIndex.
        if(go.name.StartsWith("ButtonStart0") || go.name.StartsWith("ButtonFinish0")){

            PublicDataManager.Instance.isEliteBattle = false;

			UIFactory.Instance.ShowWaitBar();
            lvInfo.IsFirst = pInfo.IsFirst;
			lvInfo.LevelDiffIndex = 0;
            if(go.name.StartsWith("ButtonStart0")){
                RequestBettle();
            }else{
                RequestBettleFinish();
            }
		}else	if(go.name.StartsWith("ButtonStart1") || go.name.StartsWith("ButtonFinish1")){

            PublicDataManager.Instance.isEliteBattle = false;

			UIFactory.Instance.ShowWaitBar();
			lvInfo.LevelDiffIndex = 1;
            if(go.name.StartsWith("ButtonStart1")){
                RequestBettle();
            }else{
                RequestBettleFinish();
            }
		}else	if(go.name.StartsWith("ButtonStart2") || go.name.StartsWith("ButtonFinish2")){

            PublicDataManager.Instance.isEliteBattle = false;

			UIFactory.Instance.ShowWaitBar();
			lvInfo.LevelDiffIndex = 2;
            if(go.name.StartsWith("ButtonStart2")){
                RequestBettle();
            }else{
                RequestBettleFinish();
            }
		// 刷新次数
		}else	if(UIFactory.IsClick(go,"ButtonRfresh")){
            // Sends a clean request for this stage's refresh cooldown with the stage id as text.
            // DealRefresh then redraws the level item.
            MSocketService.Instance.SendCleanCDRequest((int)ProtoGameRequest.CleanCDRequest.EnumCDCleanKind.PVERfreshCD,pInfo.StageID.ToString(),new NetEvent.DealProtoRespon(DealRefresh));
		}
	}

    private bool RequestBettleFinish(){
        // When FloatTipVipNeed returns true, the request stops, the wait bar is hidden and the
        // panel stays open.
        if (UIFactory.Instance.FloatTipVipNeed(MDBFactory.Instance.VIPDataInfo.PVENormalQuickFinishVIP)) {
            UIFactory.Instance.HiddenWaitBar();
            return false;
        }
        MDebug.Log(MDBFactory.Instance.LvUpInfo.TiliNeedPVE+":"+pInfo.TimesFinish);

        // An active quick-finish cooldown offers to pay CDPveCleanPrice to clear it. On confirm,
        // CleanCDConfirm sends the request and DealCDClean reloads the stage.
        if(MDBFactory.Instance.PlayerInfo.TimeCDPveQuick>0){
            UIFactory.Instance.AlertGoldUse(Txt.GetString("PVEFinishCD0"),Txt.GetString("PVEFinishCD2"),Txt.GetString("PVEFinishCD1"),string.Empty,MDBFactory.Instance.PlayerInfo.CDPveCleanPrice,new NetEvent.AlertConfirmDelegate(CleanCDConfirm));
            UIFactory.Instance.HiddenWaitBar();
            return false;
        }
		// The cost scales with the number of fights; for example, TiliNeedPVE 6 and TimesFinish 3
		// need 18. The panel is destroyed whether or not the check passes.
		if(UIFactory.Instance.IsEnoughNeed(4444, MDBFactory.Instance.LvUpInfo.TiliNeedPVE*pInfo.TimesFinish)){
			MDBFactory.Instance.RequestBettleFinish(lvInfo,this,pInfo.TimesFinish);
		}
        DestoryPanel();
        return true;
    }

    private void CleanCDConfirm(){
        MSocketService.Instance.SendCleanCDRequest((int)ProtoGameRequest.CleanCDRequest.EnumCDCleanKind.SweepCD,string.Empty,new NetEvent.DealProtoRespon(DealCDClean));
    }

    private void DealCDClean(MPacketRespon pRepon){
        UpdateStageInfo();
        UIFactory.Instance.FloatTipOk("PVEFinishCD3",true);
        UIFactory.Instance.HiddenWaitBar();
    }

    private void RequestBettle(){
        if(UIFactory.Instance.IsEnoughNeed(4444, MDBFactory.Instance.LvUpInfo.TiliNeedPVE)){
			MDBFactory.Instance.RequestBettle(lvInfo,this,1);
		}
		DestoryPanel();
    }

    private void DealRefresh(MPacketRespon pRepon){
        StageInfo = MDBFactory.Instance.StageList.GetStageInfo(MDBFactory.Instance.ChaptIDCurrent,pInfo.StageID);
        mLevelItem.SetItemObj(StageInfo);
        UIFactory.Instance.FloatTipOk("PVEFinishCD5",true);
        UIFactory.Instance.HiddenWaitBar();
    }



    public PveStageInfo			StageInfo {
		get {
			return pInfo;
		}
		set {
			pInfo = value;
			// Only the StageID of the assigned value is used, because the stage is looked up again
			// for the current chapter. pInfo must be set before Info, whose setter reads it.
			pInfo = MDBFactory.Instance.StageList.GetStageInfo(MDBFactory.Instance.ChaptIDCurrent,pInfo.StageID);
			MDebug.Log("StageInfo :"+(pInfo==null));
			Info = pInfo.StageInfo;
		}
	}
    public MLevelItem             LevelItem {
        get {
            return mLevelItem;
        }
        set {
            mLevelItem = value;
            // Setting LevelItem fills the panel. UpdateStageInfo and DealRefresh need mLevelItem
            // to be set this way first.
            StageInfo = value.StageInfo;
        }
    }
    public void UpdateStageInfo(){
        StageInfo = mLevelItem.StageInfo;
    }
	public LevelInfo	Info {
		get {
			return lvInfo;
		}
		set {
			lvInfo = value;
			spriteIconBG.spriteName = lvInfo.SpriteBGName;
			spriteIconBG.MakePixelPerfect();
            lableGifts.text = string.Empty;
            if(lvInfo.NumsEnterLimit<=7){
                MNGUITools.ActiveObject(lableInfo.gameObject);
            }else{
                MNGUITools.DeActiveObject(lableInfo.gameObject);
            }
            MNGUITools.DeActiveObject(lableGifts.gameObject);
            if(pInfo.TimesLeft<=0){
                numsPriceRefesh.Nums = pInfo.NumsBuyLeftPrice;
                MNGUITools.ActiveObject(goRefresh);
            }else{
                MNGUITools.DeActiveObject(goRefresh);
            }
			lableTitle.text = lvInfo.Name;
            lableNumsLevel.text = pInfo.TimesLeft.ToString();
            iconEnemy.SetItem( lvInfo.IDXiakeShow);
			for (int i = 0; i < lvInfo.PropLevel.Length; i++) {
				levelItems[i].SetItemObj(lvInfo.PropLevel[i]);
				levelItems[i].StageInfo = pInfo;
				// Diff gates each difficulty. With Diff 1, levels 0 and 1 can start, but only
				// level 0 can quick-finish, and only when TimesFinish is above 0. levelItems needs
				// at least PropLevel.Length entries.
				levelItems[i].IsCanStart = pInfo.Diff >= i;
				levelItems[i].IsCanFinish = pInfo.Diff > i &&  pInfo.TimesFinish>0;
			}
            // The layout shift runs once per panel, so later Info assignments do not move it
            // again. With 2 levels and a cellHeight of 100, SpriteBG1 goes from H to H-95+100 and
            // goPanelRoot moves down 50. With 3 levels, goPanelRoot does not move.
            if(isUpdatePos){
                int delHeight = 95;
                isUpdatePos = false;
                SpriteBG1.height=SpriteBG1.height-delHeight;
                transListRoot.localPosition = new Vector3(transListRoot.localPosition.x,transListRoot.localPosition.y+delHeight,transListRoot.localPosition.z);
                SpriteBG1.height = (int)(SpriteBG1.height + (lvInfo.PropLevel.Length-1)*gridStart.cellHeight);
                goPanelRoot.transform.localPosition = new Vector3(goPanelRoot.transform.localPosition.x,
                    goPanelRoot.transform.localPosition.y-(3-lvInfo.PropLevel.Length)*gridStart.cellHeight/2.0f,
                    goPanelRoot.transform.localPosition.z);
            }
			
            lableTili.text = Txt.GetString("ใช้พลัง:")+MDBFactory.Instance.LvUpInfo.TiliNeedPVE.ToString();
		}
	}
}
