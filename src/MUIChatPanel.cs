/*
 * Chat panel. The channel comes from the first digit of the selected tab's name. A send builds a
 * ChatInfo in ciSend and posts CHAT_SEND; when the reply comes back, that same ciSend is filled
 * with local player data, added to MDBFactory's shared listChatRespon and redrawn for
 * idChannelCurrent. Clicks on a message's attachment open a replay, item details or other panels.
 * The player menu stores its target in cAlertInfo for the menu handlers. While the panel is open
 * the game frame is hidden, and it is shown again in OnDestroy.
 */
using System;
using System.Collections.Generic;
using ProtoErrorCode;
using ProtoGameRespon;
using UnityEngine;
using LitJson;
using UIPropties;

public class MUIChatPanel : MUIPanel
{
	/// <summary>
	/// Other panels set this before opening chat, for example to "2ChatFriends"; Start selects it
	/// and then resets it, so later opens default to the world tab.
	/// </summary>
	public static string sTabDefault = "1ChatWorld";

	/// <summary>
	/// Prefix that RecordCallback puts in front of the voice-message fields.
	/// </summary>
	public static string soundMsgFlag = "[@#!SOUND-MSG!#@]";
	public MUISelected tabChat;
   
    public MUIItemBase itemNeed;
    public   UIScrollView scrollViewList;
    public UnityEngine.GameObject  goInput;
    public MQQPanel mSmileyPanel;
    public MUIList listChat;

    public override void Start()
    {

       
        tabChat.SelectCurrent(sTabDefault);
        sTabDefault = "1ChatWorld";

        base.Start();
    }

    public override void OnEnable()
    {
        // Hidden here and shown again in OnDestroy; if the level list panel exists, it is flagged
        // so that it only disables itself.
        MNGUITools.DeActiveObject(UIFactory.Instance.GameFramePanel.gameObject);
        if (UIFactory.Instance.GetPanel("PanelLevelList")!=null)
        {
            MUILevelListPanel.IsOnlyDisable = true;
        }

        base.OnEnable();
    }

    private int iTestIndex;
    public MUISelected seletChannel;


