/*
 * Binds one MItemHunYuInfo entry to a shop row. It sets the item and price icons and gives the
 * entry to the buy button. It then shows either the buy control or a tip, depending on how many
 * purchases remain.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using NetEvent;

public class MShopHunYuItem : MListItem
{
    public MUIItemBase ItemPrice;
    public MBTListItem ItemOpration;
    public MUIItemBase ItemBase;

    private MItemHunYuInfo mInfo;
    public GameObject goBuy;
    public GameObject goTip;
    public UILabel labelBuyNums;
    public override void SetItemObj(object obj)
    {
        // The as cast yields null for any other object, and the next line reads its ItemInfo, so
        // obj must be an MItemHunYuInfo.
        mInfo = (obj as MItemHunYuInfo);
        ItemBase.ItemInfo = mInfo.ItemInfo;
        ItemPrice.ItemInfo = mInfo.PriceItem.ItemInfo;
        ItemOpration.ObjInfo = mInfo;
        labelBuyNums.text = Txt.GetString("BuyExchange");
        // Zero or fewer purchases left hides goBuy and shows goTip; one or more does the reverse.
        if (mInfo.NumsBuyLeft <= 0)
        {
            MNGUITools.DeActiveObject(goBuy);
            MNGUITools.ActiveObject(goTip);
        }
        else
        {
            MNGUITools.DeActiveObject(goTip);
            MNGUITools.ActiveObject(goBuy);
        }
        DoActive(obj);
    }
  
}  
