/*
 * Shows the gang's member list and the actions the player may take on a member. When the panel is
 * enabled it requests the member list, sorts it and fills MyList, then shows the member count
 * against the cap for the gang's level. Clicking a row's BTGangWu button opens a menu whose
 * entries depend on whether the row is the player and on the player's own rank flags. The member
 * actions open a confirm dialog whose confirm handler (the "HD" method) sends the request.
 * TempMGangMemberItem carries the clicked row to those handlers, and HSstagr tells the shared
 * response handler DealSJ whether to rebuild the list or go to the main UI.
 */
using Shared;
using System;
using System.Collections.Generic;
using UnityEngine;
public class MUIGangMemberTab : MUIPanel
{
    public MUIList MyList;
    public UILabel TxtMemberCount;
    /// <summary>
    /// Row last clicked through BTGangWu; OnClick sets it before showing the menu, and every menu
    /// and confirm handler reads the target's PlayerID and Name from it.
    /// </summary>
    private MGangMemberItem TempMGangMemberItem;
    /// <summary>
    /// Code written just before each request and switched on in DealSJ: 1 add friend, 2 member
    /// action 2 or 5, 3 action 3, 4 action 1, 5 action 4, 6 the GangEditRequest.
    /// </summary>
    private int HSstagr;
    /// <summary>
    /// Each method calls Util.LuaToTakeOver with this prefix plus "." plus its own name, and
    /// returns at once when that call reports true.
    /// </summary>
    public static string ModuleName = "muigangmembertab_lua";

