/*
 * Holds one chapter's stages. GetStageInfo returns the first stage whose StageID matches, or null
 * when there is none.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PVEStagetList
	{
		[ProtoMember(1)]
		public int ChaptID;
		[ProtoMember(2)]
		public PveStageInfo[] StageList;

		public PveStageInfo GetStageInfo(int idStage)
		{
			return StageList == null ? null : Array.Find(StageList, s => s.StageID == idStage);
		}
	}
}
