/*
 * Exchange shop panel. Each enable requests the goods list for GoodsType, and clicking StartBuy on
 * an item sends an exchange request for it. Both requests answer into DealRespon, which stores or
 * merges the goods list, refreshes the item list and currency count, and floats a negative price
 * near the count after a purchase. IsEnableRequest tells the two responses apart.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoEnum;
using Newtonsoft.Json;

public class MUISWGoodsList : MUIPanel
{
    public GameObject goDescCommon;

    public MNumsItem NumsShengWang;

    ShengWangGoodsInfo siCurrent = null;

    public int GoodsType;//1:声望兑换 2:精英会兑换

    //是否请求数据
    bool IsEnableRequest = false;
    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "StartBuy"))
        {
            MBTListItem btItem = go.GetComponent<MBTListItem>();
            // The chosen goods are kept so the response can float their price; the cast gives null
            // for any other ObjInfo type, and the next line then throws.
            siCurrent = btItem.ObjInfo as ShengWangGoodsInfo;

            ItemShengWangEXRequest btRequest = new ItemShengWangEXRequest();
            btRequest.IDGoods = siCurrent.ID;
            btRequest.ProtoCMD = (int)enumProtoCMD.ItemShengWangEX;
            btRequest.GoodsType = GoodsType;

            MSocketService.Instance.SendProBuf(btRequest, DealRespon);
        }
    }

    ShengWangGoodsListInfo swListInfo = null;
    public MUIList listItem;
    public override void OnEnable()
    {
        IsEnableRequest = true;

        MNGUITools.DeActiveObject(goDescCommon);

        PVPGiftsEXListRequest Request = new PVPGiftsEXListRequest();
        Request.ProtoCMD = (int)enumProtoCMD.PVPGiftsEXList;
        Request.ListType = GoodsType;
        MSocketService.Instance.SendProBuf(Request, DealRespon);
        base.OnEnable();
    }

    public void DealRespon(MPacketRespon pInfo)
    {
        // The first response is stored as it is; later ones are merged into that same object.
        if (swListInfo != null)
        {
            swListInfo.UpdateInfo(pInfo.ProtoRespon.ShenWangGoodsListRespon);
        }
        else
        {
            swListInfo = pInfo.ProtoRespon.ShenWangGoodsListRespon;
        }

        listItem.UpdateList(swListInfo.ListObj);
        NumsShengWang.UpdateInfo();

        UIFactory.Instance.HiddenWaitBar();

        // Only a purchase response floats a cost: a price of 50 floats -50 next to the currency
        // count.
        if (!IsEnableRequest && siCurrent != null)
        {
            if (GoodsType == 1)
            {
                UIFactory.Instance.FloatItemNeed(22222, -siCurrent.Price, null, NumsShengWang.gameObject);
            }
            else
            {
                UIFactory.Instance.FloatItemNeed(6666, -siCurrent.Price, null, NumsShengWang.gameObject);
            }
            // Cleared so a later list refresh does not float the same price again.
            siCurrent = null;
        }

        // Reset after every response, so only the reply to the enable-time request counts as a
        // list load.
        IsEnableRequest = false;
    }
}
