using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MBagBaoWu
	{
		[ProtoMember(1)]
		public MBaoWuInfo[] BaoWuList;

		// The fragments arrive in their own reply field (ProtoRespon.SuiPianBaowu); whoever applies
		// the reply puts them here.
		public MBaowuSuiPian[] ListSuiPian;

		public bool BagContainsBaoWu(int idBaowu)
		{
			return BaoWuList != null && Array.Exists(BaoWuList, b => b.IDBaowu == idBaowu);
		}

		public bool IsUseedBaoWu(int idBaowu)
		{
			return BaoWuList != null && Array.Exists(BaoWuList, b => b.IDBaowu == idBaowu && b.IsUseed);
		}
	}
}
