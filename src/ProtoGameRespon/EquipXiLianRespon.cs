/*
 * Equipment XiLian reply with a success flag and the UUID the server reports in UUIDXiLian.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class EquipXiLianRespon
	{
		[ProtoMember(1)]
		public bool IsSucces;
		[ProtoMember(2)]
		public long UUIDXiLian;
	}
}
