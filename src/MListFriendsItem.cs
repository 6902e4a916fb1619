/*
 * Fills one friend list row from a PlayerFriends record and switches its send and invite buttons
 * against a shared tip label. Online friends get a green name with a shadow; offline names are
 * plain white with no effect. The VIP label, both buttons and the background are each optional and
 * skipped when unassigned, and MListItem.SetItemObj runs last.
 */
using UnityEngine;

public class MListFriendsItem : MListItem {
	public UITexture iconPlayer;
	public UISprite spriteBG;
	public MNumsItem AtkNums;
	public MNumsItem LevelNums;
	public UILabel lableName;
	public UILabel lableVIP;
	public MUIButton buttonSend;
	public MUIButton buttonInvation;
	public UILabel lableDesc;
	public UILabel lableTip;
	
	private ProtoGameRespon.PlayerFriends fInfo ;
	
	public override void SetItemObj (object obj)
	{
		fInfo = obj as ProtoGameRespon.PlayerFriends;
		
		if(lableTip != null)
		{
			// The tip starts hidden, so a reused row shows it only when a check below turns it on.
			MNGUITools.DeActiveObject(lableTip.gameObject);
		}
		
		LevelNums.lableNums.text = MNGUITools.GetLevelString(fInfo.Level);
		// [ffffff]...[-] is NGUI colour markup that makes the offline name white.
		lableName.text = fInfo.IsOnline ? Txt.GetGreenTxt(fInfo.NamePlayer) : string.Format("[ffffff]{0}[-]",fInfo.NamePlayer);
		if(fInfo.IsOnline)
		{
			lableName.effectStyle = UILabel.Effect.Shadow;
		}
		else
		{
			lableName.effectStyle = UILabel.Effect.None;
		}
		AtkNums.Nums = fInfo.AtkNums;
		if(lableVIP != null)
		{
			lableVIP.text =  fInfo.LevelVip.ToString();
			if(MSysUpdate.IsDisableVIP)
			{
				MNGUITools.DeActiveObject(lableVIP.gameObject);
			}
		}
		if(buttonSend != null)
		{
			// Once a gift has been sent, the tip takes the place of the send button.
			if(fInfo.IsSendGifts)
			{
				MNGUITools.DeActiveObject(buttonSend.gameObject);
				MNGUITools.ActiveObject(lableTip.gameObject);
			}
			else
			{
				MNGUITools.ActiveObject(buttonSend.gameObject);
				MNGUITools.DeActiveObject(lableTip.gameObject);
			}
		}
		
		if(buttonInvation != null)
		{
			// An invited friend shows the Friends7 string in the tip. This branch runs after the
			// send check, so its text and visibility are the ones that stay.
			if(fInfo.IsInvation)
			{
				MNGUITools.ActiveObject(lableTip.gameObject);				
				lableTip.text = Txt.GetString("Friends7");
				MNGUITools.DeActiveObject(buttonInvation.gameObject);
			}
			else
			{
				MNGUITools.ActiveObject(buttonInvation.gameObject);
			}
		}
		UIFactory.SetIconTex("PanelFriendList", (fInfo.IDXiake), iconPlayer);
		if(spriteBG != null)
		{
			spriteBG.spriteName = MUIItemBase.GetItemQulityLVSprName(fInfo.IDXiake);
		}
		base.SetItemObj (obj);
	}
	
	
	
	
}
