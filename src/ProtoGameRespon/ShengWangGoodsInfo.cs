/*
 * Describes one shop good with its price, description and a can-buy flag. ItemInfo fetches the
 * table item for IDItem and clones it. It then sets Nums on the clone, not on the record
 * GetItemBase returned, and yields null for an unknown IDItem.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class ShengWangGoodsInfo
	{
		[ProtoMember(1)]
		public int ID;
		[ProtoMember(2)]
		public int IDItem;
		[ProtoMember(3)]
		public int Nums;
		[ProtoMember(4)]
		public int Price;
		[ProtoMember(5)]
		public string Desc;
		[ProtoMember(6)]
		public bool IsCanBuy;

		public ProtoItem.ItemBaseInfo ItemInfo
		{
			get
			{
				ProtoItem.ItemBaseInfo item = MDBFactory.Instance.GetItemBase(IDItem);
				if (item == null) return null;
				item = item.Clone();
				item.Nums = Nums;
				return item;
			}
		}
	}
}
