/*
 * Lists the gangs signed up for the PVP build held in MDBFactory.BuildIDTemp. The panel requests
 * the sign-up list each time it is enabled and passes the entries to MyList. MLookBaoMingItem
 * renders each GangListInfo as a striped row.
 */
using Shared;
using System;
using System.Collections.Generic;
using UnityEngine;
public class MLookBaoMingItem : MListItem
{
    public ProtoGameRespon.GangListInfo MyGangListInfo;
    public UILabel GangName;
    public UILabel GangNum;
    public UILabel Atk;
    public UILabel Level;
    public UILabel Gongxian;
    public UISprite BG;
    public static string ModuleName = "mlookbaomingitem_lua";

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new System.Object[] { this.gameObject, obj }))
        {
            return;
        }
        this.MyGangListInfo = obj as ProtoGameRespon.GangListInfo;
        this.GangName.text = this.MyGangListInfo.Name;
        this.GangNum.text = this.MyGangListInfo.Index.ToString();
        this.Atk.text = this.MyGangListInfo.AtkValue.ToString();
        this.Level.text = this.MyGangListInfo.Level.ToString();
        // The Gongxian label shows the TimeSign string, not a numeric field.
        this.Gongxian.text = this.MyGangListInfo.TimeSign;
        // Same striping as the ranking rows: an even Index gets bg-list-1 and an odd Index gets
        // bg-list-2.
        if (this.MyGangListInfo.Index % 2 == 0)
        {
            this.BG.spriteName = "bg-list-1";
        }
        else
        {
            this.BG.spriteName = "bg-list-2";
        }
        base.SetItemObj(obj);
    }

}
public class MUILookBaoMingPanel : MUIPanel
{
    public MUIList MyList;
    public static string ModuleName = "muilookbaomingpanel_lua";

    private void OnEnable()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", new System.Object[] { this.gameObject }))
        {
            return;
        }
        ProtoGameRequest.GangPVPSignListRequest tempPB = new ProtoGameRequest.GangPVPSignListRequest();
        tempPB.BuildID = MDBFactory.Instance.BuildIDTemp;
        tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangPVPSignListRequest;
        MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealStart));

    }

    private void DealStart(MPacketRespon mpr)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealStart", new System.Object[] { this.gameObject, mpr }))
        {
            return;
        }
        // A null list keeps the existing rows; the wait bar is hidden either way.
        if (mpr.ProtoRespon.GangPVPSignListRespon.ListInfo != null)
        {
            List<object> listdata = new List<object>();
            for (int i = 0; i < mpr.ProtoRespon.GangPVPSignListRespon.ListInfo.Length; i++)
            {
                listdata.Add(mpr.ProtoRespon.GangPVPSignListRespon.ListInfo[i]);
            }
            this.MyList.UpdateList(listdata);
        }
        UIFactory.Instance.HiddenWaitBar();
    }
}
