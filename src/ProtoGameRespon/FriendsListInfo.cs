/*
 * One page of the friend list with page index, page count, and current and maximum friend counts.
 * ListObj passes the friends through PVPArenaList.ToList on each read.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class FriendsListInfo
	{
		[ProtoMember(1)]
		public int CurrentPageIndex;
		[ProtoMember(2)]
		public int PageMax;
		[ProtoMember(3)]
		public int NumsCurrent;
		[ProtoMember(4)]
		public int NumsMax;
		[ProtoMember(5)]
		public PlayerFriends[] ListFriends;

		public List<object> ListObj => PVPArenaList.ToList(ListFriends);
	}
}
