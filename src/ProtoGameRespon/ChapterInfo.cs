using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	// The chapter a ChapterClientInfo notice is about.
	[ProtoContract]
	public class ChapterInfo
	{
		[ProtoMember(1)]
		public int ID;
	}
}
