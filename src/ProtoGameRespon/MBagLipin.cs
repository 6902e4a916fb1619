/*
 * The gift bag. ListBag builds a new List<object> from LipinList on every read, and the list is
 * empty when the array is null.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MBagLipin
	{
		[ProtoMember(1)]
		public MLipinInfo[] LipinList;

		public List<object> ListBag
		{
			get
			{
				List<object> list = new List<object>();
				if (LipinList == null) return list;
				foreach (MLipinInfo item in LipinList)
				{
					list.Add(item);
				}
				return list;
			}
		}
	}
}
