/*
 * Shows one adventure reward: its text, either money and experience or an item, a multiplier
 * badge, and the character model for XiaKeIDReward. ShowRewardInfoPannel fills in the labels and
 * asks Game.CreateRole to build the model. CreateRole calls back OnCreateRoleOk, which places the
 * model, shows the dialog and hides the wait bar shown in Awake. The most recently woken instance
 * is exposed through the static Intance.
 */
using UnityEngine;
using ProtoBuf;
public class MUIAdventureRewardsPanel: MUIPanel
{
	public MDlgCenterPanel DlgCenterPanel;
	public Camera roleCamera;
	GameObject tempSnapRole;
	float tempBorderSize;
	
	private static MUIAdventureRewardsPanel muiAdventureRewardsPanel;
	
	private int XiaKeID;
	private int RewardType;

    void Awake()
    {
        muiAdventureRewardsPanel = this;
        // Saved here so OnCreateRoleOk can restore it after ShowCreatRole lowers it to 0.005 for
        // the model build.
        tempBorderSize = PublicDataManager.Instance.roleViewBorderSize;
        UIFactory.Instance.ShowWaitBar();
    }

    public static  MUIAdventureRewardsPanel Intance
	{
		get
		{
			return muiAdventureRewardsPanel;	
		}	
	}
	
	public override void HandleClick (GameObject go)
	{
		if(UIFactory.IsClick(go,"ButtonClose"))
		{
			CloseRewardInfoPannel();
		}
    }
	public void CloseRewardInfoPannel()
	{
        DlgCenterPanel.CloseNormal();
        DestoryPanel();
    }

    public void OnCreateRoleOk(GameObject aObj)
    {
        PublicDataManager.Instance.roleViewBorderSize = tempBorderSize;
        tempSnapRole = aObj;
        OnEnablePlayIdle tempOob = tempSnapRole.GetComponent<OnEnablePlayIdle>();
        if (tempOob != null)
        {
            DestroyObject(tempOob);
        }

        // Shrinks the model to 60% and turns it 166 degrees about the vertical axis.
        tempSnapRole.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        DlgCenterPanel.name.text = MDBFactory.Instance.GetXiakeName(XiaKeID);

        Util.AddChild(DlgCenterPanel.role, tempSnapRole);
        Util.SetLayer(tempSnapRole, Game.Instance.LayerTeam2);
        tempSnapRole.transform.localPosition = Vector3.zero;
        tempSnapRole.transform.RotateAround(tempSnapRole.transform.position, Vector3.up, 166);

        DlgCenterPanel.ShowNormal();
        // Runs again after ShowNormal so that the item or money block matches RewardType.
        setStyleByRewardType();
        UIFactory.Instance.HiddenWaitBar();
        PublicAudioPlayer.PlaySound("battle_new");
         
    }

    void ShowCreatRole(int id)
    {
        // Destroys the previous model at once and clears loaded resources before the next model is
        // built.
        if (tempSnapRole != null)
        {
            DestroyImmediate(tempSnapRole);
            ResourcesLoader.Instance.ClearAll();
        }
		XiaKeID=id;	
	    PublicDataManager.Instance.roleViewBorderSize = 0.005f;
        Game.Instance.CreateRole(XiaKeID, gameObject, "OnCreateRoleOk", .0002f,"PanelAdventureRewards");
         
	}

	public void ShowRewardInfoPannel(ProtoGameRespon.HDadventureReward Reward)
	{
        DlgCenterPanel.labelText.text=Reward.DescReward;
        ShowCreatRole(Reward.XiaKeIDReward);

		RewardType=(int)Reward.RewardType;
		if(Reward.RewardType==0)
		{
			DlgCenterPanel.MoneyReward.text=Reward.MoneyReward.ToString();
			DlgCenterPanel.ExpReward.text=Reward.ExpReward.ToString();
			// A multiplier of 1 hides the badge; otherwise, for example, Multiple 2 selects sprite
			// "txt-times2" and shakes the badge.
			if(Reward.Multiple==1)
			{
			   MNGUITools.DeActiveObject(DlgCenterPanel.BaoJiSprite.gameObject);
			}
			else {
                DlgCenterPanel.BaoJiSpriteNum.spriteName = "txt-times"+Reward.Multiple.ToString();  
				Util.NGUIShake(DlgCenterPanel.BaoJiSprite.gameObject);
			}
		}
		else if(Reward.RewardType==1)
		{
			DlgCenterPanel.ItemReward.ItemInfo=Reward.ItemReward.ItemInfo;
        }
        setStyleByRewardType();
    }
	
	private void setStyleByRewardType()
	{
		// Type 0 shows the money and experience block and hides the item; type 1 does the reverse;
		// any other type leaves both as they were.
		if(RewardType==0)
		{
			MNGUITools.DeActiveObject(DlgCenterPanel.ItemReward.gameObject);
			MNGUITools.ActiveObject(DlgCenterPanel.UILift.gameObject);
		}
		else if(RewardType==1)
		{
			MNGUITools.ActiveObject(DlgCenterPanel.ItemReward.gameObject);
			MNGUITools.DeActiveObject(DlgCenterPanel.UILift.gameObject);
		}
	}
}
