using UnityEngine;

/// <summary>
/// Figure of one player in the blind-date views: head icon, name and level of a HeadIconInfo.
/// </summary>
public class MXQLookItem : MListItem
{
	public static string ModuleName = "mxqlookitem_lua";

	public MUIIconBase iconBase;

	public UILabel lableName;

	public UILabel lableLevel;

	public override void SetItemObj(object obj)
	{
		if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] { gameObject, obj }))
		{
			return;
		}
		ProtoGameRespon.HeadIconInfo info = obj as ProtoGameRespon.HeadIconInfo;
		if (info == null)
		{
			return;
		}
		iconBase.SetIcon(info);
		lableName.text = info.Name;
		lableLevel.text = info.Level.ToString();
		base.SetItemObj(obj);
	}
}
