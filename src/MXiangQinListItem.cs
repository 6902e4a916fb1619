using UnityEngine;

/// <summary>
/// Row of the blind-date (XiangQin) list. A SexType of -1 is the list's "more" row. IsMy marks the
/// player's own entry, which offers Drop instead of GoIn (goButton, the tutorial's click).
/// </summary>
public class MXiangQinListItem : MListItem
{
	public static string ModuleName = "mxiangqinlistitem_lua";

	public GameObject itemInfo;
	public GameObject itemMore;

	public MUIIconBase iconBase;
	public UILabel lableDeclaration;
	public UILabel lableJoinNumber;
	public UILabel lableLeftTime;

	//进入按钮
	public GameObject GoIn;
	//退出按钮
	public GameObject Drop;

	/// <summary>
	/// The GoIn button (the tutorial's click).
	/// </summary>
	public GameObject goButton
	{
		get { return GoIn; }
	}

	/// <summary>
	/// True when the row is the player's own entry.
	/// </summary>
	public bool IsMy;

	public override void SetItemObj(object obj)
	{
		if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] { gameObject, obj }))
		{
			return;
		}
		ProtoGameRespon.MarryListItem info = obj as ProtoGameRespon.MarryListItem;
		IsMy = false;
		if (info.SexType == -1)
		{
			MNGUITools.SetActive(itemInfo, false);
			MNGUITools.SetActive(itemMore, true);
		}
		else
		{
			MNGUITools.SetActive(itemInfo, true);
			MNGUITools.SetActive(itemMore, false);
			IsMy = MDBFactory.Instance.IsMe(info.HeadInfo.PlayerID);
			iconBase.SetIcon(info.HeadInfo);
			lableDeclaration.text = info.Declaration;
			lableJoinNumber.text = info.JoinNumber.ToString();
			lableLeftTime.text = MNGUITools.GetTimeString(true, info.LeftTime * 1000L);
			MNGUITools.SetActive(Drop, IsMy);
		}
		base.SetItemObj(obj);
	}
}
