/*
 * Fills one friend-gift list row from a PlayerFriendsGifts record: level, green name, VIP level,
 * attack number, avatar and quality background. MListItem.SetItemObj runs last. The VIP label and
 * background are optional and skipped when unassigned.
 */
using UnityEngine;

public class MListFriendsGiftsItem : MListItem {
	public UITexture iconPlayer;
	public MNumsItem AtkNums;
	public MNumsItem LevelNums;
	public UILabel lableName;
	public UILabel lableVip;
	public MUIButton buttonGet;
	public UILabel lableDesc;
	public UISprite spriteBG;
	
	private ProtoGameRespon.PlayerFriendsGifts fInfo ;
	
	public override void SetItemObj (object obj)
	{
		fInfo = obj as ProtoGameRespon.PlayerFriendsGifts;
		LevelNums.lableNums.text = MNGUITools.GetLevelString(fInfo.Level);
		lableName.text =  Txt.GetGreenTxt(fInfo.NamePlayer);
		if(lableVip != null)
		{
			lableVip.text =  fInfo.LevelVip.ToString();
			// The VIP text is still set but hidden when MSysUpdate.IsDisableVIP is on.
			if(MSysUpdate.IsDisableVIP)
			{
				MNGUITools.DeActiveObject(lableVip.gameObject);
			}
		}
		AtkNums.Nums = fInfo.AtkNums;
		
		UIFactory.SetIconTex("PanelFriendList", (fInfo.IDXiake), iconPlayer);
		if(spriteBG != null)
		{
			spriteBG.spriteName = MUIItemBase.GetItemQulitySprName(fInfo.IDXiake);
		}
		base.SetItemObj (obj);
	}
}
