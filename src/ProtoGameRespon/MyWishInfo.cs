/*
 * Holds a wish's star level, text and gift array. GiftListObject builds a new list of each gift's
 * ItemInfo on every read, and the list is empty when GiftList is null.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MyWishInfo
	{
		[ProtoMember(1)]
		public int WishStarLevel;
		[ProtoMember(2)]
		public string WishDescribe;
		[ProtoMember(3)]
		public ItemGiftsInfo[] GiftList;

		public List<object> GiftListObject
		{
			get
			{
				List<object> list = new List<object>();
				if (GiftList == null) return list;
				foreach (ItemGiftsInfo item in GiftList)
				{
					list.Add(item.ItemInfo);
				}
				return list;
			}
		}
	}
}
