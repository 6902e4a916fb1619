/*
 * One page of friends for gifts: page index, page count, gets left, and the friends. ListObj
 * converts the friends through PVPArenaList.ToList on each read.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class FriendsGiftsListInfo
	{
		[ProtoMember(1)]
		public int CurrentPageIndex;
		[ProtoMember(2)]
		public int PageMax;
		[ProtoMember(3)]
		public int TimesGetLeft;
		[ProtoMember(4)]
		public PlayerFriendsGifts[] ListFriends;

		public List<object> ListObj => PVPArenaList.ToList(ListFriends);
	}
}
