/*
 * Binds one purchasable pay entry to its labels and sprites, using one of two layouts chosen by
 * the entry's ISMonthCard flag. A month-card entry shows its price, gold amount and reward list,
 * swaps the buy button for a bought label once purchased, and sizes its backgrounds by reward
 * count. A normal entry shows an icon, base and bonus gold, and a remaining-purchases label with a
 * corner badge. GetItemNameForSELMELIN_MM separately maps a product id string to a localized item
 * name.
 */
using UnityEngine;

public class MPayListItem : MListItem
{
    private ProtoGameRespon.PayGoodsInfo payInfo;
    public UILabel lablePrice;
    public UILabel lableGoldNums;
    public UILabel lableGiftGoldNums;

    public bool ISMonthCard = false;
    public UILabel MonthCardLable;
    public UISprite GoldSprite;

    public UISprite SpriteBG;

    public MUIList MonthCardlist;

    public UISprite BTGet;
    public UILabel LabelAfterBuy;

    public UILabel LableBuyTimes;

    public UILabel LabelYuekaGold;

    public UISprite YueKaSpriteBG;

    public UISprite SpriteIcom;

    public UISprite SpriteCorner;

    public override void SetItemObj(object obj){
        // Icon and corner are hidden at the start of every bind, so a reused item shows them only
        // when the current entry's branch turns them back on.
        MNGUITools.DeActiveObject(SpriteIcom.gameObject);
        MNGUITools.DeActiveObject(SpriteCorner.gameObject);

        payInfo=obj as ProtoGameRespon.PayGoodsInfo;
        if(payInfo.ID==1){
            ISMonthCard=true;
        }

        ISMonthCard=payInfo.ISMonthCard;
        if(ISMonthCard){            
            // The price is divided by 100 before display, so a PriceRMB of 3000 shows as 30
            // followed by the PayTip11 text.
            lablePrice.text =payInfo.PriceRMB/100f+Txt.GetString("PayTip11");
            LabelYuekaGold.text=payInfo.GoldNums.ToString();          
            lablePrice.transform.localPosition=new Vector3(15f,-22,lablePrice.transform.position.z);
            MNGUITools.SetActive(MonthCardLable.gameObject, true);        
            MNGUITools.SetActive(GoldSprite.gameObject, false);

                       
            //显示月卡的奖励
            MonthCardlist.UpdateList(payInfo.ListShow);

            //是否已购买
            if(payInfo.IsBuy){
                MNGUITools.SetActive(LabelAfterBuy.gameObject,true);
                MNGUITools.SetActive(BTGet.gameObject,false);
            }
            int monthItemNum=4;//默认四个
            // Four rewards are assumed when MonthItem is null; the height comes from MonthItem,
            // while the list above is filled from ListShow.
            if(payInfo.MonthItem!=null){
               monthItemNum=payInfo.MonthItem.Length;
            }
            // Two rewards fit per 35-pixel row, rounded up, plus 2. Four rewards give 2 rows and
            // 72, five give 3 rows and 107, which makes SpriteBG 72+107=179.
            YueKaSpriteBG.height=(35*((monthItemNum+1)/2))+2;
        
            SpriteBG.height=72+YueKaSpriteBG.height;//72为 上方到BG底部的距离
        }
        else{
            MNGUITools.ActiveObject(SpriteIcom.gameObject);
            // The sprite name is "g" followed by the icon id, so IconID 3 selects sprite "g3".
            SpriteIcom.spriteName="g"+payInfo.IconID;//有特殊图片的替换icon的sprite
            //icon
            lablePrice.text =Txt.GetString("PayTip15")+payInfo.PriceRMB/100f+Txt.GetString("PayTip5");
            lableGoldNums.text=payInfo.GoldNums.ToString();
            lableGiftGoldNums.text = payInfo.PresentGoldNums.ToString();

            // The corner badge is switched on only here; with no purchases left it stays hidden
            // from the start of the method.
            if(payInfo.LiftBuyTimes>0){
                MNGUITools.ActiveObject(LableBuyTimes.gameObject);
                LableBuyTimes.text=Txt.GetString("PayTip12")+payInfo.LiftBuyTimes.ToString()+Txt.GetString("PayTip13");
                MNGUITools.ActiveObject(SpriteCorner.gameObject);
            }
            else{             
                MNGUITools.DeActiveObject(LableBuyTimes.gameObject);
            }

        }
        base.SetItemObj(obj);
    }


    /// <summary>
    /// Compares the product id with fourteen fixed strings and returns the matching PayTipMM01 to
    /// PayTipMM14 text. Any other id, null included, falls to default and returns PayTipMM15.
    /// </summary>
    public string GetItemNameForSELMELIN_MM(string ProductId){
        string str=string.Empty;
        switch(ProductId){
            case "30000873259001":
                str=Txt.GetString("PayTipMM01");
                break;
            case "30000873259002":
                str=Txt.GetString("PayTipMM02");
                break;
            case "30000873259003":
                  str=Txt.GetString("PayTipMM03");
                break;
             case "30000873259004":
                str=Txt.GetString("PayTipMM04");
                break;
             case "30000873259005":
                str=Txt.GetString("PayTipMM05");
                break;
             case "30000873259006":
                str=Txt.GetString("PayTipMM06");
                break;
             case "30000873259007":
                str=Txt.GetString("PayTipMM07");
                break;
             case "30000873259008":
                str=Txt.GetString("PayTipMM08");
                break;
             case "30000873259009":
                str=Txt.GetString("PayTipMM09");
                break;
             case "30000873259010":
                str=Txt.GetString("PayTipMM10");
                break;
             case "30000873259011":
                str=Txt.GetString("PayTipMM11");
                break;
             case "30000873259012":
                str=Txt.GetString("PayTipMM12");
                break;
             case "30000873259013":
                str=Txt.GetString("PayTipMM13");
                break;
             case "30000873259014":
                str=Txt.GetString("PayTipMM14");
                break;
            default:
                str=Txt.GetString("PayTipMM15");
                break;
        }
       return str;
    }
}