    private void OnEnable()
    {
        // When Lua takes over here, this path sends no list request, so DealStart is not
        // registered from C#.
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", new System.Object[] { this.gameObject }))
        {
            return;
        }
        MDebug.Log("GangID" + MDBFactory.Instance.PlayerInfo.GangID.ToString());
        // The request is sent on every enable, so the list is reloaded each time the tab is shown;
        // DealStart receives the response.
        MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.GangMemberListRequest, new NetEvent.DealProtoRespon(this.DealStart));
    }

    private void DealStart(MPacketRespon mpr)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealStart", new System.Object[] { this.gameObject, mpr }))
        {
            return;
        }

        // A null member list keeps whatever rows MyList already shows, but the wait bar is still
        // hidden below.
        if (mpr.ProtoRespon.GangMemberListRespon.MemberList != null)
        {
            // Members are copied into a List<object> so they can be sorted with SortUseList and
            // given to MyList.UpdateList.
            List<object> listdata = new List<object>();
            for (int i = 0; i < mpr.ProtoRespon.GangMemberListRespon.MemberList.Length; i++)
            {
                listdata.Add(mpr.ProtoRespon.GangMemberListRespon.MemberList[i]);
            }
            listdata.Sort(this.SortUseList);
            // UpdateListOK is given as the reposition callback, so the count label is refreshed
            // from the rows the list actually holds.
            this.MyList.UpdateList(listdata, new UIGrid.OnReposition(this.UpdateListOK));
        }
        UIFactory.Instance.HiddenWaitBar();
    }


    /// <summary>
    /// Orders by IsOnLineSort ascending, then GangTitleID ascending, then GongXianValueSum
    /// descending. Example: equal online value and title, sums 300 (a) and 500 (b):
    /// 500.CompareTo(300) is positive, so the 500 member comes first. Returns 0 when all three
    /// match, and List.Sort is not stable, so such members may appear in either order.
    /// </summary>
    private int SortUseList(object a, object b)
    {
        // The list passed to Sort holds only GangMemberInfo objects taken from the response, so
        // these casts are expected to succeed.
        ProtoGameRespon.GangMemberInfo a1 = a as ProtoGameRespon.GangMemberInfo;
        ProtoGameRespon.GangMemberInfo b1 = b as ProtoGameRespon.GangMemberInfo;
        if (a1.IsOnLineSort() != b1.IsOnLineSort())
        {
            return a1.IsOnLineSort().CompareTo(b1.IsOnLineSort());
        }
        if (a1.GangTitleID != b1.GangTitleID)
        {
            return a1.GangTitleID.CompareTo(b1.GangTitleID);
        }
        if (a1.GongXianValueSum != b1.GongXianValueSum)
        {
            return  b1.GongXianValueSum.CompareTo(a1.GongXianValueSum);
        }
        return 0;
    }

    private void UpdateListOK()
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateListOK", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // Shows the row count over the cap for the current gang level; for example, 18 rows and a
        // cap of 30 give "18/30". The count comes from MyList.listItem, not from the response.
        this.TxtMemberCount.text = this.MyList.listItem.Count + "/" + MDBFactory.Instance.GangData.GetMemberMax(MDBFactory.Instance.GangBaseInfo.Level);
    }

    public void OnClick(GameObject go, MGangMemberItem aaMGangMemberItem)
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", new System.Object[] { this.gameObject, go, aaMGangMemberItem }))
        {
            return;
        }
        // Only the BTGangWu button is handled; clicks on other controls in a row do nothing here.
        if (UIFactory.IsClick(go, "BTGangWu"))
        {
            this.TempMGangMemberItem = aaMGangMemberItem;
            // On the player's own row, a title above 1 offers only TuiChu, and title 1 offers only
            // JieSan. A title of 0 or below shows no menu.
            if (UserConfig.IsMyName(aaMGangMemberItem.MyGangMemberInfo.Name)) //如果是自己
            {
                if (aaMGangMemberItem.MyGangMemberInfo.GangTitleID > 1)
                {
                    UIFactory.Instance.AlertMenuPanel(Txt.GetString("MUIGangMemberTab4"), Txt.GetString("MUIGangMemberTab5"), new string[] { Txt.GetString("MUIGangMemberTab10") }, new NetEvent.AlertMenuDelegate[] { this.TuiChu });
                }
                else if (aaMGangMemberItem.MyGangMemberInfo.GangTitleID == 1)
                {
                    UIFactory.Instance.AlertMenuPanel(Txt.GetString("MUIGangMemberTab4"), Txt.GetString("MUIGangMemberTab5"), new string[] { Txt.GetString("MUIGangMemberTab11") }, new NetEvent.AlertMenuDelegate[] { this.JieSan });
                }
            }
            else
            {
                // For other rows, the viewer's own flags are checked in order: IsGangBoss, then
                // IsGangBossVP, then IsGangMember. If none is set, no menu opens.
                if (MDBFactory.Instance.IsGangBoss)
                {
                    // For a boss viewer, a title-2 row gets AddToFriends, ZhanRang, ToDZ and
                    // TiChu, and any other row gets AddToFriends, ToFJY, ZhanRang and TiChu. The
                    // label array and the delegate array are paired by index, so they must be
                    // reordered together.
                    if (aaMGangMemberItem.MyGangMemberInfo.GangTitleID == 2)//如果是副会长
                    {
                        UIFactory.Instance.AlertMenuPanel(Txt.GetString("MUIGangMemberTab4"), Txt.GetString("MUIGangMemberTab5"), new string[] { Txt.GetString("MUIGangMemberTab6"), Txt.GetString("MUIGangMemberTab8"), Txt.GetString("MUIGangMemberTab22"), Txt.GetString("MUIGangMemberTab9") }, new NetEvent.AlertMenuDelegate[] { this.AddToFriends, this.ZhanRang, this.ToDZ, this.TiChu });

                    }
                    else
                    {
                        UIFactory.Instance.AlertMenuPanel(Txt.GetString("MUIGangMemberTab4"), Txt.GetString("MUIGangMemberTab5"), new string[] { Txt.GetString("MUIGangMemberTab6"), Txt.GetString("MUIGangMemberTab7"), Txt.GetString("MUIGangMemberTab8"), Txt.GetString("MUIGangMemberTab9") }, new NetEvent.AlertMenuDelegate[] { this.AddToFriends, this.ToFJY, this.ZhanRang, this.TiChu });
                    }

                }
                else if (MDBFactory.Instance.IsGangBossVP)
                {
                    // For a vice-boss viewer, only title-3 rows also offer TiChu; all other rows
                    // offer AddToFriends alone.
                    if (aaMGangMemberItem.MyGangMemberInfo.GangTitleID == 1)
                    {
                        UIFactory.Instance.AlertMenuPanel(Txt.GetString("MUIGangMemberTab4"), Txt.GetString("MUIGangMemberTab5"), new string[] { Txt.GetString("MUIGangMemberTab6") }, new NetEvent.AlertMenuDelegate[] { this.AddToFriends });
                    }
                    else if (aaMGangMemberItem.MyGangMemberInfo.GangTitleID == 3)
                    {
                        UIFactory.Instance.AlertMenuPanel(Txt.GetString("MUIGangMemberTab4"), Txt.GetString("MUIGangMemberTab5"), new string[] { Txt.GetString("MUIGangMemberTab6"), Txt.GetString("MUIGangMemberTab9") }, new NetEvent.AlertMenuDelegate[] { this.AddToFriends, this.TiChu });
                    }
                    else
                    {
                        UIFactory.Instance.AlertMenuPanel(Txt.GetString("MUIGangMemberTab4"), Txt.GetString("MUIGangMemberTab5"), new string[] { Txt.GetString("MUIGangMemberTab6") }, new NetEvent.AlertMenuDelegate[] { this.AddToFriends });
                    }
                }
                else if (MDBFactory.Instance.IsGangMember)//如果是普通会员
                {
                    UIFactory.Instance.AlertMenuPanel(Txt.GetString("MUIGangMemberTab4"), Txt.GetString("MUIGangMemberTab5"), new string[] { Txt.GetString("MUIGangMemberTab6") }, new NetEvent.AlertMenuDelegate[] { this.AddToFriends });
                }
            }
        }
    }

    public void AddToFriends()
    {
        if (Util.LuaToTakeOver(ModuleName + ".AddToFriends", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // For code 1, DealSJ does nothing but hide the wait bar; the friend request itself goes
        // through MDBFactory.AlertRequestAddFriend.
        this.HSstagr = 1;
        MDBFactory.Instance.AlertRequestAddFriend(new NetEvent.DealProtoRespon(this.DealSJ), this.TempMGangMemberItem.MyGangMemberInfo.PlayerID, this.TempMGangMemberItem.MyGangMemberInfo.Name);
    }

    public void ToFJY()
    {
        if (Util.LuaToTakeOver(ModuleName + ".ToFJY", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // The target's name is wrapped in NGUI colour markup ([cc33ff] ... [-]). ToFJYHD runs only
        // if the player confirms, and the cancel delegate is null.
        UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIGangMemberTab7"), Txt.GetString("MUIGangMemberTab14") + "[cc33ff]" + this.TempMGangMemberItem.MyGangMemberInfo.Name + "[-]" + Txt.GetString("MUIGangMemberTab15"), Txt.GetString("MUIGangMemberTab12"), Txt.GetString("MUIGangMemberTab13"), new NetEvent.AlertConfirmDelegate(this.ToFJYHD), null);
    }

    public void ToFJYHD()
    {
        if (Util.LuaToTakeOver(ModuleName + ".ToFJYHD", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // Code 2 makes DealSJ rebuild the list from the GangMemberListRespon carried in this
        // response.
        this.HSstagr = 2;
        ProtoGameRequest.GangMemberOperationRequest tempPB = new ProtoGameRequest.GangMemberOperationRequest();
        tempPB.ActionID = 2;
        tempPB.PlayerID = this.TempMGangMemberItem.MyGangMemberInfo.PlayerID;
        tempPB.PlayerName = this.TempMGangMemberItem.MyGangMemberInfo.Name;
        tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangMemberOprationRequest;
        MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealSJ));
    }

    public void ToDZ()
    {
        if (Util.LuaToTakeOver(ModuleName + ".ToDZ", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // Same confirm pattern as ToFJY, with its own strings; ToDZHD runs only on confirm.
        UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIGangMemberTab22"), Txt.GetString("MUIGangMemberTab23") + "[cc33ff]" + this.TempMGangMemberItem.MyGangMemberInfo.Name + "[-]" + Txt.GetString("MUIGangMemberTab24"), Txt.GetString("MUIGangMemberTab12"), Txt.GetString("MUIGangMemberTab13"), new NetEvent.AlertConfirmDelegate(this.ToDZHD), null);
    }

    public void ToDZHD()
    {
        if (Util.LuaToTakeOver(ModuleName + ".ToDZHD", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // ActionID 5 shares code 2 with ToFJYHD, because both responses are handled by the same
        // list rebuild.
        this.HSstagr = 2;
        ProtoGameRequest.GangMemberOperationRequest tempPB = new ProtoGameRequest.GangMemberOperationRequest();
        tempPB.ActionID = 5;
        tempPB.PlayerID = this.TempMGangMemberItem.MyGangMemberInfo.PlayerID;
        tempPB.PlayerName = this.TempMGangMemberItem.MyGangMemberInfo.Name;
        tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangMemberOprationRequest;
        MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealSJ));
    }

    public void ZhanRang()
    {
        if (Util.LuaToTakeOver(ModuleName + ".ZhanRang", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // Confirm for ZhanRangHD, naming the target in colour markup like the other member
        // actions.
        UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIGangMemberTab8"), Txt.GetString("MUIGangMemberTab16") + "[cc33ff]" + this.TempMGangMemberItem.MyGangMemberInfo.Name + "[-]" + Txt.GetString("MUIGangMemberTab17"), Txt.GetString("MUIGangMemberTab12"), Txt.GetString("MUIGangMemberTab13"), new NetEvent.AlertConfirmDelegate(this.ZhanRangHD), null);
    }

    public void ZhanRangHD()
    {
        if (Util.LuaToTakeOver(ModuleName + ".ZhanRangHD", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // Code 3 and ActionID 3; DealSJ rebuilds the list from the response.
        this.HSstagr = 3;
        ProtoGameRequest.GangMemberOperationRequest tempPB = new ProtoGameRequest.GangMemberOperationRequest();
        tempPB.ActionID = 3;
        tempPB.PlayerID = this.TempMGangMemberItem.MyGangMemberInfo.PlayerID;
        tempPB.PlayerName = this.TempMGangMemberItem.MyGangMemberInfo.Name;
        tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangMemberOprationRequest;
        MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealSJ));
    }

    public void TiChu()
    {
        if (Util.LuaToTakeOver(ModuleName + ".TiChu", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // Confirm for TiChuHD; cancelling sends nothing.
        UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIGangMemberTab9"), Txt.GetString("MUIGangMemberTab18") + "[cc33ff]" + this.TempMGangMemberItem.MyGangMemberInfo.Name + "[-]" + Txt.GetString("MUIGangMemberTab19"), Txt.GetString("MUIGangMemberTab12"), Txt.GetString("MUIGangMemberTab13"), new NetEvent.AlertConfirmDelegate(this.TiChuHD), null);
    }

    public void TiChuHD()
    {
        if (Util.LuaToTakeOver(ModuleName + ".TiChuHD", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // Code 4 goes with ActionID 1; DealSJ rebuilds the list from the response.
        this.HSstagr = 4;
        ProtoGameRequest.GangMemberOperationRequest tempPB = new ProtoGameRequest.GangMemberOperationRequest();
        tempPB.ActionID = 1;
        tempPB.PlayerID = this.TempMGangMemberItem.MyGangMemberInfo.PlayerID;
        tempPB.PlayerName = this.TempMGangMemberItem.MyGangMemberInfo.Name;
        tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangMemberOprationRequest;
        MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealSJ));
    }

    public void TuiChu()
    {
        if (Util.LuaToTakeOver(ModuleName + ".TuiChu", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // Unlike the other confirms, this one shows no name; it is only reached from the player's
        // own row.
        UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIGangMemberTab10"), Txt.GetString("MUIGangMemberTab20"), Txt.GetString("MUIGangMemberTab12"), Txt.GetString("MUIGangMemberTab13"), new NetEvent.AlertConfirmDelegate(this.TuiChuHD), null);
    }

    public void TuiChuHD()
    {
        if (Util.LuaToTakeOver(ModuleName + ".TuiChuHD", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // TempMGangMemberItem is the player's own row here, so the request carries the player's
        // own ID and name. Code 5 sends DealSJ to the main UI.
        this.HSstagr = 5;
        ProtoGameRequest.GangMemberOperationRequest tempPB = new ProtoGameRequest.GangMemberOperationRequest();
        tempPB.ActionID = 4;
        tempPB.PlayerID = this.TempMGangMemberItem.MyGangMemberInfo.PlayerID;
        tempPB.PlayerName = this.TempMGangMemberItem.MyGangMemberInfo.Name;
        tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangMemberOprationRequest;
        MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealSJ));
    }

    public void JieSan()
    {
        if (Util.LuaToTakeOver(ModuleName + ".JieSan", new System.Object[] { this.gameObject }))
        {
            return;
        }
        UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIGangMemberTab11"), Txt.GetString("MUIGangMemberTab21"), Txt.GetString("MUIGangMemberTab12"), Txt.GetString("MUIGangMemberTab13"), new NetEvent.AlertConfirmDelegate(this.JieSanHD), null);
    }

    public void JieSanHD()
    {
        if (Util.LuaToTakeOver(ModuleName + ".JieSanHD", new System.Object[] { this.gameObject }))
        {
            return;
        }
        this.HSstagr = 6;
        // Uses GangEditRequest with ActionID 2 instead of a member operation, and sets no player
        // ID. Code 6 sends DealSJ to the main UI.
        ProtoGameRequest.GangEditRequest tempPB = new ProtoGameRequest.GangEditRequest();
        tempPB.ActionID = 2;
        tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangEditRequest;
        MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealSJ));
    }

    /// <summary>
    /// Shared response handler for every member action. HSstagr is read when the response arrives,
    /// not when the request was sent, so the branch taken follows the most recently started action.
    /// </summary>
    private void DealSJ(MPacketRespon mpr)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealSJ", new System.Object[] { this.gameObject, mpr }))
        {
            return;
        }
        switch (this.HSstagr)
        {
            case 0:

                break;
            case 1:

                break;
            case 2:

                // Cases 2, 3 and 4 repeat DealStart's rebuild: copy, sort with SortUseList, then
                // UpdateList with UpdateListOK as the callback.
                if (mpr.ProtoRespon.GangMemberListRespon.MemberList != null)
                {
                    List<object> listdata = new List<object>();
                    for (int i = 0; i < mpr.ProtoRespon.GangMemberListRespon.MemberList.Length; i++)
                    {
                        listdata.Add(mpr.ProtoRespon.GangMemberListRespon.MemberList[i]);
                    }
                    listdata.Sort(this.SortUseList);
                    this.MyList.UpdateList(listdata, new UIGrid.OnReposition(this.UpdateListOK));
                }
                break;
            case 3:

                if (mpr.ProtoRespon.GangMemberListRespon.MemberList != null)
                {
                    List<object> listdata = new List<object>();
                    for (int i = 0; i < mpr.ProtoRespon.GangMemberListRespon.MemberList.Length; i++)
                    {
                        listdata.Add(mpr.ProtoRespon.GangMemberListRespon.MemberList[i]);
                    }
                    listdata.Sort(this.SortUseList);
                    this.MyList.UpdateList(listdata, new UIGrid.OnReposition(this.UpdateListOK));
                }
                break;
            case 4:

                if (mpr.ProtoRespon.GangMemberListRespon.MemberList != null)
                {
                    List<object> listdata = new List<object>();
                    for (int i = 0; i < mpr.ProtoRespon.GangMemberListRespon.MemberList.Length; i++)
                    {
                        listdata.Add(mpr.ProtoRespon.GangMemberListRespon.MemberList[i]);
                    }
                    listdata.Sort(this.SortUseList);
                    this.MyList.UpdateList(listdata, new UIGrid.OnReposition(this.UpdateListOK));
                }
                break;
            case 5:
                // Codes 5 and 6 (from TuiChuHD and JieSanHD) switch to the main UI instead of
                // refreshing the list.
                UIFactory.Instance.EnterMainUI();
                break;
            case 6:
                UIFactory.Instance.EnterMainUI();
                break;
        }
        // The wait bar is hidden for every code, including 0 and 1, unless Lua took over above.
        UIFactory.Instance.HiddenWaitBar();
    }


}
