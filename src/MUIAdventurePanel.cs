/*
 * Drives the adventure activity panel. It requests state from the server, shows the tries left and
 * a countdown, and sends claim or buy-tries requests when buttons are clicked. Each public method
 * first offers the call to CallLuaMethod and runs its C# body only when that returns null. Info
 * replies reach DealRespon, which stores hdInfo and sets IsCanGet. Single-claim replies reach
 * DealButtonRespon, which opens MUIAdventureRewardsPanel for reward types 0 and 1. Showing the
 * panel, reconnecting and the countdown ending all lead back to a fresh info request.
 */
using UnityEngine;
using ProtoBuf;
public class MUIAdventurePanel:MUICenterPanel
{
	/// <summary>
	/// Starts true and becomes false when a reply reports zero tries left; it decides whether BTGet
	/// claims or offers to buy tries.
	/// </summary>
	bool IsCanGet =true;
	
	public GameObject goRoot;
	public MUIButton BTGet;
	public UILabel LableTimes;
	public MUITimerLeft TimeLeftStart;
	public MUIButton BTBuy;
	public UILabel BuyTimes;
	
	/// <summary>
	/// Mirrors OneKeyGetCheckBox after the VIP check in OnOneKeyGetValueChange; when set,
	/// HandleClick sends request "2" instead of "1".
	/// </summary>
	private bool IsOnekeyGet;
	
	public UIToggle OneKeyGetCheckBox;
	
	/// <summary>
	/// Set only by DealRespon, so HandleClick and DealButtonRespon depend on an info reply having
	/// arrived first.
	/// </summary>
	private ProtoGameRespon.HDadventureInfo hdInfo;
	public ProtoGameRespon.HDadventureReward Reward;
	
	public GameObject goJumpStart;


    #region override
    public override void OnNetReConnect()
    {
        if (CallLuaMethod("OnNetReConnect", gameObject) != null)
        {
        }
        else
        {
            OnShow();
        }
    }
    #endregion
	
	public void DealRespon(MPacketRespon pInfo)
	{
        // A non-null result means a Lua handler took the call, so the C# body below is skipped;
        // the other methods follow the same rule.
        if (CallLuaMethod("DealRespon", gameObject, pInfo) != null)
        {
        }
        else
        {
            hdInfo = pInfo.ProtoRespon.HDadventureRespon;
            // TimeUp is the countdown callback, so when the countdown expires another info request
            // is sent.
            TimeLeftStart.UpdateTime(hdInfo.RestTime, TimeUp);
            LableTimes.text = hdInfo.TimesLeft.ToString() + "/" + hdInfo.TotalTimes.ToString();
            if (hdInfo.TimesLeft == 0)
                IsCanGet = false;
            else
                IsCanGet = true;
            UIFactory.Instance.HiddenWaitBar();
            MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
        }
    }
	
	public void TimeUp(GameObject go)
	{
        if (CallLuaMethod("TimeUp", gameObject, go) != null)
        {
        }
        else
        {
            SendMessage("0", DealRespon);
        }
    }
	
	public void SendMessage(string ProbValue , NetEvent.DealProtoRespon dealRespon)
	{
        if (CallLuaMethod("SendMessage", gameObject, ProbValue, dealRespon) != null)
        {
        }
        else
        {
            // ProbValue is passed on unchanged: this class sends "0" for info, "1" for a single
            // claim and "2" for a one-key claim.
            MSocketService.Instance.SendHuoDonBettleStart(10, ProbValue, 0, dealRespon);
        }
    }
	
