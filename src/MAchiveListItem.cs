/*
 * Fills one achievement row from a status record. It looks up the matching static definition
 * through the achievement panel singleton, then shows the name, description, progress, icon and
 * first gift. When the reward can be claimed, the claim button shows and the progress label hides;
 * otherwise the reverse.
 */
using UnityEngine;

public class MAchiveListItem : MListItem {
	
	public UILabel lableArcTitle;
	public UILabel lableDesc;
	public UILabel lableProgress;
	public UILabel lableGiftsNums;
	public UILabel lableGiftsNums2;
	
	public UISprite spriteGits;
	public UISprite spriteIcon;
	
	public GameObject goGetRewards;
	
	ProtoGameRespon.AchievStatusInfo achiveInfo;
	ProtoItem.AchievementInfo achiveBaseInfo;
	
	public override void SetItemObj (object obj)
	{
		achiveInfo =  obj  as ProtoGameRespon.AchievStatusInfo;
		// Needs MUIAchiviePanel.Instance set and its AchiveListInfo loaded; the lookup uses the
		// main type and ID of the status record.
		achiveBaseInfo = MUIAchiviePanel.Instance.AchiveListInfo.GetInfo(achiveInfo.TypeMainID,achiveInfo.ID);
		lableArcTitle.text = achiveBaseInfo.Name;
		lableDesc.text = achiveBaseInfo.Desc;
		
		// Status 0 shows progress in red, 1 as plain text, and any other value in green.
		switch(achiveInfo.Status){
			case 0:
				lableProgress.text = Txt.GetRedTxt(achiveInfo.StatusCurrent);
				break;
			case 1:
				lableProgress.text = achiveInfo.StatusCurrent;
				break;
			default:
				lableProgress.text = Txt.GetGreenTxt(achiveInfo.StatusCurrent);
				break;
		}
        spriteIcon.spriteName = "icon_cj_" + achiveInfo.TypeSubID;
		
		// Only the first gift is shown, so the list must hold at least one entry; bag items show a
		// count and an item sprite, others show a name in the second label.
		ProtoGameRespon.ItemGiftsInfo gitsIfo = achiveBaseInfo.ItemGifts[0];
		if(gitsIfo.IsBagItem){
			MNGUITools.DeActiveObject(lableGiftsNums2.gameObject);
			MNGUITools.ActiveObject(lableGiftsNums.gameObject);
			MNGUITools.SetMoneyString(lableGiftsNums,gitsIfo.Nums);
			spriteGits.spriteName= ProtoItem.ItemBaseInfo.GetSprName(gitsIfo.IDBaseItem);
		}else{
			MNGUITools.DeActiveObject(lableGiftsNums.gameObject);
			MNGUITools.ActiveObject(lableGiftsNums2.gameObject);
			lableGiftsNums2.text = gitsIfo.NameGet;
		}
		
		if(achiveInfo.IsCanGet){
			MNGUITools.ActiveObject(goGetRewards);
			MNGUITools.DeActiveObject(lableProgress.gameObject);
		}else{
			MNGUITools.DeActiveObject(goGetRewards);
			MNGUITools.ActiveObject(lableProgress.gameObject);
		}
		base.SetItemObj (obj);
	}
}
