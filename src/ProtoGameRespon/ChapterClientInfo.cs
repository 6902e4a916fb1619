/*
 * Notice that wraps a single ChapterInfo in protobuf field 1.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class ChapterClientInfo
	{
		[ProtoMember(1)]
		public ChapterInfo CInfo;
	}
}
