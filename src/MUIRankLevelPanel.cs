/*
 * Shows one ranking: each OnShow requests list RankID, and the reply fills the player's rank and
 * score, the player rows, and the score title shared with MUIRankListPanel.
 */
using Config;
using ProtoGameRespon;
using UnityEngine;

public class MUIRankLevelPanel : MUIPanel
{
    public MNumsItem NumsIndexMy;
    public MNumsItem NumsScore;
    public MUIList listPlayer;
    private ProtoGameRespon.RankListInfo listInfo;
    public UILabel lableTitle;
    public int RankID = 1;

    public override void Start()
    {
        base.Start();
    }

    #region 响应事件

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BTGoUpgradeAtk"))
        {
        }//升级战力 暂无
        else if (UIFactory.IsClick(go, "BTGoLevelUp"))//挑战章节
        {
            UIFactory.Instance.ShowGamePanel("PanelChaptList");
        }
    }
    #endregion
    public override void OnShow()
    {
        RequstList();
    }

    /// <summary>
    /// 请求排行榜
    /// </summary>
    public void RequstList()
    {
        MSocketService.Instance.SendRankListRequest(RankID, 10, DealRespon);
    }

    private void DealRespon(MPacketRespon pInfo)
    {
        listInfo = pInfo.ProtoRespon.RankListRespon;
        // A rank of 0 or below shows the RankTip1 text instead of a number.
        if (listInfo.IndexMy <= 0)
        {
            NumsIndexMy.lableNums.text = Txt.GetErrorString("RankTip1");
        }
        else
        {
            NumsIndexMy.Nums = listInfo.IndexMy;
        }
        NumsScore.Nums = listInfo.ScoreMy;
        // Writes the static title that MUIRankListPanel also uses, then labels the score with it
        // plus a colon.
        MUIRankListPanel.ScoreTitle = listInfo.ScoreTitle;
        MDebug.Log("ScoreTitle:" + MUIRankListPanel.ScoreTitle);
        NumsScore.Title = MUIRankListPanel.ScoreTitle + ":";

        listPlayer.UpdateList(listInfo.ListPlayer);
        UIFactory.Instance.HiddenWaitBar();
    }
}
