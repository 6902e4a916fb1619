/*
 * A gift item stack: gift id and count, resolved through the item table.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MLipinInfo
	{
		[ProtoMember(1)]
		public int IDLipin;
		[ProtoMember(2)]
		public int Nums;

		public ProtoItem.ItemBaseInfo ItemInfo
		{
			get
			{
				ProtoItem.ItemBaseInfo item = MDBFactory.Instance.GetItemBase(IDLipin);
				if (item == null) return null;
				// Nums is written to the result of Clone, not to the looked-up record.
				item = item.Clone();
				item.Nums = Nums;
				return item;
			}
		}
	}
}
