/*
 * Holds a shop's free and gold refresh counts, gold price, free-count timer, refresh cost and
 * items. ListItem copies ItemList into a new List<object>, which is empty when ItemList is null.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class ShopHunYuInfo
	{
		[ProtoMember(1)]
		public int NumsFree;
		[ProtoMember(2)]
		public int NumsLeftGold;
		[ProtoMember(3)]
		public int GoldPrice;
		[ProtoMember(4)]
		public long TimesFreeNumsAdd;
		[ProtoMember(5)]
		public ItemCurrency PriceItemRefresh;
		[ProtoMember(6)]
		public MItemHunYuInfo[] ItemList;

		public List<object> ListItem => PVPArenaList.ToList(ItemList);
	}
}
