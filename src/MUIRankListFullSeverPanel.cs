/*
 * Full-server rankings with two tabs: at Start, IsRank chooses whether the rank lists or the
 * reward lists are shown. Selecting an item sends a rank-list or a reward-detail request chosen by
 * the item name, and DealRespon rebuilds the matching list from the reply.
 */
using ProtoGameRequest;
using ProtoGameRespon;
using UnityEngine;

public class MUIRankListFullSeverPanel : MUIPanel
{
    public UILabel TxtTitle;
    public UILabel[] mInfo;
    public GameObject ObjRank;
    public GameObject ObjRankJL;
    public MUIList RankList;
    public MUIList RankListJL;
    public bool IsRank = true;
    private ProtoGameRespon.RankListInfo listInfo;

    /// <summary>
    /// Static and separate from MUIRankListPanel.ScoreTitle; DealRespon sets it from each rank
    /// reply.
    /// </summary>
    public static string ScoreTitle = "";
	// Use this for initialization
	void Start ()
	{
	    if (IsRank)
	    {
            MNGUITools.SetActive(ObjRank,true);
            MNGUITools.SetActive(ObjRankJL, false);
	    }
	    else
	    {
            MNGUITools.SetActive(ObjRank, false);
            MNGUITools.SetActive(ObjRankJL, true);
	    }
	}

    private void DealRespon(MPacketRespon pInfo)
    {
        // The branch follows IsRank, not which request was sent, so IsRank must match the kind of
        // request whose reply arrives.
        if (IsRank)
        {
            listInfo = pInfo.ProtoRespon.RankListRespon;
            // Old rows are destroyed and listItem cleared before UpdateList, so the list is
            // rebuilt rather than reused.
            MNGUITools.DestroyChildren(RankList.gameObject);
            RankList.listItem = null;
            ScoreTitle = listInfo.ScoreTitle;
            RankList.UpdateList(listInfo.ListPlayer);
        }
        else
        {
            MNGUITools.DestroyChildren(RankListJL.gameObject);
            RankListJL.listItem = null;
            RankListJL.UpdateTableList(pInfo.ProtoRespon.RewardsSystemListRespon.ListObj, null);
        }
        
        UIFactory.Instance.HiddenWaitBar();
    }

	// Update is called once per frame
    void Update()
    {

    }

    void OnSelected(MSelectItem msi)
    {
        Debug.Log(msi.name);
        // Item names pick the request: 1Rank, 2Rank and 3Rank ask for rank IDs 14, 15 and 16;
        // 1RankJL to 3RankJL ask for reward TypeIDs 5, 6 and 7.
        if (msi.name == "1Rank")
        {
            MSocketService.Instance.SendRankListRequest(14, 10, DealRespon);
        }
        else if (msi.name == "2Rank")
        {
            MSocketService.Instance.SendRankListRequest(15, 10, DealRespon);
        }
        else if (msi.name == "3Rank")
        {
            MSocketService.Instance.SendRankListRequest(16, 10, DealRespon);
        }
        else if (msi.name == "1RankJL")
        {
            RewardsInfoDetailRequest pInfo = new RewardsInfoDetailRequest();
            pInfo.ProtoCMD = CommandID.RewardsInfoDetailRequest;
            pInfo.TypeID = 5;
            MSocketService.Instance.SendProBuf(pInfo,DealRespon);
        }
        else if (msi.name == "2RankJL")
        {
            RewardsInfoDetailRequest pInfo = new RewardsInfoDetailRequest();
            pInfo.ProtoCMD = CommandID.RewardsInfoDetailRequest;
            pInfo.TypeID = 6;
            MSocketService.Instance.SendProBuf(pInfo, DealRespon);
        }
        else if (msi.name == "3RankJL")
        {
            RewardsInfoDetailRequest pInfo = new RewardsInfoDetailRequest();
            pInfo.ProtoCMD = CommandID.RewardsInfoDetailRequest;
            pInfo.TypeID = 7;
            MSocketService.Instance.SendProBuf(pInfo, DealRespon);
        }
    }

}
