/*
 * Runs the recharge screen: it requests the pay list, fills VIP progress and the goods lists from
 * the reply, and drives a purchase from button click to SDK payment to server verification. Most
 * public methods first pass their name and arguments to CallLuaMethod and stop there when it
 * returns non-null, so a script can replace the C# body. A purchase flows HandleClick,
 * SendProBufBuy, DealResponBuy, StartPay, then PayReturt. Along the way it shares iglCurrent for
 * the chosen goods and MDBFactory.Instance.currCodeNo for the order ID. Order IDs stay in
 * PlayerPrefs until DealGetRespon sees a successful verification and removes them.
 */
using System;
using System.Collections.Generic;
using ProtoGameRequest;
using ProtoGameRespon;
using UnityEngine;

public class MUIPayListPanel : MUIPanel
{

    public UILabel VIPLevelLabel;
    public UISlider VIPSlider;
    public UILabel VIPSliderLabel;
    public MUIList listPay;
    public MUIList listPayBD;
    /// <summary>
    /// PlayerPrefs key of the string array of order IDs that PayReturt appends to and DealGetRespon
    /// removes from.
    /// </summary>
    public static string CodeListName = "CodeListName";
    public MUIList listMvpGift;
    public UILabel LableGoldNum;

    public UILabel[] VipLevel;
    public UILabel[] LableFirstClose;
    public UILabel[] LableFirstOpen;
    public UILabel VIPMaxLevelLabel;
    public GameObject MiddleVIPInfo;
    /// <summary>
    /// Raw slider maximum and current value; UpdateSlider writes both, and the VIPExpMax and VIPExp
    /// setters rewrite the "exp/max" label from them.
    /// </summary>
    public float iVIPExpMax = 0;
    public float iExp = 0;

    public GameObject panelContent;
    public GameObject panelContentBD;

    string sCodeNo = "0";

    /// <summary>
    /// Window ID taken from UIFactory in Start and sent with both the pay-list and the recharge
    /// requests.
    /// </summary>
    private int FromWindowType = 0;

    /// <summary>
    /// Set by setVipLevel; DealRespon uses it to swap the VIP progress block for the max-level
    /// label.
    /// </summary>
    bool isMaxVipLevel = false;

    /// <summary>
    /// Goods chosen by the last BTGet click; SendProBufBuy, StartPay and PayReturt read it, so they
    /// need a prior click.
    /// </summary>
    private PayGoodsInfo iglCurrent;

    #region VIP信息
    public override void Start()
    {
        // A non-null Lua result means the script handled Start, and all C# setup below, base.Start
        // included, is skipped.
        if (CallLuaMethod("Start", new object[] { gameObject }) != null)
        {
            return;
        }
        FromWindowType = UIFactory.Instance.FromWindowType;

        sCodeNo = MDBFactory.Instance.currCodeNo;
        // The bar starts empty at 0/1 and the content panel stays hidden until DealRespon supplies
        // real values.
        UpdateSlider(1, 0);
        MNGUITools.DeActiveObject(panelContent);
        reflashPanel();
        base.Start();
    }
    public void reflashPanel()
    {
        if (CallLuaMethod("reflashPanel", new object[] { gameObject }) != null)
        {
            return;
        }
        PayListInfoRequest pInfo = new PayListInfoRequest();
        pInfo.FromWindowID = FromWindowType;
        pInfo.payType = MDBFactory.Instance.GetPayType();
        pInfo.ProtoCMD = CommandID.PayListInfoRequest;

        // DealRespon receives the reply; the wait bar shown next is hidden there.
        MSocketService.Instance.SendProBuf(pInfo, DealRespon, true);
        UIFactory.Instance.ShowWaitAlwaysBar();
    }

    public override void OnNetReConnect()
    {
        if (CallLuaMethod("OnNetReConnect", new object[] { gameObject }) != null)
        {
            return;
        }
        // After a reconnect the whole list is requested again rather than patched.
        reflashPanel();
    }

