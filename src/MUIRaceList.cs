/*
 * Arena ranking panel. It requests the race list, shows rank, score and remaining attempts, and
 * starts a PVP battle against the selected player. arenaInfo is static, so the last list received
 * is shared by every instance and survives the panel being rebuilt; Start reuses it when the CD
 * button is disabled instead of asking the server. Selecting a row loads that player's avatar and
 * sets pInfoCurrent, which StartArena sends as the target. After a battle, IsBettle makes the next
 * list response compare old and new score and rank and float tips on the change.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoEnum;
using Newtonsoft.Json;
using System.Text;

public class MUIRaceList : MUIPanel
{
    public MUIList listPlayer;
    public UILabel lableDesc;

    public UILabel lableIndex;
    public UILabel lableScore;
    public UILabel lableTimesLeft;

    public GameObject goDesc;

    /// <summary>
    /// The target name is kept from the request so the battle info built after the response can
    /// show it.
    /// </summary>
    string PlayerTarget;
    MBTListItem btiCurrent = null;
    ProtoRespon prCurrent = null;

    //是否显示战报
    bool IsBettle = false;

    public MBTCDButton CDButton;
    static PVPRaceList arenaInfo = null;

    public GameObject goRaceList;
    public GameObject[] goHidden;

    public MUITimerLeft timeClose;

    public override void HandleClick(GameObject go)
    {
        // This relies on arenaInfo, which stays null until the first list response arrives.
        if (UIFactory.IsClick(go, "StartArenaNew"))
        {
            //没有挑战次数了
            if (arenaInfo.TimesLeft <= 0)
            {
                AlertVipBuy();
            }
            else
            {
                // Clicks stay off while the start request is pending; StartArena turns them back
                // on only when no player is selected.
                UIFactory.Instance.EnableAllClick = false;
                StartArena();
            }
        }
        else if (UIFactory.IsClick(go, "StartRefreshList"))
        {
            RequstList();
        }
        else if (UIFactory.IsClick(go, "TimesLeftAdd"))
        {
            AlertVipBuy();
        }
    }

    private void AlertVipBuy()
    {
        UIFactory.Instance.AlertVIPBuyTimes(Txt.GetBuyTimeTip(Txt.GetString("VIPClean10")), arenaInfo.BuyTimesPrice, BuyConfirm, arenaInfo.BuyTimesLeft, false);
    }
    private void BuyConfirm()
    {
        // The response carries fresh attempt and purchase counts, which update the labels without
        // reloading the list.
        MSocketService.Instance.SendCleanCDRequest(9, string.Empty, DealBuyTimeRespon);
    }

    void DealBuyTimeRespon(MPacketRespon pInfo)
    {
        arenaInfo.TimesLeft = pInfo.ProtoRespon.PVPRaceListInfo.TimesLeft;
        arenaInfo.BuyTimesLeft = pInfo.ProtoRespon.PVPRaceListInfo.BuyTimesLeft;
        arenaInfo.BuyTimesPrice = pInfo.ProtoRespon.PVPRaceListInfo.BuyTimesPrice;
        // False keeps the current player list and refreshes only the labels.
        UpdateListInfo(false);

        UIFactory.Instance.TipBuyOk();
        UIFactory.Instance.HiddenWaitBar();
    }

    void StartArena()
    {
        PVPArenaPlayerInfo player = pInfoCurrent;
        if (player == null)
        {
            UIFactory.Instance.EnableAllClick = true;
            return;
        }
        PVPRaceStartRequest Request = new PVPRaceStartRequest();
        Request.TargetPlayer = player.PlayerName;
        PlayerTarget = player.PlayerName;

        Request.ProtoCMD = (int)enumProtoCMD.PVPRaceStart;
        MSocketService.Instance.SendProBuf(Request, DealPVPRaceRespon);
    }

    public void DealPVPRaceRespon(MPacketRespon pInfo)
    {
        prCurrent = pInfo.ProtoRespon;

        // Without a result no battle starts: an error tip shows and the wait bar is hidden.
        if (prCurrent.PVPRaceResultInfo == null)
        {
            UIFactory.Instance.FloatTipError("Get PVPRaceResultInfo null!!!");
            UIFactory.Instance.HiddenWaitBar();

            return;
        }

        StartPVPArena();
    }

    void StartPVPArena()
    {
        IsBettle = true;

        PVPRaceResult resultPVPArena = prCurrent.PVPRaceResultInfo;
        MStageBettleInfo sBettleInfo = new MStageBettleInfo();
        sBettleInfo.ResultPVPRace = resultPVPArena;
        sBettleInfo.LevelUpTip = prCurrent.LevelUpTip;
        sBettleInfo.ChaptID = 1006;
        sBettleInfo.TargetPlayerName = PlayerTarget;
        sBettleInfo.BattleDataInfo = resultPVPArena.BattleDataInfo;

        MDBFactory.Instance.StageBettleInfo = sBettleInfo;

        // StartBettle is passed in as the callback that runs once the battle is set up.
        MDBFactory.Instance.InitBettle(MDBFactory.Instance.StartBettle, Txt.GetString("PVPRace"), "cpvp-3");
    }

    public override void Start()
    {
        base.Start();
        // OnEnable runs first so IsDisable is evaluated before the choice below.
        CDButton.OnEnable();
        //没有参与，下载数据
        if (!CDButton.IsDisable)
        {
            RequstList();
        }
        else
        {
            // This path reuses arenaInfo from an earlier response rather than requesting it again.
            UpdateListInfo(true);
        }
    }

    /// <summary>
    /// 断线重新连接
    /// </summary>
    public override void OnNetReConnect()
    {
        // Reconnecting reruns the whole Start, base.Start included.
        Start();
    }

    public override void OnUpdateInfo()
    {
        RequstList();
    }

    public override void BettleLost()
    {
        RequstList();
    }

    public override void BackToFromPVEBettle()
    {
    }

    private void RequstList()
    {
        MSocketService.Instance.SendCMCRequest((int)enumProtoCMD.PVPRaceList, DealRespon);
    }

    private void DealRespon(MPacketRespon pInfo)
    {
        //计算加声望
        if (IsBettle && arenaInfo != null)
        {
            // The flag is cleared at once, so only the first list after a battle produces tips.
            IsBettle = false;
            int sw = arenaInfo.Score;
            int indexLast = arenaInfo.IndexMy;

            int swNew = pInfo.ProtoRespon.PVPRaceListInfo.Score;
            int indexNew = pInfo.ProtoRespon.PVPRaceListInfo.IndexMy;
            MDebug.Log("indexNew:" + indexNew + "-scoreNew:" + swNew);
            MDebug.Log("indexLast:" + indexLast + "-scoreLast:" + sw);
            // Only a rise is reported: old score 100 and new 130 floats the PVPRace8 text with a
            // green 30.
            if (swNew > sw)
            {
                UIFactory.Instance.FloatTip(Txt.GetString("PVPRace8") + Txt.GetGreenTxt((swNew - sw).ToString()));
            }

            //排名发生变化
            if (indexNew < indexLast)
            {
                UIFactory.Instance.FloatTip(Txt.GetOkString("PVPArena6") + ":" + indexNew.ToString());
            }
            else if (indexNew == indexLast)
            {
                UIFactory.Instance.FloatTip(Txt.GetOkString("PVPArena5"));
            }
            else
            {
                UIFactory.Instance.FloatTip(Txt.GetErrorString("PVPArena7") + ":" + indexNew.ToString());
            }
        }

        // The static copy is replaced on every response, so later panels reuse this list.
        arenaInfo = pInfo.ProtoRespon.PVPRaceListInfo;
        arenaInfo.UpdateInfo();

        CDButton.StartCD();

        // A closed arena shows only the description and hides the list and every object in
        // goHidden.
        if (arenaInfo.IsClose)
        {
            MNGUITools.ActiveObject(lableDesc.gameObject);
            MNGUITools.DeActiveObject(goRaceList);
            MNGUITools.DeActiveObjArray(goHidden);
        }
        else
        {
            MNGUITools.ActiveObject(goHidden, true);
            MNGUITools.DeActiveObject(lableDesc.gameObject);
            MNGUITools.ActiveObject(goRaceList);

            UpdateListInfo(true);
        }
        // The timer counts toward TimeClose and calls TimeUp on expiry, which requests the list
        // again and refreshes the view.
        timeClose.UpdateTime((long)arenaInfo.TimeClose, arenaInfo.FStartTime, TimeUp);
        timeClose.label.text = arenaInfo.TimeCloseTitle;
        UIFactory.Instance.HiddenWaitBar();
    }

    void UpdateListInfo(bool IsUpdateList)
    {
        lableDesc.text = "";

        if (IsUpdateList)
        {
            listPlayer.UpdateList(arenaInfo.ListPlayer, UpdateComplted);
        }

        lableIndex.text = arenaInfo.IndexMy.ToString();
        lableScore.text = arenaInfo.Score.ToString();

        MNGUITools.SetNumsNeed3(lableTimesLeft, 1, arenaInfo.TimesLeft);
    }

    void TimeUp(GameObject go)
    {
        RequstList();
    }

    private void UpdateComplted()
    {
        // The first row is selected once the list is built.
        selectPlayerList.SelectItem(0);
    }

    public MUISelected selectPlayerList;
    void OnSelectedRole(MSelectItem goSelect)
    {
        // The wait bar stays up until CreatePlayerOk receives the avatar.
        UIFactory.Instance.ShowWaitBar();

        objectView.Clear();
        MPVPPlayerItem itemCurrent = goSelect.GetComponent<MPVPPlayerItem>();
        pInfoCurrent = itemCurrent.pInfo;

        // The avatar is built from the first entry in IDXiaKeList, and the result comes back by
        // the method name "CreatePlayerOk" on this object, so renaming that method breaks the
        // callback.
        Game.Instance.CreateRole(pInfoCurrent.IDXiaKeList[0], gameObject, "CreatePlayerOk", 0.0002f, "PanelCreatPlayer");
    }
    public MUIObjectView objectView;
    PVPArenaPlayerInfo pInfoCurrent;
    public void CreatePlayerOk(GameObject goAvatar)
    {
        objectView.ShowObj(goAvatar, true);
        UIFactory.Instance.HiddenWaitBar();
    }
}