    public UIInput inputMsg;
    public UILabel inputTarget;
    ProtoGameRespon.ChatInfo ciSend;
	private int idChannelCurrent;
    ProtoGameRespon.ChatInfo cAlertInfo ;
    public override void HandleClick(GameObject go)
    {
		if (UIFactory.IsClick(go, "SendChat"))
		{
			// Tab names must start with a digit: "2ChatFriends" gives channel 2. Int32.Parse
			// throws if the first character is not a digit.
			int idChannel = Int32.Parse(seletChannel.goCurrent.name.Substring(0, 1));
			idChannelCurrent = idChannel;
	        string sContent = inputMsg.text;
	        
	        // Returns without sending when CheckInputIsNull reports the input empty.
	        if (UIFactory.CheckInputIsNull(inputMsg))
	        {
	            return;
	        }
	        
			// Friends messages need a target name and gang messages need GangID > 0. Every other
			// channel is addressed to "World".
			switch (idChannel)
			{
				case (int)ChatChannel.Friends:
					string sTarget = inputTarget.text;
					MDebug.Log("sTarget:" + sTarget);
		            if (sTarget == null || sTarget.Length <= 0)
		            {
		                UIFactory.Instance.FloatTipError("ChatTip6", true);
		                return;
		            }
					ciSend = ProtoGameRespon.ChatInfo.CreatInfo(idChannel, sContent, 0, sTarget);
					break;
				case (int)ChatChannel.Gang:
					if(MDBFactory.Instance.PlayerInfo.GangID<=0)
					{
						UIFactory.Instance.FloatTipError("Gang75", true);
		                return;
					}
					ciSend = ProtoGameRespon.ChatInfo.CreatInfo(idChannel, sContent, 0, "Gang");
					break;
				default:
					ciSend = ProtoGameRespon.ChatInfo.CreatInfo(idChannel, sContent, 0, "World");
					break;
			}
			
			
			
	        // DealSendMsg later completes ciSend, so ciSend must not be replaced before this
	        // request's reply arrives.
	        ProtoGameRequest.ChatSendRequest pendingRequest = new ProtoGameRequest.ChatSendRequest();
	        pendingRequest.chatSend = ciSend;
	        pendingRequest.ProtoCMD = (int)ProtoErrorCode.ServerCommand.CHAT_SEND;
	        MSocketService.Instance.SendProBuf(pendingRequest, DealSendMsg);
		}
		else if (UIFactory.IsClick(go, "LabelAttach"))
        {
            // An attachment takes priority. AttachType 0 requests a battle replay by UUID, and 1
            // parses the UUID as an item id for the detail view. Without an attachment,
            // ContentType picks the panel to open (1, 2 or 4), and the chat panel then closes for
            // any ContentType.
            ChatInfo ci = go.GetComponent<MBTListItem>().ObjInfo as ChatInfo;
            AttachInfo attach = ci.Attach;
            if (ci.Attach != null)
            {
                switch (attach.AttachType)
                {
                    case 0:
                        MDBFactory.Instance.RequestBettleReplay(ci.Attach.AttachUUID);
                        break;
                    case 1:
                        UIFactory.Instance.ShowItemDetailInfo(Int32.Parse(attach.AttachUUID));
                        break;
                }
            }
            else
            {
                if (ci.ContentType == 1)
                {
                    MUIXQLookPanel.ShowUI(ci.BanquetID);
                   
                }
                else if (ci.ContentType == 2)
                {
                    UIFactory.Instance.ShowGamePanel("PanelMatchmakerTemple");
                    mPlayerName = ci.IconInfo.Name;

                    // The name is kept in mPlayerName and the search runs 0.1 s later by method
                    // name through Invoke, so the method must not be renamed.
                    Invoke("SelectZhaoQinPanelAndSearch", 0.1f);
                }
                else if(ci.ContentType ==4)
                {
                    MUIWeddingPanel.ShowUI(ci.BanquetID);
                }
                HandleCloseButton();
            }
        }else if(UIFactory.IsClick(go,"BTSmiley")){
			mSmileyPanel.ShowSmiley(inputMsg);	
		}else if(UIFactory.IsClick(go,"BTRecord"))
		{
		}else if(UIFactory.IsClick(go,"ChatItem")){
			// Plays the clip of the first active player view, checked in the order Player,
			// PlayerMe, PlayerSys.
			MListChatItem mci = go.GetComponent<MListChatItem>();
			if(mci.Player.active){
				mci.Player.PlaySound();
			}else if(mci.PlayerMe.active){
				mci.PlayerMe.PlaySound();
			}else if(mci.PlayerSys.active){
				mci.PlayerSys.PlaySound();
			}
		}
	}

    private string mPlayerName = string.Empty;

    private void SelectZhaoQinPanelAndSearch()
    {

        MUIMatchmakerTemple.SelectZhaoQinPanelAndSearch(mPlayerName);
        HandleCloseButton();
    }

	private void RecordCallback(bool isSuccess,string version,string playerId,int audioLength){
		if(isSuccess && version!=null){
			// The voice message is sent as text: the flag, version, player id and length joined by
			// "_", so a 5-second clip ends in "_5". It goes to idChannelCurrent with inputTarget
			// as its target.
			string cnt = soundMsgFlag + "_"+version+"_"+playerId+"_"+audioLength;
			string sTarget = inputTarget.text;
			ciSend = ProtoGameRespon.ChatInfo.CreatInfo(idChannelCurrent,cnt, 0, sTarget);
	        ProtoGameRequest.ChatSendRequest pendingRequest = new ProtoGameRequest.ChatSendRequest();
	        pendingRequest.chatSend = ciSend;
	        pendingRequest.ProtoCMD = (int)ProtoErrorCode.ServerCommand.CHAT_SEND;
	        MSocketService.Instance.SendProBuf(pendingRequest, DealSendMsg);
		}
	}
	
	private void DealSendMsg(MPacketRespon pInfo)
    {

        // pInfo is not read. The sent message is echoed locally, with the sender fields taken from
        // the current player, and the shared list is created first if it is null.
        ciSend.SenderIDXiake = MDBFactory.Instance.XiaKePlayer.IDAvartar;
        ciSend.SenderName = UserConfig.RoleName;
        ciSend.SenderLeve = MDBFactory.Instance.XiaKePlayer.Level;
        ciSend.SenderLevelVIP = MDBFactory.Instance.VipLevel;
		if(MDBFactory.Instance.listChatRespon==null)
        {
            MDBFactory.Instance.listChatRespon = new ProtoGameRespon.ChatListInfo();
        }
        MDBFactory.Instance.listChatRespon.UpdateList(ciSend);

        UpdateChatList();
        inputMsg.text = string.Empty;
        UIFactory.Instance.HiddenWaitBar();
    }
	public override void UpdateItemInfo()
    {

        itemNeed.SetItem(7000019);
           
    }