    public void setVipLevel()
    {
        if (CallLuaMethod("setVipLevel", new object[] { gameObject }) != null)
        {
            return;
        }
        int viplv = MDBFactory.Instance.VipLevel;
        ProtoItem.VIPFunctionInfo[] datas = MDBFactory.Instance.VIPDataInfo.VIPInfoList;
        // The last VIP table index is the top level: with 16 entries, level 15 and above count as
        // max.
        isMaxVipLevel = viplv >= (datas.Length - 1) ? true : false;
        VIPLevelLabel.text = "" + viplv;
        foreach (var item in VipLevel)
        {
            // Each next-level label shows one above the current level, e.g. 4 for VIP 3.
            item.text = "" + (viplv + 1);
        }
    }

    public void IsFirstBuy(bool bFirstBuy)
    {
        if (CallLuaMethod("IsFirstBuy", new object[] { gameObject, bFirstBuy }) != null)
        {
            return;
        }
        foreach (var item in LableFirstClose)
        {
            MNGUITools.SetActive(item.gameObject, !bFirstBuy);
        }

        foreach (var item in LableFirstOpen)
        {
            MNGUITools.SetActive(item.gameObject, bFirstBuy);
        }
    }

    /// <summary>
    /// 充值列表回调
    /// </summary>
    /// <param name="pInfo"></param>
    public void DealRespon(MPacketRespon pInfo)
    {
        if (CallLuaMethod("DealRespon", new object[] { gameObject, pInfo }) != null)
        {
            return;
        }
        PayListInfo list = pInfo.ProtoRespon.PayListInfoRespon;
        List<object> data = list.ListPayInfo;
        // With month cards disabled, the first entry with ID 1 is removed from the reply's own
        // list before display; break stops after one removal.
        if (MSysUpdate.IsDisableMonthCard)
        {
            MNGUITools.DeActiveObject(panelContent);
            MNGUITools.ActiveObject(panelContentBD);
            for (int i=0;i< data.Count;i++)
            {
                if(((PayGoodsInfo)data[i]).ID == 1)
                {
                    data.RemoveAt(i);
                    break;
                }
            }
        }
        MNGUITools.ActiveObject(panelContent);
        MNGUITools.DeActiveObject(panelContentBD);


        setVipLevel();
        // Example: MaxGoldNum 1000 and CurrGoldNum 400 set the slider to 0.4, and the label below
        // shows the remaining 600 between two localized strings.
        UpdateSlider(list.MaxGoldNum, list.CurrGoldNum);
        LableGoldNum.text = Txt.GetString("MUIPayListPanel1") + ( list.MaxGoldNum - list.CurrGoldNum).ToString() + Txt.GetString("MUIPayListPanel12") ;

        // A non-empty first-charge gift set shows ListFirstCharge and the first-buy labels;
        // otherwise the gift list for the next VIP level is shown when the table has one.
        if (list.FirstChargeGifts != null && list.FirstChargeGifts.Length > 0)
        {
            listMvpGift.UpdateList(list.ListFirstCharge);
            IsFirstBuy(true);
        }
        else
        {
            IsFirstBuy(false);
            ProtoItem.VIPGiftsDataInfo pData = MDBFactory.Instance.VIPGiftsList.GetListData(MDBFactory.Instance.VipLevel + 1);
            if (pData != null)
            {
                listMvpGift.UpdateList(pData.ListObj);
            }
        }

        listPay.UpdateList(data);
        // Only the max-level case touches these objects; nothing in this class turns MiddleVIPInfo
        // back on.
        if (isMaxVipLevel)
        {
            MNGUITools.DeActiveObject(MiddleVIPInfo);
            MNGUITools.ActiveObject(VIPMaxLevelLabel.gameObject);
        }
        // Closes the wait bar opened by reflashPanel.
        UIFactory.Instance.HiddenWaitBar();
    }
    #endregion
    #region sdk付款
    public void SendProBufBuy()
    {
        if (CallLuaMethod("SendProBufBuy", new object[] { gameObject }) != null)
        {
            return;
        }
        // The payload is the chosen goods ID, window ID and pay type, serialized to JSON and
        // DES-encrypted with Util.DECKey into encryptionJson.
        ClientRechargeRequest pSend = new ClientRechargeRequest();
        ClientRechargeData data = new ClientRechargeData();
        data.GoodsID = iglCurrent.GoodsID;
        data.FromWindowID = FromWindowType;
        data.payType = MDBFactory.Instance.GetPayType();

        pSend.encryptionJson = Util.DESEncrypt(Newtonsoft.Json.JsonConvert.SerializeObject(data), Util.DECKey);


        pSend.ProtoCMD = CommandID.ClientRechargeRequest;
        // DealResponBuy receives the server's order data for this goods item.
        MSocketService.Instance.SendProBuf(pSend, DealResponBuy);
    }

