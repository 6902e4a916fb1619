/*
 * Runs a find-rewards panel whose state comes from server replies. RequestInfo sends
 * SendHuoDonBettleStart with 7 and "0", and DealRespon stores ftInfo and sets which buttons,
 * prices, counters and tips are visible or disabled. Each find click checks the cost, turns off
 * all clicks and spawns particle effects. Half a second later WUCI or YICI sends "5" or "1", and
 * those replies also reach DealRespon. The countdown's TimeUp requests info again; the click
 * handlers read ftInfo, so a reply must have arrived first.
 */
using System;
using UnityEngine;

public class MUIFindRewardsPanel : MUICenterPanel
{
    public UILabel labelDesc;
    public MUIButton goFind1;
    public MUIButton goFind2;

    public MNumsItem PriceGold;



    public MNumsItem PriceGoldFive;

    public MNumsItem TimeFree;
    public MNumsItem TimeGold;
    public MUITimerLeft TimeLeftClose;

    public GameObject goWaitTip;
    public GameObject goOverTip;
  
    public GameObject goRoot;
    private ProtoGameRespon.FindTreasureInfo ftInfo;
    
    /// <summary>
    /// Spawn positions for the effects: the five-times click uses all five, and the single click
    /// uses a random one of the first three, since Random.Range(0, 3) on ints excludes 3.
    /// </summary>
    private Vector3[] TXPos = new Vector3[]
    {
        new Vector3(-0.30f,-0.45f,0.0f),new Vector3(0f,-0.2f,0.0f),new Vector3(0.08f,-0.38f,0.0f),new Vector3(0.3f,-0.45f,0.0f),new Vector3(0.3f,-0.35f,0.0f)
    };

