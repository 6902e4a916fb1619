/*
 * VIP shop list. Each method first offers the call to a Lua script through CallLuaMethod and runs
 * the C# path only when that returns null. One VIPShopGoodsListRequest serves both listing and
 * buying: -1 fetches the list on Start and on reconnect, and a goods ID buys that entry. Either
 * reply redraws ListGift.
 */
using UnityEngine;

using ProtoGameRespon;
using ProtoGameRequest;
public class MUIShopVIPToolsList : MUIPanel
{ 
    private  VIPShopGoodsItem goItemBuy;
    public MUIList listItem;


    public void Start()
    {
        if (CallLuaMethod("Start", gameObject) != null)
        {
            return;
        }
        sendMessage(-1);
    }
    public override void OnNetReConnect()
    {
        if (CallLuaMethod("OnNetReConnect", gameObject) != null)
        {
            return;
        }
        sendMessage(-1);
    }

    public void sendMessage(int nID)
	{
      
        if (CallLuaMethod("sendMessage", gameObject,nID) != null)
        {
            return;
        }
        VIPShopGoodsListRequest vipShoppingListReq = new VIPShopGoodsListRequest();
        vipShoppingListReq.ItemId = nID;
        vipShoppingListReq.ProtoCMD = CommandID.VIPShopGoodsListRequest;
        MSocketService.Instance.SendProBuf(vipShoppingListReq, DealRequestList);
	}
    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "ButtonUse"))
        {
        }
        else  if (UIFactory.IsClick(go, "ButtonBuy"))
        {
            goItemBuy = go.GetComponent<MBTListItem>().ObjInfo as VIPShopGoodsItem;              
            // Both local checks must pass before the ID is sent: the VIP level must meet the
            // entry's requirement, and purchases must remain; otherwise an error tip is shown.
            if (MDBFactory.Instance.VipLevel < goItemBuy.NeedVipLevel)
            {
                UIFactory.Instance.FloatTipError("MVIPShopItem2", true);
                return;
            }
            if (goItemBuy.NumsBuyLeft <= 0)
            {
                UIFactory.Instance.FloatTipError("MVIPShopItem3", true);
                return;
            }
            sendMessage(goItemBuy.ID);
        }
    }
    void DealRequestList(MPacketRespon res)
    {
        if (CallLuaMethod("DealRequestList", gameObject,res) != null)
        {
            return;
        }
        VIPShopGoodsList gameShop = res.ProtoRespon.VIPShopGoodsListRespon;
        listItem.UpdateList(gameShop.ListGift);
        UIFactory.Instance.HiddenWaitBar();
    }
}
