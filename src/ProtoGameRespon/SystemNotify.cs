using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	// One notice of a reply; TypeID picks how it is shown (4 opens a modal alert).
	[ProtoContract]
	public class SystemNotify
	{
		[ProtoMember(1)]
		public int TypeID;
		[ProtoMember(2)]
		public string Content;
		[ProtoMember(3)]
		public bool IsErrorRet;
		[ProtoMember(4)]
		public bool IsItemNotEnough;
		[ProtoMember(5)]
		public bool IsBagFull;

		public override string ToString()
		{
			return Content ?? string.Empty;
		}
	}
}
