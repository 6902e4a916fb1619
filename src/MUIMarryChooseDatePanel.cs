/*
 * Lists wedding dates from the server and books one. Start requests the list, and
 * ChooseWeddingDateRespon stores it and hands its items to the list widget. A click on an item's
 * BtOK sends a ChooseWeddingRequest for that item's ID with the static weddingType. The booking
 * reply refreshes MUIHunLiPanel and closes this panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class MUIMarryChooseDatePanel : MUIPanel
{
	
	public MUIList list;
	
	public ProtoGameRespon.MChooseWeddingList chooseWeddingList;
	
	public ProtoGameRespon.MChooseWeddingItem chooseWeddingItem;
	
	public List<object> mInfo = new List<object>();
	
	/// <summary>
	/// Static so ShowUI can set it before the panel instance exists; it keeps its value until the
	/// next ShowUI call.
	/// </summary>
	public static int weddingType;
	
	public static string ModuleName = "muimarrychoosedatepanel_lua";
	
	public void Start()
	{
		if (Util.LuaToTakeOver(MUIMarryChooseDatePanel.ModuleName + ".Start", new object[]
		{
			base.gameObject
		}))
		{
			return;
		}
		MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.ChooseWeddingListRequest, new NetEvent.DealProtoRespon(this.ChooseWeddingDateRespon));
	}
	
	public void ChooseWeddingDateRespon(MPacketRespon pInfo)
	{
		if (Util.LuaToTakeOver(MUIMarryChooseDatePanel.ModuleName + ".ChooseWeddingDateRespon", new object[]
		{
			base.gameObject,
			pInfo
		}))
		{
			return;
		}
		this.chooseWeddingList = pInfo.ProtoRespon.ChooseWeddingListRespon;
		UIFactory.Instance.HiddenWaitBar();
		this.list.UpdateList(this.chooseWeddingList.ChooseWeddingItemsObject);
	}
	
	public override void HandleClick(GameObject go)
	{
		if (Util.LuaToTakeOver(MUIMarryChooseDatePanel.ModuleName + ".HandleClick", new object[]
		{
			base.gameObject,
			go
		}))
		{
			return;
		}
		if (UIFactory.IsClick(go, "BtOK"))
		{
			// The item comes from the clicked button's MBTListItem. State 1 sends a booking, State
			// 2 shows a notice, and any other state does nothing.
			this.chooseWeddingItem = (go.GetComponent<MBTListItem>().ObjInfo as ProtoGameRespon.MChooseWeddingItem);
			if (this.chooseWeddingItem.State == 1)
			{
				ProtoGameRequest.ChooseWeddingRequest chooseWeddingRequest = new ProtoGameRequest.ChooseWeddingRequest();
				chooseWeddingRequest.WeddingType = MUIMarryChooseDatePanel.weddingType;
				chooseWeddingRequest.ID = this.chooseWeddingItem.ID;
				chooseWeddingRequest.ProtoCMD = ProtoGameRequest.CommandID.ChooseWeddingRequest;
				MSocketService.Instance.SendProBuf(chooseWeddingRequest, new NetEvent.DealProtoRespon(this.ConfirmRespon));
			}
			else if (this.chooseWeddingItem.State == 2)
			{
				UIFactory.Instance.FloatTweenTxt(Txt.GetString("Wedding31"));
			}
		}
	}
	
	public void ConfirmRespon(MPacketRespon pInfo)
	{
		if (Util.LuaToTakeOver(MUIMarryChooseDatePanel.ModuleName + ".ConfirmRespon", new object[]
		{
			base.gameObject,
			pInfo
		}))
		{
			return;
		}
		// The other panel is refreshed before this one closes.
		MUIHunLiPanel.UpdateInfo();
		this.HandleCloseButton();
	}
	
	public static void ShowUI(int type)
	{
		if (Util.LuaToTakeOver(MUIMarryChooseDatePanel.ModuleName + ".ConfirmRespon", new object[]
		{
			type
		}))
		{
			return;
		}
		// Must be stored before InitPanel, because the booking request reads it.
		MUIMarryChooseDatePanel.weddingType = type;
		UIFactory.Instance.InitPanel("MUIMarryChooseDatePanel");
	}
}
