/*
 * Shows one goods entry for sale: item icon and name, description, price, and a buy button. When
 * the entry cannot be bought, the button is disabled and given an error tip.
 */
using UnityEngine;
using ProtoGameRespon;
using ProtoItem;


public class MSWGoodsItem : MListItem 
{
    public MUIItemBase        itemGoods;
    private ShengWangGoodsInfo    sInfo;
    public UILabel                lableTip;
    public GameObject           goBuy;
    public MNumsItem            NumsPrice;

    public override void SetItemObj(object obj)
    {
        sInfo = obj as ShengWangGoodsInfo;
        itemGoods.ItemInfo = sInfo.ItemInfo;
        if(sInfo.IsCanBuy){
            lableTip.text = sInfo.Desc;
        }else{
            // Unbuyable entries show the same description wrapped in red text.
            lableTip.text = Txt.GetRedTxt(sInfo.Desc);
        }
        NumsPrice.Nums = sInfo.Price;
        itemGoods.LableName.text = sInfo.ItemInfo.NameShow;
        goBuy.GetComponent<MUIButton>().IsDisable = !sInfo.IsCanBuy;
        goBuy.GetComponent<MUIButton>().DisableTip = Txt.GetErrorString("HuoDong16");
        base.SetItemObj(obj);
    }
}
