/*
 * Binds a gift-pack row's icon from an MLipinInfo, then lets the base class finish the row; obj
 * must be an MLipinInfo.
 */
using UnityEngine;

public class MBagLipinItem : MListItem 
{
	public MUIItemBase ItemBase;
	private ProtoGameRespon.MLipinInfo mInfo;
	
	public override void SetItemObj(object obj)
	{
		mInfo = obj as ProtoGameRespon.MLipinInfo;
		ItemBase.ItemInfo = mInfo.ItemInfo;
		
		base.SetItemObj(obj);
	}
}
