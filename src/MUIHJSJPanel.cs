using UnityEngine;
using ProtoItem;

/// <summary>
/// Wedding ring upgrade (婚戒升级) from the love house: shows the couple's ring and the next one
/// from db/xinwulevel.db, and upgrades it with request 1150. The love house then fetches the
/// couple state again.
/// </summary>
public class MUIHJSJPanel : MUIPanel
{
	public static string ModuleName = "muihjsjpanel_lua";

	/// <summary>
	/// Ring table and the couple's ring level (1-based: level 1 is row 0); set by ShowUI before the
	/// panel is created.
	/// </summary>
	public static XinWuLevelList mXinWuLevelList;

	public static int mRingLevel;

	public UILabel ringName;
	public UISprite ringFrame;
	public UILabel ringProp;

	public UILabel nextRingName;
	public UISprite nextRingFrame;
	public UILabel nextRingProp;

	//升级按钮, hidden at the top level
	public GameObject BTUpgrade;

	public static void ShowUI(XinWuLevelList xinWuLevelList, int ringLevel)
	{
		if (Util.LuaToTakeOver(ModuleName + ".ShowUI", new object[] { xinWuLevelList, ringLevel }))
		{
			return;
		}
		mXinWuLevelList = xinWuLevelList;
		mRingLevel = ringLevel;
		UIFactory.Instance.InitPanel("PanelHJSJ");
	}

	public override void Start()
	{
		base.Start();
		if (mXinWuLevelList == null || mXinWuLevelList.XinWuLevel == null)
		{
			return;
		}
		XinWuLevelItem[] rings = mXinWuLevelList.XinWuLevel;
		if (mRingLevel >= 1 && mRingLevel <= rings.Length)
		{
			SetRing(rings[mRingLevel - 1], ringName, ringFrame, ringProp);
		}
		// Row mRingLevel is the next level; past the last row there is nothing to upgrade to.
		bool hasNext = mRingLevel >= 0 && mRingLevel < rings.Length;
		if (hasNext)
		{
			SetRing(rings[mRingLevel], nextRingName, nextRingFrame, nextRingProp);
		}
		MNGUITools.SetActive(nextRingName.gameObject, hasNext);
		MNGUITools.SetActive(BTUpgrade, hasNext);
	}

	private void SetRing(XinWuLevelItem ring, UILabel name, UISprite frame, UILabel prop)
	{
		name.text = ring.RingName;
		frame.spriteName = "bg-ql0-" + ring.RingQuality;
		prop.text = ring.PropAdd;
	}

	public override void HandleClick(GameObject go)
	{
		if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new object[] { gameObject, go }))
		{
			return;
		}
		base.HandleClick(go);
		if (UIFactory.IsClick(go, "BTUpgrade"))
		{
			MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.UpgradeRingRequest, DealRespon);
		}
	}

	public void DealRespon(MPacketRespon pInfo)
	{
		if (Util.LuaToTakeOver(ModuleName + ".DealRespon", new object[] { gameObject, pInfo }))
		{
			return;
		}
		UIFactory.Instance.HiddenWaitBar();
		MUILoveHouse loveHouse = UIFactory.Instance.GetPanel("PanelLoveHouse") as MUILoveHouse;
		if (loveHouse != null)
		{
			loveHouse.UpdateRing();
		}
		HandleCloseButton();
	}
}