	public override void HandleClick(GameObject go)
	{
        if (CallLuaMethod("HandleClick", gameObject, go) != null)
        {
            return;
        }
        if (UIFactory.IsClick(go,"BTGet"))
		{
			// With no tries left, offer to buy more while CanBuyTime is positive; otherwise only
			// show a tip.
			if(!IsCanGet )
			{
				if(hdInfo.CanBuyTime>0)
				{
					UIFactory.Instance.AlertVIPBuyTimes(Txt.GetString("MUIAdventurePanel9"),
					                                    hdInfo.NeedGoldNum,
					                                    BuyConfirmSum,hdInfo.CanBuyTime);
				}
				else
				{
					UIFactory.Instance.FloatTip("MUIAdventurePanel10",true);
				}
			}
			else
			{
				// A single claim replies to DealButtonRespon so the reward is shown; a one-key
				// claim replies to DealRespon, which only refreshes the counters.
				if(!IsOnekeyGet)
					SendMessage("1",DealButtonRespon);
                else
					SendMessage("2",DealRespon);
			}
           
		}
		else if(UIFactory.IsClick(go,"BTBuy"))
		{
			if(hdInfo.CanBuyTime==0)
			{
				UIFactory.Instance.FloatTip("MUIAdventurePanel11",true);
			}
			else
			{
				UIFactory.Instance.AlertVIPBuyTimes(Txt.GetString("MUIAdventurePanel9"),
				                                    hdInfo.NeedGoldNum,
				                                    BuyConfirmSum,hdInfo.CanBuyTime);
			}
		}
    }
	
	public void BuyConfirmSum()
	{
        if (CallLuaMethod("BuyConfirmSum", gameObject) != null)
        {
        }
        else
        {
            // The reply goes to DealRespon, so a purchase refreshes the tries label and IsCanGet.
            MSocketService.Instance.SendCleanCDRequest(11, null, DealRespon);
        }
    }
	
	public void DealButtonRespon(MPacketRespon res)
	{
        if (CallLuaMethod("DealButtonRespon", gameObject, res) != null)
        {
        }
        else
        {
            Reward = res.ProtoRespon.HDadventureRewardRespon;
            if (Reward.RewardType == 0 || Reward.RewardType == 1)
            {
                UIFactory.Instance.InitPanel("PanelAdventureRewards");
                MUIAdventureRewardsPanel.Intance.ShowRewardInfoPannel(Reward);
            }

            // The countdown restarts only for a positive RestTime, and the total still comes from
            // the last hdInfo; for example, 3 tries left of 5 shows "3/5".
            if (Reward.RestTime > 0)
                TimeLeftStart.UpdateTime(Reward.RestTime, TimeUp);
            LableTimes.text = Reward.TimesLeft.ToString() + "/" + hdInfo.TotalTimes.ToString();
            if (Reward.TimesLeft == 0)
                IsCanGet = false;
            else
                IsCanGet = true;
            UIFactory.Instance.HiddenWaitBar();
            MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
        }
    }

    public override bool LearnContinue()
    {
        if (CallLuaMethod("LearnContinue", gameObject) != null)
        {
            return true;
        }
        return MDBFactory.Instance.CheckLearnClick(goJumpStart);
    }

    public override void OnShow()
    {
        if (CallLuaMethod("OnShow", gameObject) != null)
        {
        }
        else
        {
            OnMoveFinished();
        }
    }

    public override void OnMoveFinished()
    {
        if (CallLuaMethod("OnMoveFinished", gameObject) != null)
        {
        }
        else
        {
            RequestInfo();
        }
    }

    public void RequestInfo()
    {
        if (CallLuaMethod("RequestInfo", gameObject) != null)
        {
        }
        else
        {
            SendMessage("0", DealRespon);
        }
    }

    public void OnOneKeyGetValueChange()
	{
        if (CallLuaMethod("OnOneKeyGetValueChange", gameObject) != null)
        {
        }
        else
        {
            // If the box has just been ticked and FloatTipVipNeed returns true for the one-key VIP
            // level, the box is unticked and one-key stays off.
            if (OneKeyGetCheckBox.value && UIFactory.Instance.FloatTipVipNeed(MDBFactory.Instance.VIPDataInfo.VipLevelOneKeyAdventure))
            {
                OneKeyGetCheckBox.value = false;
                IsOnekeyGet = false;
            }
            else
            {
                IsOnekeyGet = OneKeyGetCheckBox.value;
            }
        }
    }
}
