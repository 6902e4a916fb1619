/*
 * Fills one daily top-up reward entry from a DailyPayListItem. It shows the title, toggles the buy
 * button, passes the gift list to the inner list, and stretches two background sprites to fit the
 * reward rows.
 */
using UnityEngine;

/**
每日充值奖励物品  自定义组合类
**/

public class MDailyPayGiftItem : MListItem
{
    public MUIList listItem;
    public UILabel lableRewardsTitle;
    public UISprite SpriteBG;
    public UISprite SpriteBGChild;
    public MBTListItem BTGet;


    public override void SetItemObj(object obj){
        BTGet.IsDiableCheckLevel=true;

        ProtoGameRespon.DailyPayListItem Info=obj as ProtoGameRespon.DailyPayListItem;
        MNGUITools.SetActive(BTGet.gameObject,Info.isShowPayButton);
        lableRewardsTitle.text = Info.Title;
        //调整Spri大小
		SpriteBGChild.height=90;
		SpriteBG.height=130;
       
        BTGet.ObjInfo=obj;

        int len=Info.ItemList.Length;
		int defaultItemNum=4;
        int spriteNum=1;//默认一个格子
		// Rows are the item count divided by four, rounded up. Heights are reset first so reuse
		// does not stack them: 9 items make 3 rows, SpriteBG 130+70*2=270 and SpriteBGChild
		// 90+180-20=250.
		if(len>defaultItemNum){
            spriteNum=len/defaultItemNum;
            if(len%defaultItemNum>0)spriteNum++;
		}
		if(spriteNum>1){
			SpriteBG.height+=(SpriteBG.height-60)*(spriteNum-1);
			SpriteBGChild.height+=SpriteBGChild.height*(spriteNum-1)-20;
		}
        listItem.UpdateList(Info.ListGift);
        base.SetItemObj(obj);
    }

}