    public override void Start()
    {
        base.Start();
        MNGUITools.DeActiveObject(goRoot);
    }

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "FindGold"))
        {
            // The five-times cost is five single prices, so PriceGold 20 needs 100; when the
            // player is short, the handler returns before clicks are turned off.
            if(UIFactory.Instance.IsEnoughNeed(9999, ( int)ftInfo.PriceGold * 5) == false)
            {
                return;
            }
            UIFactory.Instance.EnableAllClick = false;
            for (int i = 0; i < 5; i++)
            {
                Util.CreateObj(PublicDataManager.Instance.pathParticles + "huanglingtanbao(wayici)", TXPos[i], "MUIFindRewardsPanel");
            }
            // Called by name after 0.5 seconds, so the request goes out after the effects have
            // spawned.
            Invoke("WUCI", 0.5f);
        }
        else if (UIFactory.IsClick(go, "FindNormal"))
        {
            // Remaining free tries skip the gold check; only when none are left must one PriceGold
            // be affordable.
            if (ftInfo.TimeLeftFree <= 0 && UIFactory.Instance.IsEnoughNeed(9999, (int)ftInfo.PriceGold) == false)
            {
                return;
            }
            UIFactory.Instance.EnableAllClick = false;
            Util.CreateObj(PublicDataManager.Instance.pathParticles + "huanglingtanbao(wayici)", TXPos[UnityEngine.Random.Range(0, 3)], "MUIFindRewardsPanel");
            Invoke("YICI", 0.5f);
        }
    }

    private void WUCI()
    {
        MSocketService.Instance.SendHuoDonBettleStart(7, "5", 0, DealRespon);
    }
    private void YICI()
    {
        MSocketService.Instance.SendHuoDonBettleStart(7, "1", 0, DealRespon);
    }


    public override void OnMoveOut()
    {
        base.OnMoveOut();

    }

    public override void OnShow()
    {
        OnMoveFinished();
        base.OnShow();
    }

    public override void OnMoveFinished()
    {
        RequestInfo();
    }
    public override void OnNetReConnect()
    {
        RequestInfo();
        base.OnNetError();
    }

    private void RequestInfo()
    {
        MSocketService.Instance.SendHuoDonBettleStart(7, "0", 0, DealRespon);
    }
    private void DealRespon(MPacketRespon pInfo)
    {
        MNGUITools.ActiveObject(goRoot);
        ftInfo = pInfo.ProtoRespon.FindTreasureRespon;
        labelDesc.text = ftInfo.Desc;

        // A closed activity hides both find buttons, the countdown and both cost displays, and
        // shows goWaitTip instead.
        bool isClose = ftInfo.TimeLeftClose <= 0;
        if (isClose == true)
        {
            MNGUITools.DeActiveObject(goFind1.gameObject);
            MNGUITools.DeActiveObject(goFind2.gameObject);
        }
        else
        {
            MNGUITools.ActiveObject(goFind1.gameObject);
            MNGUITools.ActiveObject(goFind2.gameObject);
        }

        if (ftInfo.TimeLeftClose > 0)
        {
            TimeLeftClose.UpdateTime(ftInfo.TimeLeftClose, TimeUp);
            MNGUITools.DeActiveObject(goWaitTip);
        }
        else
        {
            MNGUITools.DeActiveObject(TimeLeftClose.gameObject);
            MNGUITools.ActiveObject(goWaitTip);
        }
        
        TimeFree.Nums = ftInfo.TimeLeftFree;
        if (isClose == false)
        {
            if (ftInfo.TimeLeftFree > 0)
            {
                MNGUITools.DeActiveObject(PriceGold.gameObject);
                MNGUITools.ActiveObject(TimeFree.gameObject);
            }
            else
            {
                MNGUITools.ActiveObject(PriceGold.gameObject);
                MNGUITools.DeActiveObject(TimeFree.gameObject);
            }
        }
        else
        {
            MNGUITools.DeActiveObject(PriceGold.gameObject);
            MNGUITools.DeActiveObject(TimeFree.gameObject);
        }

        // goFind1 is disabled when no gold tries are left or the activity is closed. goFind2 needs
        // at least five gold tries, an open activity and no free tries.
        goFind1.IsDisable = ftInfo.TimeLeftGold <= 0 ? true : isClose;
        goFind1.DisableTip = Txt.GetErrorString("FindRewards6");
        goFind2.IsDisable = ftInfo.TimeLeftGold < 5 || isClose || ftInfo.TimeLeftFree > 0;
        // The goFind2 tip checks free tries first, then 1 to 4 gold tries, else falls back to the
        // default; for example, TimeLeftFree 0 with TimeLeftGold 3 gives FindRewards7.
        if (ftInfo.TimeLeftFree > 0)
        {
            goFind2.DisableTip = Txt.GetErrorString("FindRewards8");
        }
        else if (ftInfo.TimeLeftGold < 5 && ftInfo.TimeLeftGold >= 1)
        {
            goFind2.DisableTip = Txt.GetErrorString("FindRewards7");
        }
        else
        {
            goFind2.DisableTip = Txt.GetErrorString("FindRewards6");
        }

        PriceGold.Nums = ftInfo.PriceGold;
        PriceGoldFive.Nums = ftInfo.PriceGold *5; 
        TimeGold.Nums = ftInfo.TimeLeftGold;

        // While open, the gold-tries counter shows when tries remain and goOverTip shows when none
        // do; a closed activity hides both.
        if (isClose == false)
        {
            if (ftInfo.TimeLeftGold <= 0)
            {
                MNGUITools.DeActiveObject(TimeGold.gameObject);
                MNGUITools.ActiveObject(goOverTip);
            }
            else
            {
                MNGUITools.ActiveObject(TimeGold.gameObject);
                MNGUITools.DeActiveObject(goOverTip);
            }
        }
        else
        {
            MNGUITools.DeActiveObject(goOverTip);
            MNGUITools.DeActiveObject(TimeGold.gameObject);
        }

        UIFactory.Instance.HiddenWaitBar();
    }

    private void TimeUp(GameObject go)
    {
        RequestInfo();
    }
}
