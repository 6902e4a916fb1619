/*
 * Protobuf message pairing an Index with a list of ZhuoRankInfo guests.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoTable
{
	[ProtoContract]
	public class ZhuoList
	{
		[ProtoMember(1)]
		public int Index;
		[ProtoMember(2)]
		public List<ZhuoRankInfo> RankingList;
	}
}
