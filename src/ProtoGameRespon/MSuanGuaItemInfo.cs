/*
 * Serializes an item ID together with a flag saying whether it is active.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MSuanGuaItemInfo
	{
		[ProtoMember(1)]
		public int ID;
		[ProtoMember(2)]
		public bool IsActive;
	}
}
