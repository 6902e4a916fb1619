using UnityEngine;

/// <summary>
/// Row of the courtship (ZhaoQin) list. A SexType of -1 is the list's "more" row. GoInObj is the
/// row's GoIn button, which the tutorial marks on the guide entry.
/// </summary>
public class MZhapQinListItem : MListItem
{
	public static string ModuleName = "mzhapqinlistitem_lua";

	public GameObject itemInfo;
	public GameObject itemMore;

	public MUIIconBase iconBase;
	public UILabel lableDeclaration;
	public UILabel lableJoinNumber;
	public UILabel lableLeftTime;

	//进入按钮
	public GameObject GoIn;
	//退出按钮, only on the player's own entry
	public GameObject Drop;

	public GameObject GoInObj
	{
		get { return GoIn; }
	}

	public override void SetItemObj(object obj)
	{
		if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] { gameObject, obj }))
		{
			return;
		}
		ProtoGameRespon.MarryListItem info = obj as ProtoGameRespon.MarryListItem;
		if (info.SexType == -1)
		{
			MNGUITools.SetActive(itemInfo, false);
			MNGUITools.SetActive(itemMore, true);
		}
		else
		{
			MNGUITools.SetActive(itemInfo, true);
			MNGUITools.SetActive(itemMore, false);
			iconBase.SetIcon(info.HeadInfo);
			lableDeclaration.text = info.Declaration;
			lableJoinNumber.text = info.JoinNumber.ToString();
			lableLeftTime.text = MNGUITools.GetTimeString(true, info.LeftTime * 1000L);
			MNGUITools.SetActive(Drop, MDBFactory.Instance.IsMe(info.HeadInfo.PlayerID));
		}
		base.SetItemObj(obj);
	}
}
