/*
 * Shows a paged list of couples that the player can challenge, with a name search and a toggle,
 * and starts a fight from a row. SendUpdateListMessage builds one list request from currIndex,
 * oneMorePage, currSearchString and the toggle. A first page goes to DealStart, which replaces the
 * list; a "more" click goes to DealMore, which appends to ListXiaLvTempList. OnEnable, toggle and
 * select changes and DealRobHeartStone only set IsUpdate, and Update turns that flag into a full
 * reset and reload on the next frame. Each method first offers itself to the Lua module named by
 * ModuleName and skips its C# body when that call returns true.
 */
using UnityEngine;
using System.Collections.Generic;

public class MUIXiaLvPanel : MUIPanel
{
	public UIInput MyInput;

	public MUIList ListXiaLv;
	
	public bool IsSS;
	
	public bool IsUpdate;


	
	/// <summary>
	/// Filter sent as the request's Name; BTSS fills it from MyInput, and Update clears it.
	/// </summary>
	public string currSearchString = "";
	
	public int oneMorePage = 10;
	
	/// <summary>
	/// Every real row loaded so far, without the trailing placeholder; DealMore rebuilds the shown
	/// list from it.
	/// </summary>
	public List<object> ListXiaLvTempList = new List<object>();	
	
	public bool isClickMore = false;
	
	/// <summary>
	/// Start index for the next request: 0 for a fresh list, raised by oneMorePage on each
	/// ButtonMore click, e.g. 0, 10, 20.
	/// </summary>
	public int currIndex = 0;
	
	public ProtoGameRespon.coupleInfoItem iglCurrent;//当前处理对象	
	
	public   static string				ModuleName		 = "muiXiaLvnpanel_lua";
	
	
	public override void HandleClick ( GameObject go )
	{
		if( !Util.LuaToTakeOver( ModuleName + ".HandleClick", gameObject,go ) ){
		if( UIFactory.IsClick( go, "ButtonMiddle" ) )
		{
			MBTListItem btn = go.GetComponent<MBTListItem>();			
			iglCurrent = btn.ObjInfo as ProtoGameRespon.coupleInfoItem;				
			// Reads two HeadInfo entries, the first and second member of the couple, and passes
			// both ids and names to the fight.
			UIFactory.Instance.StartFight(iglCurrent.CoupleID,"", 2, iglCurrent.HeadInfo[0].PlayerID, iglCurrent.HeadInfo[0].Name, iglCurrent.HeadInfo[1].PlayerID,iglCurrent.HeadInfo[1].Name);			
		}
		else if( UIFactory.IsClick( go, "BTSS" ) )
		{
			currIndex=0;
			currSearchString = "";
			
			if(MyInput.value!=null)
			{
				currSearchString = MyInput.value;					
			}
			// An empty search ends an active search by reloading the unfiltered list; with no
			// search active it only shows a hint text.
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
			// Set before sending so SendUpdateListMessage routes the reply to DealMore;
			// SendUpdateListMessage clears the flag again.
			isClickMore = true;
			currIndex+= oneMorePage;
			SendUpdateListMessage();
		}
		}
	}
	

	
	
	
	
	public override void Start()
	{
		if( Util.LuaToTakeOver( ModuleName + ".Start", gameObject ) ) return;
		base.Start ();
		UIFactory.Instance.EnableAllClick = true;
		SdkConectorDataEye.TrackOnEvent (Txt.GetString ("MtaPage60"));
	}

	public void OnToggleChange()
	{
		IsUpdate = true;
	}
	
	public UIToggle toggleXialv;


	public void SendUpdateListMessage()
	{
		if( Util.LuaToTakeOver( ModuleName + ".SendUpdateListMessage", gameObject ) ) return;
		ProtoGameRequest.XiangQinListRequest pInfo=new ProtoGameRequest.XiangQinListRequest();
		pInfo.index=currIndex;
		pInfo.MarryType=3;
		pInfo.Num = oneMorePage;
		pInfo.IsShowCanFight=toggleXialv.value;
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

	public override void  OnShow ()
	{
		if( Util.LuaToTakeOver( ModuleName + ".OnShow", gameObject ) ) return;
		SendUpdateListMessage();
		base.OnShow();
	}

	public void DealStart(MPacketRespon mpr)
	{
		if( Util.LuaToTakeOver( ModuleName + ".DealStart", gameObject, mpr ) ) return;

		ProtoGameRespon.coupleInfoList pInfo=mpr.ProtoRespon.coupleInfoListRespon;
		// Stored globally so MXiaLvListItem can label and enable each row's fight button from it.
		MDBFactory.Instance.RobHeartStoneLiftTime = pInfo.TimesLeft;
		
		ListXiaLvTempList.Clear();
		pInfo.XLListObject.ForEach(delegate(object i){ ListXiaLvTempList.Add(i);});
		
		// When the server reports more entries (ListNum) than it returned, a CoupleID -1 entry is
		// appended, and MXiaLvListItem draws it as the load-more row; e.g. 10 of 25 gives 11 rows.
		// It is added after the copy, so ListXiaLvTempList stays free of it.
		if(pInfo.XLListObject.Count < pInfo.ListNum)
		{
			ProtoGameRespon.coupleInfoItem baseItem = new ProtoGameRespon.coupleInfoItem();
			baseItem.CoupleID = -1;
			pInfo.XLListObject.Add(baseItem);
		}
		
		ListXiaLv.UpdateList(pInfo.XLListObject);
		

		UIFactory.Instance.HiddenWaitBar();
	}

	public void DealRobHeartStone()
	{
		if( Util.LuaToTakeOver( ModuleName + ".DealRobHeartStone", gameObject ) ) return;
		IsUpdate = true;
	}

	
	
	public void DealMore(MPacketRespon mpr)
	{		
		if( Util.LuaToTakeOver( ModuleName + ".DealMore", gameObject, mpr ) ) return;
		ProtoGameRespon.coupleInfoList pInfo=mpr.ProtoRespon.coupleInfoListRespon;
		MDBFactory.Instance.RobHeartStoneLiftTime = pInfo.TimesLeft;
		
		List<object> ListTemp = new List<object>();
		
		// The shown list is rebuilt from the cached rows plus the new page. The earlier
		// placeholder is dropped and re-added only if ListTemp is still short of ListNum, e.g. 20
		// of 25.
		ListXiaLvTempList.ForEach(delegate(object i){ ListTemp.Add(i);});
		
		foreach(ProtoGameRespon.coupleInfoItem item in pInfo.InfoList)
		{
			ListTemp.Add(item);
			ListXiaLvTempList.Add(item);
		}
		
		if(ListTemp.Count < pInfo.ListNum)
		{
			ProtoGameRespon.coupleInfoItem baseItem = new ProtoGameRespon.coupleInfoItem();
			baseItem.CoupleID = -1;
			ListTemp.Add(baseItem);
		}

		ListXiaLv.UpdateList(ListTemp);
		UIFactory.Instance.HiddenWaitBar();
	}

	public void OnSelectChange()
	{
		IsUpdate = true;
	}

	public override void OnEnable()
	{
		if( Util.LuaToTakeOver( ModuleName + ".OnEnable", gameObject ) ) return;
		IsUpdate = true;
		
	}

	void Update()
	{
		// Runs the reload on the frame after the flag is set. It clears paging, the search text
		// and the input box, so the fresh list starts at index 0.
		if(IsUpdate)
		{
			IsUpdate = false;
			currIndex = 0;
			currSearchString = "";
			MyInput.value = "";
			SendUpdateListMessage();
		}
	}
}
