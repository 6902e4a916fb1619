using UnityEngine;
using ProtoGameRespon;

/// <summary>
/// Bride snatching: picks which of a couple to snatch. The two sides of the couple are shown
/// with a choose button each; the choice opens the snatch list (list 2) of QiangQinPanel.
/// </summary>
public class MUIChooseXiaLvPanel : MUIPanel
{
	public static string ModuleName = "muichoosexialvpanel_lua";

	/// <summary>
	/// The couple's two heads and its hidden id; set by ShowUI before the panel is created.
	/// </summary>
	public static HeadIconInfo[] mXiaLvIcon;

	public static long mXiaLvID;

	public MUIIconBase[] icon;

	//选择按钮, one per side, in the order of the heads
	public UIButton[] BTChoose;

	/// <summary>
	/// playerID (the row's player) is handed on to Lua only; the choice itself needs the chosen
	/// head and the couple id.
	/// </summary>
	public static void ShowUI(HeadIconInfo[] xiaLvIcon, long xiaLvID, long playerID)
	{
		if (Util.LuaToTakeOver(ModuleName + ".ShowUI", new object[] { xiaLvIcon, xiaLvID, playerID }))
		{
			return;
		}
		mXiaLvIcon = xiaLvIcon;
		mXiaLvID = xiaLvID;
		UIFactory.Instance.InitPanel("PanelChooseXiaLv");
	}

	public override void Start()
	{
		base.Start();
		for (int i = 0; i < icon.Length && i < BTChoose.Length; i++)
		{
			bool has = mXiaLvIcon != null && i < mXiaLvIcon.Length && mXiaLvIcon[i] != null;
			MNGUITools.SetActive(icon[i].gameObject, has);
			MNGUITools.SetActive(BTChoose[i].gameObject, has);
			if (has)
			{
				icon[i].SetIcon(mXiaLvIcon[i]);
			}
		}
	}

	public override void HandleClick(GameObject go)
	{
		if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new object[] { gameObject, go }))
		{
			return;
		}
		base.HandleClick(go);
		for (int i = 0; i < BTChoose.Length; i++)
		{
			if (go == BTChoose[i].gameObject && mXiaLvIcon != null && i < mXiaLvIcon.Length && QiangQinPanel.Instance != null)
			{
				QiangQinPanel.Instance.EnterList2(mXiaLvIcon[i], mXiaLvID);
				HandleCloseButton();
				return;
			}
		}
	}
}