    public void getaf_purchase()
    {
        // Logs the goods price divided by 100, e.g. PriceRMB 600 logs 6.
        float payuser = (iglCurrent.PriceRMB / 100f);
        Debug.Log("PayReturt af_revenue:" + payuser.ToString());
    }

    public override void HandleClick(GameObject go)
    {
        if (CallLuaMethod("HandleClick", new object[] { gameObject, go }) != null)
        {
            return;
        }
        if (UIFactory.IsClick(go, "BTGet"))
        {
            MBTListItem pList = go.GetComponent<MBTListItem>();
            // The clicked button's MBTListItem carries the PayGoodsInfo that listPay was filled
            // with.
            iglCurrent = pList.ObjInfo as PayGoodsInfo;

            ///商品为月卡 点确定按钮后进行支付 否则直接买
            if (iglCurrent.ISMonthCard)
            {
                // While a month card is already being bought, an error tip is shown; otherwise the
                // purchase waits for the confirm dialog, whose OK calls OnMonthCardConfirm.
                if (MDBFactory.Instance.isBuyingMonthCard)
                {
                    UIFactory.Instance.FloatTipError("MUIPayListPanel18", true);
                }
                else
                {
                    UIFactory.Instance.AlertConfirmInfo(null, Txt.GetString("MUIPayListPanel15"), null, null, OnMonthCardConfirm, null);
                }
                return;
            }
            SendProBufBuy();
        }
        else if (UIFactory.IsClick(go, "ButtonPrivilege"))
        {
            UIFactory.Instance.InitPanel("PanelVIPRightList");
        }
        else if (UIFactory.IsClick(go, "ButtonVIPGift"))
        {
            UIFactory.Instance.InitPanel("PanelVipGift");
            // Opening the gift panel also closes this one; the GoToWatch branch below does the
            // same.
            DestoryPanel();
        }
        else if (UIFactory.IsClick(go, "GoToWatch"))
        {
            UIFactory.Instance.ShowAdvanceUI("6MonthCard");
            DestoryPanel();
        }
        else
        {
            // Clicks that match none of these names go to MUIPanel's default handling.
            base.HandleClick(go);
        }
    }

    public override void OnUpdateInfo()
    {
        if (CallLuaMethod("OnUpdateInfo", new object[] { gameObject }) != null)
        {
            return;
        }
        base.OnUpdateInfo();
    }

    public void OnMonthCardConfirm()
    {
        if (CallLuaMethod("OnMonthCardConfirm", new object[] { gameObject }) != null)
        {
            return;
        }
        SendProBufBuy();
    }

    public void OnCancel()
    {
        if (CallLuaMethod("OnCancel", new object[] { gameObject }) != null)
        {
            return;
        }
        // Clears the month-card buying flag that HandleClick checks before offering the confirm
        // dialog.
        MDBFactory.Instance.isBuyingMonthCard = false;
    }

