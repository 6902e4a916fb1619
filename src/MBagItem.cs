/*
 * Fills one bag row from an MItemToolsInfo: item icon, purchases left, price and buy button, and
 * whether the use button is disabled, then shows the row. Each widget is null-checked, so a prefab
 * may leave any of them out.
 */
using UnityEngine;

public class MBagItem : MListItem
{
	public UILabel lableBuyNums;
	public MNumsItem goldPrice;
	public ProtoGameRespon.MItemToolsInfo itemInfo;
	public MBTListItem[] ListItem;
	public MUIItemBase ItemBase;

	public GameObject goButtonBuy;

	public MUIButton bgUse;

	public void OnDestroy()
	{
		if (ItemBase != null)
		{
			ItemBase.Icon = null;
		}
	}
	
	public override void SetItemObj(object obj)
	{
		if (ListItem != null)
		{
			// Points each child button back at this row, so its click handler can reach the row
			// and its itemInfo.
			foreach (MBTListItem item in ListItem)
			{
				if (item != null)
				{
					item.ObjInfo = this;
				}
			}
		}
		
		itemInfo = obj as ProtoGameRespon.MItemToolsInfo;
		
		if (ItemBase != null)
		{
			ItemBase.ItemInfo = itemInfo.ItemInfo;
		}
		
		if (lableBuyNums != null)
		{
			// A negative NumsBuyLeft, such as -1, is shown as 0.
			if (itemInfo.NumsBuyLeft < 0)
			{
				MNGUITools.SetLableNums(0, lableBuyNums);
			}
			else
			{
				MNGUITools.SetLableNums(itemInfo.NumsBuyLeft, lableBuyNums);
			}
		}
		
		if (goButtonBuy != null)
		{
			if (goldPrice != null)
			{
				goldPrice.Nums = itemInfo.Price;
			}
			
			// A price of zero or less hides both the buy button and the purchases-left label.
			if (itemInfo.Price > 0)
			{
				MNGUITools.ActiveObject(goButtonBuy);
			}
			else
			{
				if (lableBuyNums != null)
				{
					MNGUITools.DeActiveObject(lableBuyNums.gameObject);
				}
				MNGUITools.DeActiveObject(goButtonBuy);
			}
		}
		
		if (bgUse != null)
		{
			// The use button is disabled, with a tip, when the player holds none of the item (Nums
			// is 0 or less).
			bgUse.IsDisable = (itemInfo.Nums <= 0);
			bgUse.DisableTip = Txt.GetGreenString("ItemUse2");
		}
		
		MNGUITools.ActiveObject(gameObject);
	}
}
