/*
 * Serves several friend views from one component, chosen by FriendsTypeID: 1 is the friend list
 * with a count and paging, 2 the push list, 3 the gifts list. On enable, and after refresh,
 * search, paging, gift claiming and invite-all, it sends FRIEND_OPERATION_LIST with the type, page
 * size, page index and an optional name, and DealList stores the reply in the field for that type.
 * Row actions keep the clicked PlayerFriends in friendsOperation. Their callbacks flag that entry
 * and redraw the list locally instead of fetching it again.
 */
using ProtoErrorCode;
using ProtoGameRequest;
using ProtoGameRespon;
using UnityEngine;
using ProtoItem;

public class MUIFriendsList : MUIPanel
{
    public UILabel lableNumsFriends;
    public MUIList listFriends;
    public MUIPage pageInfo;
    public UIInput inputNameSearch;
    public GameObject goGetAll;
    public UIScrollView scrollList;
    PlayerFriends friendsOperation;
    PlayerFriendsGifts friendGifts;
    public MUISelected seletChannel;
    FriendsListInfo flInfo;
    FriendsListPushInfo fPushList;
    FriendsGiftsListInfo fGiftsList;

    public MNumsItem NumsGetGiftsLeft;
    
    public int FriendsTypeID = 1;
    /// <summary>
    /// Page size sent as Nums with each list request.
    /// </summary>
    public int NumsShow = 10;

