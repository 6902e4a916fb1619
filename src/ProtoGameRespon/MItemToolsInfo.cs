/*
 * A tool item stack in the bag: item id, count, price, and buys left.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MItemToolsInfo
	{
		[ProtoMember(1)]
		public int IDItem;
		[ProtoMember(2)]
		public int Nums;
		[ProtoMember(3)]
		public int Price;
		[ProtoMember(4)]
		public int NumsBuyLeft;

		public ProtoItem.ItemBagInfo ItemInfo
		{
			get
			{
				ProtoItem.ItemBagInfo item = MDBFactory.Instance.GetItemBagInfo(IDItem);
				if (item == null) return null;
				// The result of Clone is cast back to ItemBagInfo, and Nums is set on it rather
				// than on the record GetItemBagInfo returned.
				item = (ProtoItem.ItemBagInfo)item.Clone();
				item.Nums = Nums;
				return item;
			}
		}
	}
}
