/*
 * Holds the reward dialog's widget references, which MUIAdventureRewardsPanel fills in before
 * showing the dialog.
 */
using UnityEngine;
using ProtoBuf;
public class MDlgCenterPanel:MDyDlgBase
{
	public UILabel labelText;
	public UILabel name;
	public UITexture icon;
	public GameObject role;
	public UILabel MoneyReward;
	public UILabel ExpReward;
	public MUIItemBase ItemReward;
	public GameObject UILift;
	public UISprite BaoJiSprite;
	public UISprite BaoJiSpriteNum;
	
}