    private void OnEnable()
    {
   
            RequestList(null);


    }

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "StartOperation"))
        {
            // Menu labels map by position to the handlers: Friends15 to MenuSendMail, Friends16 to
            // DeletFriends, ChatTip3 to ViewPlayer and Chat2 to PrivateChat.
            friendsOperation = UIFactory.GetMBTListObj<PlayerFriends>(go);
            UIFactory.Instance.AlertMenuPanel(
                Txt.GetString("Friends14"),
                Txt.GetString("Friends13"),
                new string[] 
                { Txt.GetString("Friends15"), Txt.GetString("Friends16"), Txt.GetString("ChatTip3"), Txt.GetString("Chat2") },
                new NetEvent.AlertMenuDelegate[] 
                { 
                    MenuSendMail, DeletFriends, ViewPlayer, PrivateChat
                });
        }
        else if (UIFactory.IsClick(go, "GetGifts"))
        {
            friendGifts = UIFactory.GetMBTListObj<PlayerFriendsGifts>(go);
            MSocketService.Instance.SendFriendGiftsGetRequest(friendGifts.UIDGifts, DealGetGifts);

        }
        else if (UIFactory.IsClick(go, "GetAllGifts"))
        {
            // "0" in place of one gift's UID claims all gifts, and the reply triggers a full
            // refresh.
            MSocketService.Instance.SendFriendGiftsGetRequest("0", DealGetGifts);
        }
        else if (UIFactory.IsClick(go, "Refrensh"))
        {
            RequestList(null);
        }
        else if (UIFactory.IsClick(go, "Search"))
        {
            string sName = inputNameSearch.text;
            if (UIFactory.CheckInputIsNull(inputNameSearch))
            {
                return;
            }
            // The typed name is sent as the search filter; an empty input returns early.
            RequestList(sName);
             
        }
        else if (UIFactory.IsClick(go, "SendGifts"))
        {
            friendsOperation = UIFactory.GetMBTListObj<PlayerFriends>(go);
            // Operation code 3 sends one friend a gift; code 4 with id 0 and no name sends to
            // everyone.
            MSocketService.Instance.SendFriendOperationRequest(friendsOperation.IDPlayer, 3, friendsOperation.NamePlayer, string.Empty, DealSendGiftsOperation);
        }
        else if (UIFactory.IsClick(go, "SendAllGifts"))
        {
            MSocketService.Instance.SendFriendOperationRequest(0, 4, string.Empty, string.Empty, DealSendAllGiftsOperation);

        }
        else if (UIFactory.IsClick(go, "StartInvation"))
        {
            friendsOperation = UIFactory.GetMBTListObj<PlayerFriends>(go);
            MDBFactory.Instance.AlertRequestAddFriend(DealInvation, friendsOperation.IDPlayer, friendsOperation.NamePlayer);
        }
        else if (UIFactory.IsClick(go, "StartAllInvation"))
        {
            if (fPushList.ListFriends.Length <= 0)
            {
                return;
            }
            // Sends code 1 for each listed player without callbacks, then refreshes at once
            // instead of waiting for the replies.
            foreach (PlayerFriends friend in fPushList.ListFriends)
            {

                MSocketService.Instance.SendFriendOperationRequest(friend.IDPlayer, 1, friend.NamePlayer, string.Empty, null);
                
            }
            RequestList(null);
        }
        else if (UIFactory.IsClick(go, "FriendSelector"))
        {
            SdkConectorFB.FriendSelector();
        }
    }

    void ViewPlayer()
    {

        UIFactory.ShowPanelViewPlay(friendsOperation.NamePlayer, UIFactory.Instance.ShowGameFrame);

    }

    void DeletFriends()
    {
        MSocketService.Instance.SendFriendOperationRequest(friendsOperation.IDPlayer, 2, friendsOperation.NamePlayer, string.Empty, DealDeletFriendsOperation);
    }

    void PrivateChat()
    {
        MUIChatPanel.sTabDefault = "2ChatFriends";
        // The static tab makes the chat panel's Start select the friends channel, and the target
        // input is filled in before it opens.
        UIFactory.Instance.InitPanel("PaneChatList").GetComponent<MUIChatPanel>().inputTarget.text = friendsOperation.NamePlayer;
    }

    private void DealDeletFriendsOperation(MPacketRespon pInfo)
    {
        // Flags the row and redraws from flInfo.ListObj. The count drops only when the label and
        // flInfo exist, so 12/50 becomes 11/50.
        friendsOperation.IsDelet = true;
        listFriends.UpdateList(flInfo.ListObj);
        if (lableNumsFriends != null && flInfo != null)
        {
            flInfo.NumsCurrent--;
            lableNumsFriends.text = flInfo.NumsCurrent + "/" + flInfo.NumsMax;
        }
        UIFactory.Instance.HiddenWaitBar();
    }

    private void DealSendAllGiftsOperation(MPacketRespon pInfo)
    {
        // Every row is marked as gifted locally after one "send all" reply.
        foreach (PlayerFriends item in flInfo.ListObj)
        {
            item.IsSendGifts = true;
        }
        listFriends.UpdateList(flInfo.ListObj);
        UIFactory.Instance.HiddenWaitBar();
    }
    private void DealSendGiftsOperation(MPacketRespon pInfo)
    {
        friendsOperation.IsSendGifts = true;
        listFriends.UpdateList(flInfo.ListObj);
        UIFactory.Instance.HiddenWaitBar();
    }

    void MenuSendMail()
    {
        MDBFactory.Instance.SendMail(friendsOperation.IDPlayer, friendsOperation.NamePlayer);
    }

    private void DealGetGifts(MPacketRespon pInfo)
    {

        RequestList(null);
    }

    private void DealInvation(MPacketRespon pInfo)
    {
        friendsOperation.IsInvation = true;
        listFriends.UpdateList(fPushList.ListObj);
        UIFactory.Instance.HiddenWaitBar();
    }

    void RequestList(string sName)
    {
        if (pageInfo != null)
        {

            // Paging calls PageRoll, which asks again with no name, so a search filter is dropped
            // when the page changes.
            pageInfo.RollDeleg = PageRoll;

        }


        ProtoGameRequest.FriendsListRequest pendingRequest = new ProtoGameRequest.FriendsListRequest();
        pendingRequest.ProtoCMD = (int)ProtoErrorCode.ServerCommand.FRIEND_OPERATION_LIST;
        pendingRequest.TypeList = FriendsTypeID;
        pendingRequest.Nums = NumsShow;
        if (pageInfo != null)
        {
            // Without a pager, the request's page index stays at its default.
            pendingRequest.CurrentPageIndex = pageInfo.PageCurrentNums;
        }


        pendingRequest.NameSearch = sName;
        MSocketService.Instance.SendProBuf(pendingRequest, DealList);

    }

    private void DealList(MPacketRespon pInfo)
    {

        switch (FriendsTypeID)
        {
            // Type 1 updates the list, the count label and the pager; type 2 updates only the
            // list; type 3 goes through UpdateGiftsList.
            case 1:
                flInfo = pInfo.ProtoRespon.FriendListRespon;
                listFriends.UpdateList(flInfo.ListObj, UpdateCompleted);
                lableNumsFriends.text = flInfo.NumsCurrent + "/" + flInfo.NumsMax;
                pageInfo.UpdatePage(flInfo.CurrentPageIndex, flInfo.PageMax);
                break;
            case 2:
                fPushList = pInfo.ProtoRespon.FriendListPushRespon;
                listFriends.UpdateList(fPushList.ListObj, UpdateCompleted);
                break;
            case 3:
                fGiftsList = pInfo.ProtoRespon.FriendGiftsListRespon;
                // The counter of remaining claims is shown only when at least one gift row came
                // back.
                if (fGiftsList.ListFriends == null || fGiftsList.ListFriends.Length <= 0)
                {
                    MNGUITools.DeActiveObject(this.NumsGetGiftsLeft.gameObject);
                }
                else
                {
                    MNGUITools.ActiveObject(this.NumsGetGiftsLeft.gameObject);
                }
                UpdateGiftsList(fGiftsList);
                break;
            default:
                break;
        }
        UIFactory.Instance.HiddenWaitBar();

    }

    void UpdateCompleted()
    {
        scrollList.ResetPosition();
    }

    void UpdateGiftsList(ProtoGameRespon.FriendsGiftsListInfo fList)
    {
        // The claim-all button needs both rows and claims left: 3 gifts with TimesGetLeft 0 still
        // hides it.
        if (fList.ListFriends != null && fList.ListFriends.Length > 0 && fList.TimesGetLeft > 0)
        {
            MNGUITools.ActiveObject(goGetAll);
        }
        else
        {
            MNGUITools.DeActiveObject(goGetAll);
        }
        if (NumsGetGiftsLeft != null)
        {
            NumsGetGiftsLeft.Nums = fList.TimesGetLeft;
        }
        listFriends.UpdateList(fList.ListObj, UpdateCompleted);
        pageInfo.UpdatePage(fList.CurrentPageIndex, fList.PageMax);


    }

    void PageRoll()
    {
        RequestList(null);
    }

}
