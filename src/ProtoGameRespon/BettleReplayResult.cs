/*
 * Battle replay reply that carries the recorded BattleData in protobuf field 1.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class BettleReplayResult
	{
		[ProtoMember(1)]
		public BattleData BattleDataInfo;
	}
}
