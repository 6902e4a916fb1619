/*
 * Runs the achievement screen. Start registers the singleton, loads static definitions from a
 * streaming-assets file, builds the category headers, and then requests status from the server;
 * each response refreshes the headers and reopens the open category. A header click opens or
 * closes that header's list, closing any other open one first, and UITable reposition callbacks
 * chain the steps. A claim click sends a request whose response takes the same refresh path.
 */
using UnityEngine;

public class MUIAchiviePanel : MUIPanel {
	
	MAchiveTitleListItem achivieTitleCurrent;
	
	public UIScrollView listScrollView;
	public GameObject goListPanel;
	
	static MUIAchiviePanel achiviePanel;
	
	public ProtoItem.AchievementMainList AchiveListInfo;
	public ProtoGameRespon.AchievStatusList acStatusList;
	public MUIList listAchiveTitle;
	public UITable tableUI;
	
	ProtoGameRespon.GameNoticeListInfo gnInfo;

	public override void HandleClick (GameObject go)
	{
		if(go.name.StartsWith("AchiveTitle")){
			// Clearing onReposition first stops a callback left by an earlier click from firing on
			// this reposition.
			tableUI.onReposition = null;
			MAchiveTitleListItem sInfo = go.GetComponent<MAchiveTitleListItem>();	
			// Switching headers: the old list closes, the table repositions, and
			// TableUpdateCompleted then opens the new current header.
			if(achivieTitleCurrent != null && sInfo != achivieTitleCurrent && achivieTitleCurrent.IsOpen){
				tableUI.onReposition = TableUpdateCompleted;
				achivieTitleCurrent.CloseList();
				achivieTitleCurrent = sInfo;
				tableUI.repositionNow = true;
				return;
			}
			
			achivieTitleCurrent = sInfo;
			
			if(achivieTitleCurrent.IsOpen){
				achivieTitleCurrent.CloseList();
				tableUI.onReposition = ListCloseComplted;
				tableUI.repositionNow = true;
			}else{
				achivieTitleCurrent.OpenList(ListOpenComplted);	
			}
			
		}else if(go.name.StartsWith("BTGet")){
			
			ProtoGameRespon.AchievStatusInfo aInfo =  go.GetComponent<MBTListItem>().ObjInfo as ProtoGameRespon.AchievStatusInfo;
			ProtoGameRequest.AchieveRequest achiRequest = new ProtoGameRequest.AchieveRequest();
			// ActionType 1 with the row's main type and ID claims a reward; RequestList sends
			// ActionType 0 with zero IDs.
			achiRequest.ActionType = 1;
			achiRequest.TypeMainID = aInfo.TypeMainID;
			achiRequest.ID = aInfo.ID;
			
			achiRequest.ProtoCMD = ProtoGameRequest.CommandID.AchieveRequest;
			
			MSocketService.Instance.SendProBuf(achiRequest,DealListRespon);
		}else{
			base.HandleClick(go);
		}
	}
	
	void ListCloseComplted(){
		listScrollView.ResetPosition();
	}
	
	void ListOpenComplted(){
		tableUI.onReposition = TableUIUpdateCompleted;
		tableUI.repositionNow = true;
	}
	
	void TableUIUpdateCompleted(){
		if(achivieTitleCurrent != null && achivieTitleCurrent.listAchivie != null && achivieTitleCurrent.listAchivie.listItem != null){
			// Hands the first row's claim button to CheckLearnClick, so the open list needs at
			// least one item.
			MAchiveListItem item = achivieTitleCurrent.listAchivie.listItem[0] as MAchiveListItem;
			MDBFactory.Instance.CheckLearnClick(item.goGetRewards);
		}
	}

	void TableUpdateCompleted(){
		listAchiveTitle.ListPosReset();
		if(achivieTitleCurrent != null && !achivieTitleCurrent.IsOpen){
			achivieTitleCurrent.OpenList(ListOpenComplted);
		}
	}
	
	
	public override void Start ()
	{
		base.Start ();
		achiviePanel = this;
		// Set here so the first table layout after loading also runs TableUpdateCompleted.
		tableUI.onReposition = TableUpdateCompleted;
		UIFactory.Instance.ShowWaitBar();
        MNGUITools.DeActiveObject(goListPanel);

        StartCoroutine(MFile.ReadFileFromStreamAsset("db/achieveinfo.db", DealDataInfo));
	}
	
	public static MUIAchiviePanel Instance{
		get{return achiviePanel;}
	}
	
	void DealDataInfo(byte[] data){
		AchiveListInfo = MFile.ReadAsObject<ProtoItem.AchievementMainList>(data);

        MNGUITools.ActiveObject(goListPanel);
		listAchiveTitle.UpdateTableList(AchiveListInfo.ListObj,UpdateCompleted);
	}
	
	public void RequestList(){
		ProtoGameRequest.AchieveRequest achiRequest = new ProtoGameRequest.AchieveRequest();
		achiRequest.ActionType = 0;
		achiRequest.TypeMainID = 0;
		achiRequest.ID = 0;
		
		achiRequest.ProtoCMD = ProtoGameRequest.CommandID.AchieveRequest;
		
		MSocketService.Instance.SendProBuf(achiRequest,DealListRespon);
	}
	void DealListRespon(MPacketRespon pInfo){
		acStatusList = pInfo.ProtoRespon.AchievStatusListRespon;
		// Order matters: headers read acStatusList in UpdateStatusInfo, and the open category's
		// list is rebuilt from it afterwards.
		acStatusList.UpdateInfo();
		UpdateListTitle();
		UpdateAchiveList();
		UIFactory.Instance.HiddenWaitBar();
	}

	void UpdateListTitle(){
		bool isFirst = false;
		foreach (MListItem item in listAchiveTitle.listItem)
		{
			MAchiveTitleListItem aitem = item.GetComponent<MAchiveTitleListItem>();
			aitem.UpdateStatusInfo();
			
			// Only the first header with finished achievements is passed to CheckLearnClick.
			if(!isFirst && aitem.HaveGifts){
				isFirst = true;
				MDBFactory.Instance.CheckLearnClick(aitem.gameObject);
			}
		}
	}
	
	void UpdateAchiveList(){
		if(achivieTitleCurrent!=null && achivieTitleCurrent.IsOpen){
			achivieTitleCurrent.OpenList(ListOpenComplted);
		}
	}
	
	void UpdateCompleted(){
		
		// Status is requested only after the headers exist, because the response walks those
		// headers.
		RequestList();	
	}

	public override void OnDestroy ()
	{
		base.OnDestroy ();
		MDBFactory.Instance.UpdateLearnNext();
	
	}
}
