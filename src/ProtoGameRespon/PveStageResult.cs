/*
 * Carries a stage battle outcome as a win flag plus its BattleData.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PveStageResult
	{
		[ProtoMember(1)]
		public bool IsWin;
		[ProtoMember(2)]
		public BattleData BattleDataInfo;
	}
}
