/*
 * Ranking list that refreshes through a flag: setting RankID, enabling with IsShowWhenEnable, or a
 * network error sets IsUpdate, and the next Update sends the request. The reply fills rank, score,
 * title and rows, shares ScoreTitle statically, and resets the scroll view once the rows are
 * built.
 */
using ProtoGameRespon;
using UnityEngine;

public class MUIRankListPanel : MUIPanel
{
    public bool IsShowFrame = false;

    public bool IsShowWhenEnable = false;

    ProtoGameRespon.PVPArenaPlayerInfo pPlayerInfo;
    public MNumsItem NumsIndexMy;
    public MNumsItem NumsScore;
    public MUIList listPlayer;
    private ProtoGameRespon.RankListInfo listInfo;
    public UILabel lableTitle;
    /// <summary>
    /// Static, and MUIRankLevelPanel also writes it, so the last reply from either panel wins.
    /// </summary>
    public static string ScoreTitle;
    public UIScrollView scrollView;
    private bool IsUpdate = false;
    public int iRankID = 1;

    public int RankID
    {
        // Even assigning the current value schedules a reload on the next Update.
        set
        {
            iRankID = value;
            IsUpdate = true;
        }
    }

    public override void Start()
    {
        // The game frame is hidden only when the panel neither shows on enable nor keeps the
        // frame.
        if (!IsShowWhenEnable && !IsShowFrame)
        {
            UIFactory.Instance.DeActiveGameFrame();
        }
        base.Start();
    }

    public override void OnEnable()
    {
        if (IsShowWhenEnable)
        {
            RankID = iRankID;   
        }
        base.OnEnable();
    }

    #region 响应事件

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "TeamInfo"))
        {
            pPlayerInfo = UIFactory.GetMBTListObj<ProtoGameRespon.PVPArenaPlayerInfo>(go);
            // The detail panel gets ShowGameFrame as its callback.
            UIFactory.ShowPanelPlayerDetail(pPlayerInfo.IconInfo, UIFactory.Instance.ShowGameFrame);
        }
        else
        {
            base.HandleClick(go);
        }
    }

    #endregion

    /// <summary>
    /// 请求排行榜
    /// </summary>
    private void RequstList()
    {
        // The score and rank widgets stay hidden until DealRespon reactivates them with the new
        // data.
        MNGUITools.DeActiveObject(NumsScore.gameObject);
        MNGUITools.DeActiveObject(NumsIndexMy.gameObject);
        MSocketService.Instance.SendRankListRequest(iRankID, 10, DealRespon);
    }

    private void DealRespon(MPacketRespon pInfo)
    {
        listInfo = pInfo.ProtoRespon.RankListRespon;
        if (listInfo.IndexMy <= 0)
        {
            NumsIndexMy.lableNums.text = Txt.GetErrorString("RankTip1");
        }
        else
        {
            NumsIndexMy.Nums = listInfo.IndexMy;
        }

        if(lableTitle!=null)
        {
            lableTitle.text =listInfo.Title;
        }

        NumsScore.Nums = listInfo.ScoreMy;
        ScoreTitle = listInfo.ScoreTitle;
        MNGUITools.ActiveObject(NumsScore.gameObject);
        MNGUITools.ActiveObject(NumsIndexMy.gameObject);
        MDebug.Log("ScoreTitle:" + ScoreTitle);
        NumsScore.Title = ScoreTitle+":";

        listPlayer.UpdateList(listInfo.ListPlayer, UpdateComplted);
        UIFactory.Instance.HiddenWaitBar();

    }

    void UpdateComplted()
    {
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    public override void Update()
    {
        if (IsUpdate)
        {
            // The flag is cleared first, so each raised flag sends exactly one request.
            IsUpdate = false;
            RequstList();
        }
        base.Update();
    }

    public override void DestoryPanel()
    {
        // Panels not shown on enable also restore the game frame.
        if (!IsShowWhenEnable)
        {
            base.DestoryPanel();
            UIFactory.Instance.ActiveGameFrame();
        }
        base.DestoryPanel(); 
    }

    public override void OnNetError()
    {
        base.OnNetError();
        // A network error raises the flag, so the list is requested again on the next Update.
        IsUpdate = true;
    }
} 
