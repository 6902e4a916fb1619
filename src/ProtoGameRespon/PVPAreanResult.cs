/*
 * Wraps the BattleData returned for this result message.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PVPAreanResult
	{
		[ProtoMember(1)]
		public BattleData BattleDataInfo;
	}
}
