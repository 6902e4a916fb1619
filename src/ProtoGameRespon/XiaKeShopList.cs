/*
 * Holds the shop entries and PriceSpec. GetInfo returns the first entry with the given ID, or null
 * when ShopList is null or has no such entry.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class XiaKeShopList
	{
		[ProtoMember(1)]
		public int PriceSpec;
		[ProtoMember(2)]
		public XiaKeShopInfo[] ShopList;

		public XiaKeShopInfo GetInfo(int id)
		{
			return ShopList == null ? null : Array.Find(ShopList, s => s.ID == id);
		}
	}
}