    public void DealResponBuy(MPacketRespon res)
    {
        if (CallLuaMethod("DealResponBuy", new object[] { gameObject, res }) != null)
        {
            return;
        }
        UIFactory.Instance.HiddenWaitBar();

        // backJson is DES-decrypted with the same key used for requests, then parsed as
        // ClientRechargeBackData.
        string keyString = Util.DESDecrypt(res.ProtoRespon.ClientRechargeRespon.backJson, Util.DECKey);
        ClientRechargeBackData rachargeBackData = Newtonsoft.Json.JsonConvert.DeserializeObject<ClientRechargeBackData>(keyString);
        // The order ID is stored in MDBFactory, and PayResultsNotice and PayReturt read it from
        // there rather than taking it as an argument.
        MDBFactory.Instance.currCodeNo = rachargeBackData.orderId;
        StartPay(rachargeBackData);
    }
    public void RefreshInterface()
    {
        if (CallLuaMethod("RefreshInterface", new object[] { gameObject }) != null)
        {
            return;
        }
        reflashPanel();
    }

    public void HDDelay()
    {        
        // Has no C# work beyond the Lua hook, so it only does something when a script handles it.
        if (CallLuaMethod("HDDelay", new object[] { gameObject }) != null)
        {
            return;
        }
    }

    public ClientRechargeBackData m_CurrRecharge;
    public void StartPay(ClientRechargeBackData Recharge)
    {
        if (CallLuaMethod("StartPay", new object[] { gameObject, Recharge }) != null)
        {
            return;
        }
        m_CurrRecharge = Recharge;
        // Logs every public property name of the recharge data in lower case, found by reflection.
        foreach (var info in Recharge.GetType().GetProperties())
        {
            MDebug.Log(info.Name.ToLower());
        }
        // Hands all order fields to the SDK; PayReturt is called back with the result code.
        PublicSdkManager.Instance.BuyNow(Recharge.orderId,
                                         Recharge.productKey,
                                         Recharge.productName,
                                         Recharge.price,
                                         Recharge.originalPrice,
                                         Recharge.count,
                                         Recharge.payDes,
                                         Recharge.orderNumber,
                                         Recharge.accessKey,
                                     Recharge.GameName,
                                         Recharge.ywId,
                                         Recharge.sign,
                                         PayReturt);
        MDebug.Log("Pay igl:" + iglCurrent.GoldNums);
    }

    private void PayResultsNotice(string aCode)
    {
        // Reports a failed or cancelled payment for the current order ID; no reply handler is
        // registered.
        PayResultsNoticeRequest pinfo = new PayResultsNoticeRequest();
        pinfo.orderId = (string)MDBFactory.Instance.currCodeNo;
        pinfo.payResult = aCode;
        pinfo.ProtoCMD = CommandID.PayResultsNoticeRequest;
        MSocketService.Instance.SendProBuf(pinfo, null);
        Debug.Log("MUIPayList------false" + aCode);
    }

    public void PayReturt(string aCode)
    {
        MDebug.Log(">>>>>>PayReturt:"+aCode);

        MDebug.Log(">>>>>>PayReturt:" + 1);

        UIFactory.Instance.HiddenWaitBar();

        ///支付失败 或 没支付
        if (aCode == null || aCode.Length <= 0 || aCode.Equals("0"))
        {
            UIFactory.Instance.FloatTipError("PayTip4", true);
            PayResultsNotice(aCode);
            return;
        }

        if (aCode.Equals("-1"))
        {
            UIFactory.Instance.FloatTipError("PayTip2", true);
            PayResultsNotice(aCode);
            return;
        }

        MDebug.Log(">>>>>>PayReturt:" + 2);
        ///插入支付失败的订单ID
        Debug.Log("MUIPayList------PaySuccess---moneylose");
        // The receipt and role name are saved as JSON under the order ID, and the order ID is
        // appended to the CodeListName array, so the order is kept in PlayerPrefs until
        // DealGetRespon confirms it.
        JsonData jd = new JsonData();
        jd["aCode"] = aCode;
        jd["roleName"] = UserConfig.RoleName;

        String jsonStr = jd.ToJson();

        PlayerPrefsX.AddStringToArray(CodeListName, new string[]{
                                                               MDBFactory.Instance.currCodeNo
                                                               });
        
        PlayerPrefs.SetString(MDBFactory.Instance.currCodeNo , jsonStr);

        Debug.Log("Save------orderid");

        Debug.Log("servicer---check---start");

        ///支付成功 上传订单ID给服务器判断


        PayOrderVerifyRequest pRequest = new PayOrderVerifyRequest();


        // The verification payload is receipt, order ID, channel and pay type, serialized and
        // DES-encrypted like the recharge request.
        PayOrderVerifyData data = new PayOrderVerifyData();
        data.receiptData = aCode;
        data.orderId = MDBFactory.Instance.currCodeNo;
        data.ChannelName = UserConfig.ChannelName;
        data.payType = MDBFactory.Instance.GetPayType();

        pRequest.encryptionJson = Util.DESEncrypt(Newtonsoft.Json.JsonConvert.SerializeObject(data), Util.DECKey);


        pRequest.ProtoCMD = CommandID.PayOrderVerifyRequest;
        
        UIFactory.Instance.EnableAllClick = true;
        Debug.Log("Button---canClick");
        // No response handler is passed here; DealGetRespon is the method written for a
        // PayOrderVerifyRespon.
        MSocketService.Instance.SendProBuf(pRequest, null, false,Txt.GetString("PayTip3"));

        Debug.Log("servicer-------check---success");

        MDebug.Log(">>>>>>PayReturt:" + 3);

        // The value sent to StartUp.af_purchase is PriceRMB / 100, e.g. 1200 becomes "12".
        float PayReturtMoney = iglCurrent.PriceRMB / 100f;
        Debug.Log("PayReturt af_revenue:" + PayReturtMoney.ToString());

        Debug.Log("Appsflyer---start---af_purchase");
        StartUp.af_purchase(PayReturtMoney.ToString());

    }

