using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoGameRespon;

namespace ProtoTable
{
	// One guest on a wedding-table seat list.
	[ProtoContract]
	public class ZhuoRankInfo
	{
		[ProtoMember(1)]
		public HeadIconInfo IconInfo;
		[ProtoMember(2)]
		public int AtmosphereValue;
	}
}
