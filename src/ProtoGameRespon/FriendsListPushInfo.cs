/*
 * A pushed friend-list update. ListObj converts the array through PVPArenaList.ToList each time it
 * is read.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class FriendsListPushInfo
	{
		[ProtoMember(1)]
		public PlayerFriends[] ListFriends;

		public List<object> ListObj => PVPArenaList.ToList(ListFriends);
	}
}
