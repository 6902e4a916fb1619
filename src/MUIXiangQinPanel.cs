/*
 * Shows a paged, sortable list of matchmaking entries, lets the player open, leave or page through
 * them, and supports a tutorial step that picks a row. Reloads go through the static IsUpdate
 * flag, which Update consumes once per frame by calling SendMessage. SendMessage refetches from
 * index 0 with enough rows to cover what is already loaded and routes the reply to DealStart,
 * which rebuilds XiangQinTempList. ButtonMore instead calls SendUpdateListMessage starting at the
 * cache size, and DealMore appends. IsGetListOver is false while a fresh list request is pending,
 * and LearnCheck reads it together with iNumXiangQin.
 */
using UnityEngine;
using System.Collections.Generic;

public class MUIXiangQinPanel : MUIPanel
{
	public MUIList ListXiangQin;
	
	public bool isClickMore = false;
	
	public int currIndex = 0;

	public ProtoGameRespon.MarryListItem iglCurrent;//当前处理对象	

	/// <summary>
	/// Set in Start before the Lua check, so the panel is reachable even when Lua handles Start.
	/// </summary>
	public static MUIXiangQinPanel Instance;

	/// <summary>
	/// Row count of the last DealStart list, placeholder included; OnListCompleted and LearnCheck
	/// compare it with MaxLearnNeed.
	/// </summary>
	public int iNumXiangQin=0;

	public List<object> XiangQinTempList = new List<object>();
	
	public int oneMorePage = 10;

	/// <summary>
	/// Sort order sent with list requests: Refresh sets 1 and TimeBtn sets 2. The value persists
	/// across reloads.
	/// </summary>
	private int mSortType = 1;
	
	/// <summary>
	/// Static so UpdateXiangQinList and reply handlers can ask for a reload; Update consumes it on
	/// the next frame.
	/// </summary>
	public static bool IsUpdate = false;

	/// <summary>
	/// False from the moment SendMessage sends a fresh request until DealStart runs.
	/// </summary>
	public static bool IsGetListOver = true;
	public   static string				ModuleName		 = "muixiangqinpanel_lua";

	public override void Start()
	{
		Instance = this;
		if( Util.LuaToTakeOver( ModuleName + ".Start", gameObject ) ) return;
		base.Start ();
		UIFactory.Instance.EnableAllClick = true;
		SdkConectorDataEye.TrackOnEvent (Txt.GetString ("MtaPage59"));
	}

	
	
