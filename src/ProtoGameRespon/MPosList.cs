/*
 * The team's positions and AtkNums. A slot counts as filled only when UUIDXiake is above zero, and
 * every lookup and count here follows that rule.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MPosList
	{
		[ProtoMember(1)]
		public MPosInfo[] PosList;
		[ProtoMember(2)]
		public int AtkNums;

		// Position index as used by the team panels: 0 is the first slot.
		public MPosInfo GetPosInfo(int index)
		{
			if (PosList == null) return null;
			foreach (MPosInfo pos in PosList)
			{
				// Index 0 matches PosID 1. The first slot with that PosID ends the search, and it
				// returns null when the slot has no hero.
				if (pos.PosID == index + 1) return pos.UUIDXiake > 0 ? pos : null;
			}
			return null;
		}

		public MPosInfo GetPosInfoXK(int idXiake)
		{
			if (PosList == null) return null;
			foreach (MPosInfo pos in PosList)
			{
				if (pos.UUIDXiake > 0 && pos.IDXiake == idXiake) return pos;
			}
			return null;
		}

		public bool IsOnTeam(int idXiake)
		{
			return GetPosInfoXK(idXiake) != null;
		}

		public int NumsXiake
		{
			get
			{
				int nums = 0;
				if (PosList == null) return nums;
				foreach (MPosInfo pos in PosList)
				{
					if (pos.UUIDXiake > 0) nums++;
				}
				return nums;
			}
		}
	}
}
