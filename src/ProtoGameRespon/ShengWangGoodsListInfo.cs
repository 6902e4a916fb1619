using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class ShengWangGoodsListInfo
	{
		[ProtoMember(1)]
		public ShengWangGoodsInfo[] GoodsList;

		public List<object> ListObj => PVPArenaList.ToList(GoodsList);

		// A later reply may carry only the goods that changed: those replace the entries with the
		// same ID, and new ones are appended.
		public void UpdateInfo(ShengWangGoodsListInfo info)
		{
			if (info == null || info.GoodsList == null) return;
			List<ShengWangGoodsInfo> list = GoodsList == null ? new List<ShengWangGoodsInfo>() : new List<ShengWangGoodsInfo>(GoodsList);
			foreach (ShengWangGoodsInfo goods in info.GoodsList)
			{
				int index = list.FindIndex(g => g.ID == goods.ID);
				if (index >= 0) list[index] = goods;
				else list.Add(goods);
			}
			GoodsList = list.ToArray();
		}
	}
}
