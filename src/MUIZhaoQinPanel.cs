/*
 * Shows a paged, sortable and searchable list of entries, lets the player join, open or leave one,
 * and can show a single locally built entry for a guided tutorial step. Reloads go through the
 * static IsUpdate flag, which Update consumes once per frame through SendMessage. SendMessage
 * either builds the local entry with LeadFalseData when IsYD is set or refetches from index 0,
 * sized to the cached rows. Search and ButtonMore go through SendUpdateListMessage, whose replies
 * land in DealStart (replaces ZhaoQinTempList) or DealMore (appends). iglCurrent carries the
 * clicked row into the confirmation callback and its reply.
 */
using UnityEngine;
using System.Collections.Generic;

public class MUIZhaoQinPanel : MUIPanel
{
	public MUIList ListZhaoQin;

	
	public bool isClickMore = false;
	
	public int currIndex = 0;

	public ProtoGameRespon.MarryListItem iglCurrent;

	public	static bool	IsUpdate = false;

	public UIInput MyInput;

	public bool IsSS = false;
	
	/// <summary>
	/// Static switch read once by SendMessage. When true, the next reload shows the LeadFalseData
	/// entry instead of calling the server, and the switch is then cleared.
	/// </summary>
	public static bool IsYD = false;

	public List<object> ZhaoQinTempList = new List<object>();	
	
	public int oneMorePage = 10;

	private int mSortType = 1;
	
	public   static string				ModuleName		 = "muizhaoqinpanel_lua";

	/// <summary>
	/// Static, so every instance shares the search text; OnEnable clears it.
	/// </summary>
	public static string currSearchString = "";
	

	public override void HandleClick ( GameObject go )
	{
		if( !Util.LuaToTakeOver( ModuleName + ".HandleClick", gameObject,go ) ){
		if( UIFactory.IsClick( go, "GoIn" ) )
		{
			MBTListItem btn = go.GetComponent<MBTListItem>();			
			iglCurrent = btn.ObjInfo as ProtoGameRespon.MarryListItem;				
			// -10000 is the PlayerID that LeadFalseData gives its local entry. Clicking that entry
			// opens the tutorial view and sends nothing.
			if(iglCurrent.HeadInfo.PlayerID == -10000)
			{
				MUIZQZDPanel.ShowUIYD();
				return;
			}
			// Rows the player has neither joined nor owns need confirmation first;
			// SendPartakeMarryRequest then joins the row held in iglCurrent.
			if(!iglCurrent.IsMyJoin && !MDBFactory.Instance.IsMe(iglCurrent.HeadInfo.PlayerID))
			{
				UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIPayListPanel14"), Txt.GetString("MatchmakerTemple16"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), SendPartakeMarryRequest, null);	
			}
			else
			{				
				MUIZQZDPanel.ShowUI(iglCurrent.HeadInfo.PlayerID);
			}			
		}
		else if( UIFactory.IsClick( go, "Drop" ) )
		{
			MBTListItem btn = go.GetComponent<MBTListItem>();			
			iglCurrent = btn.ObjInfo as ProtoGameRespon.MarryListItem;				
			ProtoGameRequest.QuitMarryRequest pInfo=new ProtoGameRequest.QuitMarryRequest();
			pInfo.MarryType =2;
			pInfo.PlayerID=iglCurrent.HeadInfo.PlayerID;
			
			pInfo.ProtoCMD	= ProtoGameRequest.CommandID.QuitMarryRequest;
			MSocketService.Instance.SendProBuf (pInfo ,DealDrop);
		}
		else if( UIFactory.IsClick( go, "Refresh" ) )
		{
			IsUpdate = true;
			mSortType = 1;
		}
		else if( UIFactory.IsClick( go, "TimeBtn" ) )
		{
			IsUpdate = true;
			mSortType = 2;
		}
		else if( UIFactory.IsClick( go, "HotBtn" ) )
		{
			// Reloads without changing mSortType.
			IsUpdate = true;
		}
		else if( UIFactory.IsClick( go, "BTSS" ) )
		{
			currIndex=0;
			currSearchString = "";
			
			if(MyInput.value!=null)
			{
				currSearchString = MyInput.value;					
			}
			// Empty input ends an active search with an unfiltered reload, or otherwise only shows
			// a hint. Non-empty input starts a filtered reload from index 0.
			if(MyInput.value == null || MyInput.value == "")
			{
				if(IsSS)
				{
					IsSS = false;
					SendUpdateListMessage();
				}
				else
				{
					UIFactory.Instance.FloatTweenTxt (Txt.GetString(("LoveHouse21")));
				}					
			}
			else
			{
				IsSS = true;
				SendUpdateListMessage();
			}			
		}
		else if( UIFactory.IsClick( go, "ButtonMore" ) )
		{
			isClickMore = true;
			// Pages by a fixed step, e.g. 0, 10, 20, not by the number of cached rows.
			currIndex+= oneMorePage;
			SendUpdateListMessage();
		}

		}
	}

