/*
 * Describes one shop entry priced in GoldNeed. ItemInfo clones the table item for IDItem and sets
 * the clone's Nums. It returns null when GetItemBase finds nothing.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class XiaKeShopInfo
	{
		[ProtoMember(1)]
		public int ID;
		[ProtoMember(2)]
		public int IDItem;
		[ProtoMember(3)]
		public int Nums;
		[ProtoMember(4)]
		public int GoldNeed;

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
