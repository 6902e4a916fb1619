/*
 * One owned BaoWu: UUID, table id, and position. IsUseed holds when PosID is above zero.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MBaoWuInfo
	{
		[ProtoMember(1)]
		public long UUID;
		[ProtoMember(2)]
		public int IDBaowu;
		[ProtoMember(3)]
		public int PosID;

		public bool IsUseed => PosID > 0;
	}
}
