/*
 * Holds a ranking page: titles, own index and score, and player rows. ListPlayer rebuilds those
 * rows as a new List<object> through PVPArenaList.ToList on every read.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class RankListInfo
	{
		[ProtoMember(1)]
		public string Title;
		[ProtoMember(2)]
		public string ScoreTitle;
		[ProtoMember(3)]
		public int IndexMy;
		[ProtoMember(4)]
		public int ScoreMy;
		[ProtoMember(5)]
		public PVPArenaPlayerInfo[] PlayerList;

		public List<object> ListPlayer => PVPArenaList.ToList(PlayerList);
	}
}
