/*
 * Holds the pay page state: current and max gold, goods and first-charge gifts. ListPayInfo wraps
 * PayList through PVPArenaList.ToList, and ListFirstCharge maps each gift to its ItemInfo. Both
 * return empty lists for null arrays.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PayListInfo
	{
		[ProtoMember(1)]
		public int CurrGoldNum;
		[ProtoMember(2)]
		public int MaxGoldNum;
		[ProtoMember(3)]
		public PayGoodsInfo[] PayList;
		[ProtoMember(4)]
		public ItemGiftsInfo[] FirstChargeGifts;

		public List<object> ListPayInfo => PVPArenaList.ToList(PayList);

		public List<object> ListFirstCharge
		{
			get
			{
				List<object> list = new List<object>();
				if (FirstChargeGifts == null) return list;
				foreach (ItemGiftsInfo item in FirstChargeGifts)
				{
					list.Add(item.ItemInfo);
				}
				return list;
			}
		}
	}
}