	/// <summary>
	/// Builds a one-entry list locally and shows it without using the network. ZhaoQinTempList is
	/// cleared, so a later refresh sizes itself as for an empty list. The entry is not cached, and
	/// ListInitOKYD runs once the list is built.
	/// </summary>
	public void LeadFalseData()
	{
		ProtoGameRespon.MarryInfoList pInfo=new ProtoGameRespon.MarryInfoList();
		pInfo.InfoList = new ProtoGameRespon.MarryListItem[1];	
		pInfo.InfoList[0] = new ProtoGameRespon.MarryListItem();
		pInfo.InfoList[0].HeadInfo = new ProtoGameRespon.HeadIconInfo();
		pInfo.InfoList[0].HeadInfo.Name = Txt.GetString("PanelZhaoQinQD4");
		pInfo.InfoList[0].HeadInfo.XiaKeID = 1000046;
		pInfo.InfoList[0].HeadInfo.PlayerID = -10000;
		pInfo.InfoList[0].IsMyJoin = false;
		pInfo.InfoList[0].JoinNumber = 1;
		pInfo.InfoList[0].LeftTime = 10000;
		pInfo.InfoList[0].SexType = 1;
		pInfo.InfoList[0].Declaration = Txt.GetString("PanelCanYuXQ8");
		
		ZhaoQinTempList.Clear();
		List<object> ListTemp = new List<object>();
		if(pInfo.InfoList != null)
		{
			foreach(ProtoGameRespon.MarryListItem item in pInfo.InfoList)
			{
				ListTemp.Add(item);
			}
		}
		
		if(ListTemp != null)
		{
			ListZhaoQin.UpdateList(ListTemp,ListInitOKYD);
		}		
	}


	void ListInitOKYD()
	{
		// Registers the GoIn object of the first row, the local entry, as the tutorial click
		// target.
		MDBFactory.Instance.CheckLearnClick((ListZhaoQin.listItem[0] as MZhapQinListItem).GoInObj);
	}
	
	public void DealStart(MPacketRespon mpr)
	{
		if( Util.LuaToTakeOver( ModuleName + ".DealStart", gameObject, mpr ) ) return;
		ProtoGameRespon.MarryInfoList pInfo=mpr.ProtoRespon.MarryInfoListRespon;
		ZhaoQinTempList.Clear();
		List<object> ListTemp = new List<object>();
		if(pInfo.InfoList != null)
		{
			foreach(ProtoGameRespon.MarryListItem item in pInfo.InfoList)
			{
				ListTemp.Add(item);
				ZhaoQinTempList.Add(item);
			}
		}
		
		// When fewer than ListNum rows came back, a SexType -1 item is appended as the trailing
		// placeholder row. It is kept out of ZhaoQinTempList.
		if(ListTemp.Count < pInfo.ListNum)
		{
			ProtoGameRespon.MarryListItem baseItem = new ProtoGameRespon.MarryListItem();
			baseItem.SexType = -1;
			ListTemp.Add(baseItem);
		}
		
		if(ListTemp != null)
		{
			ListZhaoQin.UpdateList(ListTemp);
		}
		UIFactory.Instance.HiddenWaitBar();
	}
	
	public override void Start()
	{
		if( Util.LuaToTakeOver( ModuleName + ".Start", gameObject ) ) return;
		base.Start ();
		UIFactory.Instance.EnableAllClick = true;
		SdkConectorDataEye.TrackOnEvent (Txt.GetString ("MtaPage58"));
	}

	public void OnSelectChange()
	{
	}

	public override void  OnShow ()
	{
		if( Util.LuaToTakeOver( ModuleName + ".OnShow", gameObject ) ) return;
		SendUpdateListMessage();
		base.OnShow();
	}

	public void SendPartakeMarryRequest()
	{
		if( Util.LuaToTakeOver( ModuleName + ".SendPartakeMarryRequest", gameObject ) ) return;
		ProtoGameRequest.PartakeMarryRequest pInfo=new ProtoGameRequest.PartakeMarryRequest();
		pInfo.PlayerID= iglCurrent.HeadInfo.PlayerID;
		pInfo.MarryType= 2;
		pInfo.ProtoCMD	= ProtoGameRequest.CommandID.PartakeMarryRequest;
		MSocketService.Instance.SendProBuf (pInfo ,DealPartakeMarry);
	}
	
