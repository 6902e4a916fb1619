/*
 * Shows the gang's pending applicants and lets the player accept or reject each one, or clear them
 * all at once. OnEnable requests the waiting list, and DealStart copies it into GangTemp, which
 * backs MyList and is kept in step as entries are handled. Accepting or rejecting a row stores
 * that row in TempMGangSHItem, and DealSQ removes its entry from GangTemp when the response
 * arrives. BTAllJJ sends one request, and DealAllSQ empties the list. Each method first offers
 * itself to its Lua hook.
 */
using Shared;
using System;
using System.Collections.Generic;
using UnityEngine;
public class MUIGangSHTab : MUIPanel
{
    public MUIList MyList;
    public GameObject BTAllJJ;
    private MGangSHItem TempMGangSHItem;
    /// <summary>
    /// Holds the same entry objects handed to MyList, so DealSQ can remove the clicked row's info
    /// by reference.
    /// </summary>
    private List<object> GangTemp = new List<object>();
    public static string ModuleName = "muigangshtab_lua";

    private void OnEnable()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", new System.Object[] { this.gameObject }))
        {
            return;
        }
        MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.GangMemberWaitRequest, new NetEvent.DealProtoRespon(this.DealStart));
    }

    private void DealStart(MPacketRespon mpr)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealStart", new System.Object[] { this.gameObject, mpr }))
        {
            return;
        }
        // A null list empties the rows and hides BTAllJJ. Any non-null list, even one with zero
        // entries, shows the button.
        if (mpr.ProtoRespon.GangMemberWaitListRespon.MemberList != null)
        {
            this.GangTemp.Clear();
            for (int i = 0; i < mpr.ProtoRespon.GangMemberWaitListRespon.MemberList.Length; i++)
            {
                this.GangTemp.Add(mpr.ProtoRespon.GangMemberWaitListRespon.MemberList[i]);
            }
            this.MyList.UpdateList(this.GangTemp, new UIGrid.OnReposition(this.UpdateListOK));
            MNGUITools.SetActive(this.BTAllJJ, true);
        }
        else
        {
            this.GangTemp.Clear();
            this.MyList.UpdateList(this.GangTemp, new UIGrid.OnReposition(this.UpdateListOK));
            MNGUITools.SetActive(this.BTAllJJ, false);
        }
        UIFactory.Instance.HiddenWaitBar();

    }

    /// <summary>
    /// Only the Lua hook runs; no C# work follows the reposition.
    /// </summary>
    private void UpdateListOK()
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateListOK", new System.Object[] { this.gameObject }))
        {
            return;
        }
    }

    public override void HandleClick(GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new System.Object[] { this.gameObject, go }))
        {
            return;
        }
        if (UIFactory.IsClick(go, "BTAllJJ"))
        {
            // PlayerID 0 with no ActionID set is the request used for all applicants; its response
            // goes to DealAllSQ.
            ProtoGameRequest.GangMemberWaitOperationRequest tempPB = new ProtoGameRequest.GangMemberWaitOperationRequest();
            tempPB.PlayerID = 0;
            tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangMemberWaitOprationRequest;
            MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealAllSQ));
        }
    }

    public void OnClick(GameObject go, MGangSHItem aaMGangSHItem)
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", new System.Object[] { this.gameObject, go, aaMGangSHItem }))
        {
            return;
        }
        if (UIFactory.IsClick(go, "BTYes"))
        {
            MDebug.Log(MDBFactory.Instance.GangBaseInfo.NumsMember + "/" + MDBFactory.Instance.GangData.GetMemberMax(MDBFactory.Instance.GangBaseInfo.Level));
            MDebug.Log("BTYes");
            // Accepting is sent only while the cached NumsMember is below the cap for the gang
            // level. For example, 30 members with a cap of 30 shows the MUIGangSHTab1 float text
            // and sends nothing. NumsMember is not updated here after an accept.
            if (MDBFactory.Instance.GangBaseInfo.NumsMember < MDBFactory.Instance.GangData.GetMemberMax(MDBFactory.Instance.GangBaseInfo.Level))
            {
                this.TempMGangSHItem = aaMGangSHItem;
                ProtoGameRequest.GangMemberWaitOperationRequest tempPB = new ProtoGameRequest.GangMemberWaitOperationRequest();
                tempPB.ActionID = 1;
                tempPB.PlayerID = aaMGangSHItem.MyGangMemberWaitInfo.PlayerID;
                tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangMemberWaitOprationRequest;
                // DealSQ is passed as both the success and the error callback, so the row leaves
                // GangTemp whichever response comes back.
                MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealSQ), new NetEvent.DealProtoErrorRespon(this.DealSQ));
            }
            else
            {
                UIFactory.Instance.FloatTweenTxt(Txt.GetString("MUIGangSHTab1"));
            }
        }
        else if (UIFactory.IsClick(go, "BTNo"))
        {
            this.TempMGangSHItem = aaMGangSHItem;
            ProtoGameRequest.GangMemberWaitOperationRequest tempPB = new ProtoGameRequest.GangMemberWaitOperationRequest();
            // Rejecting uses ActionID 2, has no member-cap check, and registers only the success
            // callback.
            tempPB.ActionID = 2;
            tempPB.PlayerID = aaMGangSHItem.MyGangMemberWaitInfo.PlayerID;
            tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangMemberWaitOprationRequest;
            MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealSQ));
        }
    }

    private void DealSQ(MPacketRespon mpr)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealSQ", new System.Object[] { this.gameObject, mpr }))
        {
            return;
        }
        MDebug.Log("BTYesFH");
        // Removes the row by object reference to the entry it was built from, which is the same
        // object stored in GangTemp.
        this.GangTemp.Remove(this.TempMGangSHItem.MyGangMemberWaitInfo);
        if (this.GangTemp.Count > 0)
        {
            this.MyList.UpdateList(this.GangTemp, new UIGrid.OnReposition(this.UpdateListOK));
        }
        else
        {
            // When nothing is left, the list is given null and its child objects are destroyed, so
            // no empty rows remain.
            this.MyList.UpdateList(null);
            MNGUITools.DestroyChildren(this.MyList.gameObject);
        }
        UIFactory.Instance.HiddenWaitBar();
    }

    private void DealAllSQ(MPacketRespon mpr)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealAllSQ", new System.Object[] { this.gameObject, mpr }))
        {
            return;
        }
        // Clears everything whatever the response contains, then empties MyList and destroys its
        // children, as DealSQ does for the last row.
        this.GangTemp.Clear();
        this.MyList.UpdateList(this.GangTemp, new UIGrid.OnReposition(this.UpdateListOK));
        this.MyList.UpdateList(null);
        MNGUITools.DestroyChildren(this.MyList.gameObject);
        UIFactory.Instance.HiddenWaitBar();

    }
}