    public void RequestList(int idChannel)
    {
		// -1 means keep the current channel, which is how OnNetReConnect reloads it. The System
		// channel sends no request and redraws from local data only.
		if(idChannel==-1)
		{
			idChannel = idChannelCurrent;
		}
		idChannelCurrent = idChannel;
		if(idChannel==(int)ChatChannel.System)
		{
			DealList(null);
		}
		else
		{
        	MSocketService.Instance.SendChatListRequest(idChannel, DealList);
		}
        
    }
    

    private void DealList(MPacketRespon pInfo)
    {


        // Redraws from MDBFactory's listChatRespon; the packet itself is not read.
        UpdateChatList();
        UIFactory.Instance.HiddenWaitBar();
    }

    private void TestChat(ProtoGameRespon.ChatInfo ci)
    {
		if(MDBFactory.Instance.listChatRespon==null)
        {
            MDBFactory.Instance.listChatRespon = new ProtoGameRespon.ChatListInfo();
        }
        MDBFactory.Instance.listChatRespon.UpdateList(ci);

        UpdateChatList();
    }

    public void AlertPlayerMenu(ProtoGameRespon.ChatInfo cInfo)
    {

        cAlertInfo = cInfo;
        // The labels match the delegates by position: ChatTip2 goes with AddToFriends, ChatTip4
        // with ChatWithPlayer and ChatTip3 with LookInfo. Keep both arrays in the same order.
        UIFactory.Instance.AlertMenuPanel(
            Txt.GetString("ChatTip0"),
            Txt.GetString("ChatTip1"),
            new string[] { Txt.GetString("ChatTip2"), Txt.GetString("ChatTip4"), Txt.GetString("ChatTip3") },
            new NetEvent.AlertMenuDelegate[] 
            { 
                AddToFriends, ChatWithPlayer,
                LookInfo
            });
    }

    void AddToFriends()
    {

        MDBFactory.Instance.AlertRequestAddFriend(null,
            cAlertInfo.SenderID, cAlertInfo.SenderName);
    }

    void ViewPlayer()
    {
        MDebug.Log("ViewPlayerViewPlayer");
        UIFactory.ShowPanelViewPlay(cAlertInfo.SenderName, UIFactory.Instance.ShowGameFrame);

    }

    void LookInfo()
    {
        MUIPlayerDetailPanel.ShowUI(cAlertInfo.IconInfo);
    }
    void ChatWithPlayer()
    {
        // Switches to the friends tab and fills in the sender as the private-chat target.
        seletChannel.SelectCurrent("2ChatFriends");
        inputTarget.text = cAlertInfo.SenderName;
    }

    public void UpdateChatList()
    {

        // With no list loaded nothing is redrawn, but the input area's visibility is still
        // updated. The System channel is read-only, so its input is hidden.
        if (MDBFactory.Instance.listChatRespon != null)
        {
            List<object> listchat = MDBFactory.Instance.listChatRespon.GetChatList(idChannelCurrent);
            MDebug.Log("UpdateChatList:" + listchat.Count + "-----------------");

            listChat.UpdateTableList((listchat),UpdateComplted);
        }

		if(idChannelCurrent==(int)ChatChannel.System)
		{
			MNGUITools.DeActiveObject(goInput);
		}
		else
		{
			MNGUITools.ActiveObject(goInput);
		}

    }

    void UpdateComplted()
    {
        // Scrolls back to the start once the table has been rebuilt.
        scrollViewList.ResetPosition();


    }


    private bool IsBattle;
	public override void BackToReplay()
	{
		// Makes OnDestroy call OnShow on the game frame as well as reactivating it.
		IsBattle = true;
	}

    public override void OnDestroy()
    {


        // Sends a chat list request for channel 0 with no callback, then restores the frame that
        // OnEnable hid.
        MSocketService.Instance.SendChatListRequest(0, null);
        
        MNGUITools.ActiveObject(UIFactory.Instance.GameFramePanel.gameObject);
        if (IsBattle)
        {
            UIFactory.Instance.GameFramePanel.OnShow();
        }
        base.OnDestroy();
    }

    public override void  OnNetReConnect()
    {
        // After a reconnect the cached chat is cleared and the current channel is fetched again.
        MDBFactory.Instance.ClearChatData();
        RequestList(-1);
    }

}