	public void DealPartakeMarry(MPacketRespon mpr)
	{
		if( Util.LuaToTakeOver( ModuleName + ".DealPartakeMarry", gameObject, mpr ) ) return;
		// Uses iglCurrent as set by the GoIn click, then reloads from currIndex through the
		// DealStart path.
		MUIZQZDPanel.ShowUI(iglCurrent.HeadInfo.PlayerID);


		SendUpdateListMessage();
	}

	public void DealDrop(MPacketRespon pInfo)
	{		
		if( Util.LuaToTakeOver( ModuleName + ".DealDrop", gameObject, pInfo ) ) return;
		IsUpdate = true;
	}

	public static void UpdateZhaoQinList()
	{
		if( Util.LuaToTakeOver( ModuleName + ".UpdateZhaoQinList" ) ) return;
		IsUpdate = true;
	}
	
	public void SendUpdateListMessage()
	{
		if( Util.LuaToTakeOver( ModuleName + ".SendUpdateListMessage", gameObject ) ) return;
		ProtoGameRequest.XiangQinListRequest pInfo=new ProtoGameRequest.XiangQinListRequest();
		pInfo.index=currIndex;
		pInfo.MarryType =2;
		pInfo.SortType = mSortType;
		pInfo.Num = oneMorePage;
		pInfo.Name = currSearchString;
		
		pInfo.ProtoCMD	= ProtoGameRequest.CommandID.XiangQinListRequest;
		if(isClickMore)
		{
			isClickMore = false;
			MSocketService.Instance.SendProBuf(pInfo ,DealMore);
		}
		else
		{
			MSocketService.Instance.SendProBuf(pInfo ,DealStart);//init list
		}
	}

	public void DealMore(MPacketRespon mpr)
	{
		if( Util.LuaToTakeOver( ModuleName + ".DealMore", gameObject, mpr ) ) return;
		ProtoGameRespon.MarryInfoList pInfo=mpr.ProtoRespon.MarryInfoListRespon;
		
		List<object> ListTemp = new List<object>();
		
		ZhaoQinTempList.ForEach(delegate(object i){ListTemp.Add(i);});
		
		if(pInfo.InfoList != null)
		{
			foreach(ProtoGameRespon.MarryListItem item in pInfo.InfoList)
			{
				ListTemp.Add(item);
				ZhaoQinTempList.Add(item);
			}
		}
		
		if(ListTemp.Count < pInfo.ListNum)
		{
			ProtoGameRespon.MarryListItem baseItem = new ProtoGameRespon.MarryListItem();
			baseItem.SexType = -1;
			ListTemp.Add(baseItem);
		}
		
		if(ListTemp != null)
		{
			ListZhaoQin.UpdateList(ListTemp);
		}
		
		UIFactory.Instance.HiddenWaitBar();		
	}

	public override void OnEnable()
	{
		if( Util.LuaToTakeOver( ModuleName + ".OnEnable", gameObject ) ) return;
		IsUpdate = true;
		// Re-enabling clears both the static filter and the input box before the flagged reload.
		currSearchString = "";
		MyInput.value = "";
	}

	void Update()
	{
		if(IsUpdate)
		{
			IsUpdate = false;			
			SendMessage();
		}
	}
	
	public void SendMessage()
	{
		if( Util.LuaToTakeOver( ModuleName + ".SendMessage", gameObject ) ) return;
		// IsYD is cleared after use, so only one reload shows the local entry.
		if (IsYD) {
			LeadFalseData();
			IsYD=false;
		}
		else {
			int t_iOneMorePage = oneMorePage;
			// Refetches from 0, covering the cached rows plus one, e.g. 20 cached rows give Num
			// 21. The current search text is kept.
			if (ZhaoQinTempList.Count > 0) {
				t_iOneMorePage = ZhaoQinTempList.Count + 1;
			}
		
			ProtoGameRequest.XiangQinListRequest pInfo = new ProtoGameRequest.XiangQinListRequest ();
			pInfo.index = 0;
			pInfo.MarryType = 2;
			pInfo.SortType = mSortType;
			pInfo.Num = t_iOneMorePage;
			pInfo.Name = currSearchString;
		
			pInfo.ProtoCMD = ProtoGameRequest.CommandID.XiangQinListRequest;
			if (isClickMore) {
				pInfo.Num = oneMorePage;
				isClickMore = false;
				MSocketService.Instance.SendProBuf (pInfo, DealMore);
			} else {
				MSocketService.Instance.SendProBuf (pInfo, DealStart);//init list
			}
		}
	}

}
