/*
 * Item shop list. Enabling the panel requests the shop goods list, and the reply draws
 * MDBFactory.BagShopItems sorted by item ID. A buy click opens the quantity picker for the clicked
 * MBagItem, and BuyRequest sends the chosen quantity. Its reply redraws the list and floats the
 * bought item and count from that row's icon. ibrRequest is static, so every instance shares the
 * last request.
 */
using UnityEngine;

using ProtoGameRespon;
using ProtoGameRequest;
public class MUIShopToolsList : MUIPanel
{ 
    private  MBagItem goItemBuy;
    private  MBagItem goItemUse;
    public MUIList ListBag;
    public static ItemBuyRequest  ibrRequest;
    public void OnEnable()
    {
        MSocketService.Instance.SendCMCRequest(CommandID.ShopGoodsListRequest, DealRequestList);
    }
    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "ButtonUse"))
        {
        }
        else  if (UIFactory.IsClick(go, "ButtonBuy"))
        {
            goItemBuy = go.GetComponent<MBTListItem>().ObjInfo as MBagItem;              
            UIFactory.Instance.ShowItemBuyNumsPanel(goItemBuy.itemInfo.IDItem);
        }
    }
    void DealUseItem(MPacketRespon res)
    {
        UpdateBag();
        UIFactory.Instance.HiddenWaitBar();
    }
    public void  DelTest()
    {
        MDBFactory.Instance.BagItems.ListItemBag.RemoveAt(0);
        UpdateBag();
    }
    public void BuyRequest(int idItem, int nums)
    {
        ibrRequest = new ItemBuyRequest();
        ibrRequest.Nums     = nums;
        ibrRequest.IDItem   = idItem;
        ibrRequest.ProtoCMD = CommandID.BuyItem;
        MSocketService.Instance.SendProBuf(ibrRequest, DealBuyItem);
    }
    public override void OnShow()
    {

    }
    void DealRequestList(MPacketRespon res)
    {
        UpdateBag();
        UIFactory.Instance.HiddenWaitBar();
    }
    public override void UpdateItemInfo()
    {
        // Reuses the buy-reply handling with no packet. It reads ibrRequest and goItemBuy, so an
        // earlier purchase must have set both.
        DealBuyItem(null);
    }
    void DealBuyItem(MPacketRespon res)
    {

        UpdateBag();
        UIFactory.Instance.HiddenWaitBar();
        
        // The float shows the requested quantity, so buying 5 floats 5.
        UIFactory.Instance.FloatItemNeed(ibrRequest.IDItem, ibrRequest.Nums, null, goItemBuy.ItemBase.gameObject);
        PublicAudioPlayer.PlaySound("battle_buy");
    }
    int SortByPrice(object a, object b)
    {
        MItemToolsInfo m1 = a as MItemToolsInfo;
        MItemToolsInfo m2 = b as MItemToolsInfo;
        return m1.IDItem.CompareTo(m2.IDItem);
    }
    public override void UpdatePlayerInfo()
    {
        UpdateBag();
    }
    public void UpdateBag()
    {
        MDBFactory.Instance.BagShopItems.ListItemBag.Sort(SortByPrice);
        ListBag.UpdateList(MDBFactory.Instance.BagShopItems.ListItemBag);
    }
}
