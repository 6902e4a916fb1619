/*
 * A gift entry with base item id, count, and whether it goes to the bag. ItemInfo and NameGet read
 * it through the item table.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class ItemGiftsInfo
	{
		[ProtoMember(1)]
		public int IDBaseItem;
		[ProtoMember(2)]
		public int Nums;
		[ProtoMember(3)]
		public bool IsBagItem;

		public ProtoItem.ItemBaseInfo ItemInfo
		{
			get
			{
				ProtoItem.ItemBaseInfo item = MDBFactory.Instance.GetItemBase(IDBaseItem);
				if (item == null) return null;
				// Nums goes on the result of Clone rather than on the record from GetItemBase.
				item = item.Clone();
				item.Nums = Nums;
				return item;
			}
		}

		/// <summary>
		/// An item named A with Nums 5 reads "Ax5".
		/// </summary>
		public string NameGet => ProtoItem.ItemBaseInfo.GetItemName(IDBaseItem) + "x" + Nums;
	}
}