    public void DealGetRespon(MPacketRespon pInfo)
    {
        if (CallLuaMethod("DealGetRespon", new object[] { gameObject, pInfo }) != null)
        {
            return;
        }
        PayOrderVerify listInfo = pInfo.ProtoRespon.PayOrderVerifyRespon;
        // On success the saved order is dropped from both PlayerPrefs entries, the first-buy
        // labels and VIP level refresh, and the gold gained is shown; otherwise the server message
        // is shown in red.
        if (listInfo.IsOk)
        {
            PlayerPrefsX.RemoveStringFromArray(CodeListName, listInfo.sCodeNo);
            PlayerPrefs.DeleteKey(listInfo.sCodeNo);
            UIFactory.Instance.AlertPaySuccel(listInfo.GoldNumsGet);
            IsFirstBuy(false);
            setVipLevel();
            UIFactory.Instance.AlertInfo(Txt.GetString("PayTip6"), Txt.GetString("PayTip7") + Txt.GetGreenTxt(listInfo.GoldNumsGet.ToString()));
        }
        else
        {
            UIFactory.Instance.AlertInfo(Txt.GetString("PayTip4"), Txt.GetString("PayTip8") + Txt.GetRedTxt(listInfo.MsgRet));
        }
        UIFactory.Instance.HiddenWaitBar();
    }

    #region 进度条方法
    //经验值进度条
    public float VIPExpMax
    {
        // Setting either property rewrites the label as "exp/max", e.g. "400/1000".
        set
        {
            iVIPExpMax = value;
            FactoryNGUI.SetNumsText(VIPSliderLabel, iExp + "/" + iVIPExpMax);
        }
        get
        {
            return iVIPExpMax;
        }
    }

    public float VIPExp
    {
        set
        {
            iExp = value;
            FactoryNGUI.SetNumsText(VIPSliderLabel, iExp + "/" + iVIPExpMax);
        }
        get
        {
            return iExp;
        }
    }

    /// <summary>
    /// 设置进度条
    /// </summary>
    /// <param name="expMax">进度最大值</param>
    /// <param name="exp">进度当前值</param>
    public void UpdateSlider(float expMax, float exp)
    {
        if (CallLuaMethod("UpdateSlider", new object[] { gameObject, expMax, exp }) != null)
        {
            return;
        }
        // The max field is written directly so that the VIPExp setter below formats the label with
        // the new max; the slider then gets the ratio exp / expMax.
        iVIPExpMax = expMax;
        VIPExp = exp;
        VIPSlider.value = exp / expMax;
    }
    #endregion

    #endregion
}
