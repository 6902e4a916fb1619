/*
 * Finds a stage in two steps: first the chapter by ChaptID, then the stage inside that chapter's
 * GetStageInfo. It returns null when the chapter list or the chapter is absent.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PVEStagetBigList
	{
		[ProtoMember(1)]
		public PVEStagetList[] ChaptList;

		public PveStageInfo GetStageInfo(int idChapt, int idStage)
		{
			if (ChaptList == null) return null;
			PVEStagetList chapt = Array.Find(ChaptList, c => c.ChaptID == idChapt);
			return chapt == null ? null : chapt.GetStageInfo(idStage);
		}
	}
}