	public override void HandleClick ( GameObject go )
	{
		if( !Util.LuaToTakeOver( ModuleName + ".HandleClick", gameObject,go ) ){
		if( UIFactory.IsClick( go, "GoIn" ) )
		{
			MBTListItem btn = go.GetComponent<MBTListItem>();			
			iglCurrent = btn.ObjInfo as ProtoGameRespon.MarryListItem;				
			bool IsMe = iglCurrent.IsMyJoin;
			if(MDBFactory.Instance.IsMe(iglCurrent.HeadInfo.PlayerID))
			{
				IsMe = true;
			}
			
			MUIXQLookPanel.ShowUI(iglCurrent.HeadInfo.PlayerID);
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
		else if( UIFactory.IsClick( go, "Drop" ) )
		{
			MBTListItem btn = go.GetComponent<MBTListItem>();			
			iglCurrent = btn.ObjInfo as ProtoGameRespon.MarryListItem;				
			// Asks for confirmation; DropXiangQin runs only on OK and uses the iglCurrent captured
			// here.
			UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIPayListPanel14"), Txt.GetString("MatchmakerTemple20"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), DropXiangQin, null);			
		}
		else if( UIFactory.IsClick( go, "ButtonMore" ) )
		{
			isClickMore = true;
			// The next page starts right after the cached rows, e.g. 20 cached rows request index
			// 20.
			currIndex = XiangQinTempList.Count;
			SendUpdateListMessage();
		}
		}
	}

	/// <summary>
	/// Leaves the entry of the row captured in iglCurrent; DealDrop then flags a reload.
	/// </summary>
	public void DropXiangQin()
	{
		ProtoGameRequest.QuitMarryRequest pInfo=new ProtoGameRequest.QuitMarryRequest();
		pInfo.MarryType =1;
		pInfo.PlayerID=iglCurrent.HeadInfo.PlayerID;

		pInfo.ProtoCMD	= ProtoGameRequest.CommandID.QuitMarryRequest;
		MSocketService.Instance.SendProBuf (pInfo ,DealDrop);
	}

	public void DealDrop(MPacketRespon pInfo)
	{		
		if( Util.LuaToTakeOver( ModuleName + ".DealDrop", gameObject, pInfo ) ) return;
		IsUpdate = true;
	}

	public static void UpdateXiangQinList()
	{
		if( Util.LuaToTakeOver( ModuleName + ".UpdateXiangQinList" ) ) return;
		IsUpdate = true;
	}

	public void DealSS (MPacketRespon mpr)
	{
		if( Util.LuaToTakeOver( ModuleName + ".DealSS", gameObject, mpr ) ) return;
		UIFactory.Instance.HiddenWaitBar();
	}	

	public void SendUpdateListMessage()
	{
		if( Util.LuaToTakeOver( ModuleName + ".SendUpdateListMessage", gameObject ) ) return;
		ProtoGameRequest.XiangQinListRequest pInfo=new ProtoGameRequest.XiangQinListRequest();
		pInfo.index=currIndex;
		pInfo.MarryType=1;
		pInfo.SortType = mSortType;
		pInfo.Num = oneMorePage;
		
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
		
		XiangQinTempList.ForEach(delegate(object i){ListTemp.Add(i);});
		
		// A null InfoList is treated as an empty page.
		if(pInfo.InfoList != null)
		{
			foreach(ProtoGameRespon.MarryListItem item in pInfo.InfoList)
			{
				ListTemp.Add(item);
				XiangQinTempList.Add(item);
			}
		}
		
		// A SexType -1 item is appended as the placeholder row when fewer than ListNum rows are
		// shown, e.g. 20 of 25. It is not added to XiangQinTempList.
		if(ListTemp.Count < pInfo.ListNum)
		{
			ProtoGameRespon.MarryListItem baseItem = new ProtoGameRespon.MarryListItem();
			baseItem.SexType = -1;
			ListTemp.Add(baseItem);
		}
		
		if(ListTemp != null)
		{
			ListXiangQin.UpdateList(ListTemp);
		}
		
		UIFactory.Instance.HiddenWaitBar();		
	}
	
	public override void  OnShow ()
	{
		if( Util.LuaToTakeOver( ModuleName + ".OnShow", gameObject ) ) return;
		currIndex = 0;
		SendUpdateListMessage();
		base.OnShow();
	}

	public void DealStart(MPacketRespon mpr)
	{
		// Reset before the Lua check, and IsGetListOver is set on both paths, so a reply handled
		// by Lua still ends the pending state.
		iNumXiangQin = 0;
		if( Util.LuaToTakeOver( ModuleName + ".DealStart", gameObject, mpr ) ){
			IsGetListOver = true;
			return;
		}
		ProtoGameRespon.MarryInfoList pInfo=mpr.ProtoRespon.MarryInfoListRespon;
		XiangQinTempList.Clear();
		List<object> ListTemp = new List<object>();
		if(pInfo.InfoList != null)
		{
			foreach(ProtoGameRespon.MarryListItem item in pInfo.InfoList)
			{
				ListTemp.Add(item);
				XiangQinTempList.Add(item);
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
			iNumXiangQin = ListTemp.Count;
			// OnListCompleted runs as the UpdateList callback and hides the wait bar.
			ListXiangQin.UpdateList(ListTemp,OnListCompleted);
		}
		else
		{			
			UIFactory.Instance.HiddenWaitBar();				
		}
		IsGetListOver = true;
	}
	public int MaxLearnNeed = 8;
	public void OnListCompleted()
	{
		Debuger.Log("OnListCompleted");
		// Lists of at most MaxLearnNeed rows only hide the wait bar. MaxLearnNeed is 8 until
		// LearnCheck reloads it from text.
		if(iNumXiangQin <= MaxLearnNeed)
		{
			UIFactory.Instance.HiddenWaitBar();			
			return;
		}
		if(MDBFactory.Instance.IsPanelLearn())
		{
			ProtoItem.LearnListInfo mii = MDBFactory.Instance.LearnCurrentBaseList.learnDataCurrent;
			ProtoItem.LearnInfo li = MDBFactory.Instance.LearnCurrentBase;
		}
		UIFactory.Instance.HiddenWaitBar();						
	}
	public bool LearnCheck()
	{
		// The threshold is parsed from a text entry with int.Parse, which throws on a non-numeric
		// value.
		MaxLearnNeed = int.Parse (Txt.GetString ("LearnLovePlayerMax"));
		// Returns false only when the fresh list has arrived and holds fewer rows than the
		// threshold. While a request is still pending, the check goes on.
		if(IsGetListOver && iNumXiangQin < MaxLearnNeed)
		{
			return false;
		}
				
		ProtoItem.LearnListInfo mii = MDBFactory.Instance.LearnCurrentBaseList.learnDataCurrent;	
		// The tutorial targets the first row that does not belong to the player; if there is none,
		// nothing changes and false is returned.
		MXiangQinListItem learnItem = GetLearnItem();
		// Tutorial steps are addressed relative to learnIndexCurrent; the entries at offsets 0, 1,
		// 3 and 4 are rewritten here, then the chosen row's button is registered with
		// CheckLearnClick.
		if(learnItem!=null)
		{	
			//index 0			
			ProtoItem.LearnInfo li = mii.LearnList[mii.learnIndexCurrent + 0];
			li.ClickName = new string[]{"GoIn"};
			li.Desc = Txt.GetString("LearnLove1");
			//index 1
			li = mii.LearnList[mii.learnIndexCurrent + 1];
			li.ClickName = new string[]{"BTCYXQ"};
			li.Desc = Txt.GetString("LearnLove2");
			li.PanelName = "PanelXQLook";
			//index 3
			li = mii.LearnList[mii.learnIndexCurrent + 3];
			li.Desc = Txt.GetString("LearnLove3");
			li.PanelName = "PanelQHXY";
			//index 4
			li = mii.LearnList[mii.learnIndexCurrent + 4];
			li.Desc = Txt.GetString("LearnLove4");
			li.PanelName = "PanelXQLook";
			MDBFactory.Instance.CheckLearnClick(learnItem.goButton.gameObject);
			return true;
		}		
		return false;	
	}
	public MXiangQinListItem GetLearnItem()
	{
		// Walks the rows in display order and casts each one to MXiangQinListItem.
		foreach(MListItem item in ListXiangQin.listItem)
		{
			MXiangQinListItem myXiangQinItem = item as MXiangQinListItem;
			if(!myXiangQinItem.IsMy)
			{
				return myXiangQinItem;
			}
		}
		
		return null;
	}

	public void OnSelectChange()
	{
	}

	public override void OnEnable()
	{
		if( Util.LuaToTakeOver( ModuleName + ".OnEnable", gameObject ) ) return;
		IsUpdate = true;		
	}

	public void Update()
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
		// A refresh keeps everything already loaded on screen. With rows cached it asks for the
		// cache size plus one from index 0, e.g. 20 cached rows request 21; otherwise it asks for
		// one page of oneMorePage.
		int iOneMorePage = oneMorePage;
		if( XiangQinTempList.Count > 0 )
		{
			iOneMorePage = XiangQinTempList.Count + 1;
		}
		
		ProtoGameRequest.XiangQinListRequest pInfo=new ProtoGameRequest.XiangQinListRequest();
		pInfo.index=0;
		pInfo.MarryType =1;
		pInfo.SortType = mSortType;
		pInfo.Num = iOneMorePage;
		
		pInfo.ProtoCMD	= ProtoGameRequest.CommandID.XiangQinListRequest;
		// On the more path Num is replaced with a single page, while the request still starts at
		// index 0.
		if(isClickMore)
		{
			pInfo.Num = oneMorePage;
			isClickMore = false;
			MSocketService.Instance.SendProBuf(pInfo ,DealMore);
		}
		else
		{
			IsGetListOver = false;
			MSocketService.Instance.SendProBuf(pInfo ,DealStart);//init list
		}		
	}
}
