/*
 * The player's hero bag: its capacity and the owned heroes. Every list view goes through Select,
 * which returns a new List<object> per call and an empty one for a null XiaKeList. Worn and unworn
 * views split on IsUsed.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MBagXiaKe
	{
		[ProtoMember(1)]
		public int BagMaxXiake;
		[ProtoMember(2)]
		public MXiaKeInfo[] XiaKeList;

		public int BagNum()
		{
			return XiaKeList == null ? 0 : XiaKeList.Length;
		}

		public bool BagContainsXK(int idXiake)
		{
			return XiaKeList != null && Array.Exists(XiaKeList, x => x.IDXiake == idXiake);
		}

		private List<object> Select(Predicate<MXiaKeInfo> match)
		{
			List<object> list = new List<object>();
			if (XiaKeList == null) return list;
			foreach (MXiaKeInfo x in XiaKeList)
			{
				if (match(x)) list.Add(x);
			}
			return list;
		}

		public List<object> ListBagXiaKe()
		{
			return Select(x => true);
		}

		public List<object> ListBagXiaKe_YZB()
		{
			return Select(x => x.IsUsed);
		}

		public List<object> ListBagXiaKe_WZB()
		{
			return Select(x => !x.IsUsed);
		}

		public List<object> ListSellXiaKe()
		{
			// Also excludes heroes whose IsMainPlayer is true, so neither heroes in use nor the
			// main player are ever offered for sale.
			return Select(x => !x.IsUsed && !x.IsMainPlayer);
		}
	}
}
