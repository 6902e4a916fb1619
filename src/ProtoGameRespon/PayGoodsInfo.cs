/*
 * Describes one paid goods entry: price, gold and bonus gold, buy times left, a month-card flag
 * and its items. ListShow builds a new list of each MonthItem's ItemInfo on every read, and the
 * list is empty when MonthItem is null.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PayGoodsInfo
	{
		[ProtoMember(1)]
		public int ID;
		[ProtoMember(2)]
		public string GoodsID;
		[ProtoMember(3)]
		public int IconID;
		[ProtoMember(4)]
		public int PriceRMB;
		[ProtoMember(5)]
		public int GoldNums;
		[ProtoMember(6)]
		public int PresentGoldNums;
		[ProtoMember(7)]
		public int LiftBuyTimes;
		[ProtoMember(8)]
		public bool IsBuy;
		[ProtoMember(9)]
		public bool ISMonthCard;
		[ProtoMember(10)]
		public ItemGiftsInfo[] MonthItem;

		public List<object> ListShow
		{
			get
			{
				List<object> list = new List<object>();
				if (MonthItem == null) return list;
				foreach (ItemGiftsInfo item in MonthItem)
				{
					list.Add(item.ItemInfo);
				}
				return list;
			}
		}
	}
}
