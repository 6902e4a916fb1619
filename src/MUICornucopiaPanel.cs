/*
 * Drives a reward panel whose methods each first offer the call to a Lua override through
 * CallLuaMethod and skip the C# body when that returns non-null. Showing or reconnecting sends an
 * open request, and a BTGet click sends a get request; both replies land in DealRespon, which
 * stores mCornucopia. A positive RewardGold rolls five digit wheels whose NumberStop callbacks are
 * counted in sCount, and the fifth stop calls UpdateInterface; otherwise UpdateInterface runs at
 * once. IsCanGet blocks repeat clicks until UpdateInterface sets it back.
 */
using System;
using UnityEngine;


public class MUICornucopiaPanel : MUICenterPanel
{
    public MUIButton BTGet;
    //倒计时按钮
    public MUITimerLeft TimeLeftStart;

    public RollNumber[] RollNumbers;
    public UILabel LabelTitle;
    public UILabel LabelDes;
    public MNumsItem NeedGold;
    public UILabel lableNeedVIPCanBuy;
    public GameObject ObjLighting;
    public ProtoGameRespon.Cornucopia mCornucopia;
    /// <summary>
    /// 是否可以领取
    /// </summary>
    bool IsCanGet = true;
    /// <summary>
    /// Counts finished RollNumber wheels during one roll; it is reset to 0 before each roll and
    /// after the fifth stop.
    /// </summary>
    int sCount = 0;

    /// <summary>
    /// 活动倒计时的回调方法
    /// </summary>
    /// <param name="go"></param>
    public void TimeUp(GameObject go)
    {

        if (CallLuaMethod("TimeUp", new object[] { gameObject, go }) != null)
        {
            return;
        }
        //隐藏丰收神猪图标
        MDBFactory.Instance.PlayerInfo.IsShowCornucopia = false;
    }


    public override void HandleClick(GameObject go)
    {
        if (CallLuaMethod("HandleClick", new object[] { gameObject, go }) != null)
        {
            return;
        }

        if (UIFactory.IsClick(go, "BTGet"))
        {
            if (IsCanGet)
            {
                IsCanGet = false;
                // A null mCornucopia, before any reply has arrived, skips the VIP check and sends
                // the request.
                if (mCornucopia != null && MDBFactory.Instance.VipLevel < mCornucopia.NeedVipLevel)
                {
                    string tip = string.Format(Txt.GetString("MUICornucopiaPanel3"), mCornucopia.NeedVipLevel.ToString());
                    UIFactory.Instance.FloatTipError(tip, false);
                    return;
                }
                MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.CornucopiaGetRequest, DealRespon);
            }
        }
    }

    public void DealRespon(MPacketRespon res)
    {
        if (CallLuaMethod("DealButtonRespon", new object[] { gameObject, res }) != null)
        {
            return;
        }
        MNGUITools.SetActive(BTGet.gameObject, true);
        mCornucopia = res.ProtoRespon.CornucopiaRespon;
        int getAddNum = mCornucopia.RewardGold;
        if (getAddNum > 0)
        {
            MNGUITools.ActiveObject(ObjLighting);
            sCount = 0;
            // Wheel i-1 gets the i-th decimal digit from the right; for example, RewardGold 12345
            // gives wheels 0 to 4 the digits 5, 4, 3, 2, 1. RollNumbers needs at least five
            // entries, and digits above the fifth are not shown.
            for (int i = 1; i <= 5; ++i)
            {
                int n = FindNum(getAddNum, i);
                RollNumbers[i - 1].StartRoll(n, NumberStop);
            }
        }
        else
        {
            UpdateInterface();
        }
        UIFactory.Instance.HiddenWaitBar();

    }
    public void NumberStop()
    {
        sCount++;
        if (sCount >= 5)
        {
            sCount = 0;
            MNGUITools.DeActiveObject(ObjLighting);
            UpdateInterface();
        }
    }
    public void UpdateInterface()
    {
        // Reads mCornucopia without a null check, so it needs a reply already stored by
        // DealRespon.
        IsCanGet = true;
        //显示描述信息
        LabelTitle.text = mCornucopia.LableLevel;
        LabelDes.text = mCornucopia.LableLevelInfo;
        TimeLeftStart.UpdateTime(mCornucopia.TimeLift, TimeUp);
        MNGUITools.DeActiveObject(lableNeedVIPCanBuy.gameObject);
        MNGUITools.ActiveObject(NeedGold.gameObject);
        NeedGold.lableNums.text = mCornucopia.NeedGold.ToString();

        // When the player's VipLevel is below NeedVipLevel, the gold cost is swapped for the
        // formatted VIP tip.
        if (mCornucopia != null && MDBFactory.Instance.VipLevel < mCornucopia.NeedVipLevel)
        {
            MNGUITools.DeActiveObject(NeedGold.gameObject);
            MNGUITools.ActiveObject(lableNeedVIPCanBuy.gameObject);
            string tip = string.Format(Txt.GetString("MUICornucopiaPanel3"), mCornucopia.NeedVipLevel.ToString());
            lableNeedVIPCanBuy.text = tip;
        }
    }

    public int FindNum(int num, int n)
    {
        // Keeps the lower n digits (num minus num rounded down to a multiple of 10^n), multiplies
        // by 10 and divides by 10^n to leave the top one. For example, num 12345 and n 2 give
        // 12345 - 12300 = 45, then 450 / 100 = 4.
        int sn = (int)System.Math.Pow(10, n);
        return ((num - (((num / sn)) * sn)) * 10) / sn;

    }

    public override void OnShow()
    {
        if (CallLuaMethod("OnShow", new object[] { gameObject }) != null)
        {
            return;
        }
        OnMoveFinished();
    }

    public override void OnMoveFinished()
    {
        if (CallLuaMethod("OnMoveFinished", new object[] { gameObject }) != null)
        {
            return;
        }
        MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.CornucopiaOpenRequest, DealRespon);
        MNGUITools.DeActiveObject(ObjLighting);
    }

    public override void OnNetReConnect()
    {
        if (CallLuaMethod("OnNetReConnect", new object[] { gameObject }) != null)
        {
            return;
        }
        OnShow();
    }
}
