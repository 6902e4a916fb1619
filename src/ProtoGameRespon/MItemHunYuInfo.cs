/*
 * A HunYu shop entry: slot index, goods id, item id and count, buys left, and its price as an
 * ItemCurrency.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MItemHunYuInfo
	{
		[ProtoMember(1)]
		public int Index;
		[ProtoMember(2)]
		public int GoodsID;
		[ProtoMember(3)]
		public int IDItem;
		[ProtoMember(4)]
		public int Nums;
		[ProtoMember(5)]
		public int NumsBuyLeft;
		[ProtoMember(6)]
		public ItemCurrency PriceItem;

		public ProtoItem.ItemBaseInfo ItemInfo
		{
			get
			{
				ProtoItem.ItemBaseInfo item = MDBFactory.Instance.GetItemBase(IDItem);
				if (item == null) return null;
				// Nums is set on the result of Clone, so the record GetItemBase returned is not
				// changed by this line.
				item = item.Clone();
				item.Nums = Nums;
				return item;
			}
		}
	}
}
