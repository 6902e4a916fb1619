/*
 * Shows a gang PVP ranking for one build. MUILastInfoPanel reads BuildIDTemp and RankTypeTemp from
 * MDBFactory, so these must be set before the panel is enabled. It builds the title from the rank
 * type, requests the ranking, and fills MyList. MLastInfoItem renders each GangPVPRankInfo row.
 */
using Shared;
using System;
using System.Collections.Generic;
using UnityEngine;
public class MLastInfoItem : MListItem
{
    public ProtoGameRespon.GangPVPRankInfo MyGangPVPRankInfo;
    public UILabel GangName;
    public UILabel AtkNum;
    public UILabel OkNum;
    public UILabel TxtJF;
    public UILabel TxtNum;
    public UISprite BG;
    public static string ModuleName = "mlastinfoitem_lua";

    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new System.Object[] { this.gameObject, obj }))
        {
            return;
        }
        this.MyGangPVPRankInfo = obj as ProtoGameRespon.GangPVPRankInfo;
        this.GangName.text = this.MyGangPVPRankInfo.BaseInfo.Name;
        this.AtkNum.text = this.MyGangPVPRankInfo.NumsFight.ToString();
        this.OkNum.text = this.MyGangPVPRankInfo.NumsWin.ToString();
        this.TxtJF.text = this.MyGangPVPRankInfo.ScoreSum.ToString();
        this.TxtNum.text = this.MyGangPVPRankInfo.Index.ToString();
        // Stripes alternate by the server's Index, not by row position: index 4 gets bg-list-1 and
        // index 5 gets bg-list-2.
        if (this.MyGangPVPRankInfo.Index % 2 == 0)
        {
            this.BG.spriteName = "bg-list-1";
        }
        else
        {
            this.BG.spriteName = "bg-list-2";
        }
        // The base call runs after the labels are filled and receives the same object.
        base.SetItemObj(obj);
    }

}
public class MUILastInfoPanel : MUIPanel
{
    public MUIList MyList;
    public UILabel TxtTitle;
    public UILabel TxtTime;
    public static string ModuleName = "muilastinfopanel_lua";

    private void OnEnable()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", new System.Object[] { this.gameObject }))
        {
            return;
        }
        // A rank type other than 0 or 1 leaves the title text as it was, but the request below is
        // still sent with that type.
        if (MDBFactory.Instance.RankTypeTemp == 0)
        {
            this.TxtTitle.text = MDBFactory.Instance.GangData.GetBuidPVPInfo(MDBFactory.Instance.BuildIDTemp).Name + Txt.GetString("MUILastInfoPanel1");
        }
        else if (MDBFactory.Instance.RankTypeTemp == 1)
        {
            this.TxtTitle.text = MDBFactory.Instance.GangData.GetBuidPVPInfo(MDBFactory.Instance.BuildIDTemp).Name + Txt.GetString("MUILastInfoPanel2");
        }
        ProtoGameRequest.GangPVPRankListRequest tempPB = new ProtoGameRequest.GangPVPRankListRequest();
        tempPB.BuildID = MDBFactory.Instance.BuildIDTemp;
        tempPB.RankType = MDBFactory.Instance.RankTypeTemp;
        tempPB.ProtoCMD = ProtoGameRequest.CommandID.GangPVPRankListRequest;
        MSocketService.Instance.SendProBuf(tempPB, new NetEvent.DealProtoRespon(this.DealStart));
    }

    private void DealStart(MPacketRespon mpr)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealStart", new System.Object[] { this.gameObject, mpr }))
        {
            return;
        }
        // A null list keeps the previous rows, and a null RankTime keeps the previous time text;
        // the wait bar is hidden in every case.
        if (mpr.ProtoRespon.GangPVPRankListRespon.ListInfo != null)
        {
            List<object> listdata = new List<object>();
            for (int i = 0; i < mpr.ProtoRespon.GangPVPRankListRespon.ListInfo.Length; i++)
            {
                listdata.Add(mpr.ProtoRespon.GangPVPRankListRespon.ListInfo[i]);
            }
            this.MyList.UpdateList(listdata);
        }
        if (mpr.ProtoRespon.GangPVPRankListRespon.RankTime != null)
        {
            this.TxtTime.text = mpr.ProtoRespon.GangPVPRankListRespon.RankTime;
        }
        UIFactory.Instance.HiddenWaitBar();
    }

}
