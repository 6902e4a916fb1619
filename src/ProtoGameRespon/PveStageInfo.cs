using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PveStageInfo
	{
		[ProtoMember(1)]
		public int StageID;
		[ProtoMember(2)]
		public int Diff;
		[ProtoMember(3)]
		public int TimesLeft;
		[ProtoMember(4)]
		public int TimesFinish;
		[ProtoMember(5)]
		public int NumsBuyLeftPrice;
		[ProtoMember(6)]
		public bool IsFirst;

		// The stage's table record (db/level), set by the client when the level list is read.
		public ProtoItem.LevelInfo StageInfo;
	}
}
