/*
 * Runs a shop paid in HunYu. Enable, show, move finish, reconnect and the free-refresh timer all
 * send the same shop-info request. Every reply goes through DealShopList, whether it comes from
 * that request, a purchase or a paid refresh. DealShopList redraws the prices, the list, the
 * countdown and the refresh counter, and buying sends the selected entry's goods ID and index.
 */
using System;
using UnityEngine;
using ProtoGameRespon;

public class MUIShopHunYuPanel : MUICenterPanel
{
    private MItemHunYuInfo mtiSelect;
    public MUITimerLeft TimeLeft;
    public MNumsItem PriceGold;
    public MUIItemBase  PriceItem;
    public UILabel HunYuNums;
    public MUIList listItem;
    public UILabel lableFreeNums;
    public GameObject goFree;
    public GameObject goPrice;
    public UILabel lableRefreshButton;

    private ShopHunYuInfo shopInfo;
    public GameObject goInfo;

    public override void Start()
    {
        base.Start();
        // The info area stays hidden until the first shop reply turns it on.
        MNGUITools.DeActiveObject(goInfo);
    }
    public override void OnEnable()
    {
        RequestShopInfo();
    }
    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "ButtonBuy"))
        {
            MBTListItem mbtList = go.GetComponent<MBTListItem>();
            mtiSelect           = mbtList.ObjInfo as MItemHunYuInfo;
            ProtoGameRequest.HunYuBuyRequest req = new ProtoGameRequest.HunYuBuyRequest();
            req.ProtoCMD        = ProtoGameRequest.CommandID.HunYuShopBuy;
            req.IDGoods         = mtiSelect.GoodsID;
            req.IndexGoods      = mtiSelect.Index;
            MSocketService.Instance.SendProBuf(req, DealBuy);
        }
        else  if (UIFactory.IsClick(go, "ButtonRefresh"))
        {
            // Refresh sends the clean-CD request with type 2 and an empty string, and its reply is
            // handled as a full shop list.
            MSocketService.Instance.SendCleanCDRequest(2, string.Empty, DealShopList);
        }
        else  if (UIFactory.IsClick(go, "ButtonDestroy"))
        {
            UIFactory.ShowPanelDestory();
        }
    }
    public override void OnMoveFinished()
    {
        RequestShopInfo();
    }
    public override void OnShow()
    {
        OnMoveFinished();
    }
    public override void OnNetReConnect()
    {
        OnShow();
    }
    void DealBuy(MPacketRespon pInfo)
    {
        // The purchase reply carries the updated shop, so the list is redrawn before the success
        // tip appears.
        DealShopList(pInfo);
        UIFactory.Instance.FloatTipOk("ShopHunYuTip3", true);
    }
    void RequestShopInfo()
    {
        MDebug.Log("RequestShopInfo:");
        MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.HunYuShop, DealShopList);   
    }
    void DealShopList(MPacketRespon pInfo)
    {
        shopInfo = pInfo.ProtoRespon.ShopHunyu;
        PriceGold.Nums = shopInfo.GoldPrice;
        MDebug.Log("shopInfo.PriceItemRefresh:" + shopInfo.PriceItemRefresh);
        PriceItem.ItemInfo = shopInfo.PriceItemRefresh.ItemInfo;
        MNGUITools.SetMoneyString(HunYuNums, MDBFactory.Instance.PlayerInfo.HunYu);
        // A positive TimesFreeNumsAdd starts the countdown, whose expiry calls TimeUpRefresh to
        // fetch the shop again; zero or less hides the timer.
        if (shopInfo.TimesFreeNumsAdd > 0)
        {
            MNGUITools.ActiveObject(TimeLeft.gameObject);
            TimeLeft.UpdateTime(shopInfo.TimesFreeNumsAdd, TimeUpRefresh);
        }
        else
        {
            MNGUITools.DeActiveObject(TimeLeft.gameObject);
        }

        listItem.UpdateList(shopInfo.ListItem);
        MNGUITools.ActiveObject(goInfo);
        MNGUITools.ActiveObject(goPrice);
        MNGUITools.ActiveObject(goFree);
        lableFreeNums.text = shopInfo.NumsFree.ToString();
        // The button shows paid plus free refreshes left; for example, 3 gold refreshes and 2 free
        // ones give RefreshShop(5).
        lableRefreshButton.text = Txt.GetString("RefreshShop") + "(" + (shopInfo.NumsLeftGold + shopInfo.NumsFree) + ")";
        UIFactory.Instance.HiddenWaitBar();
        MDBFactory.Instance.UpdateLearnNext();
    }
    void TimeUpRefresh(GameObject goSend)
    {
        RequestShopInfo();
    }
}
