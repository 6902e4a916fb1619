/*
 * Holds one friend row: id, name, Xiake id, levels, AtkNums, and online, gift and invitation
 * flags. IsDelet has no ProtoMember attribute, so it is not serialized and is false on each
 * decoded row.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PlayerFriends
	{
		[ProtoMember(1)]
		public long IDPlayer;
		[ProtoMember(2)]
		public string NamePlayer;
		[ProtoMember(3)]
		public int IDXiake;
		[ProtoMember(4)]
		public int Level;
		[ProtoMember(5)]
		public int LevelVip;
		[ProtoMember(6)]
		public int AtkNums;
		[ProtoMember(7)]
		public bool IsOnline;
		[ProtoMember(8)]
		public bool IsSendGifts;
		[ProtoMember(9)]
		public bool IsInvation;

		// Set on the client when the player removes this friend.
		public bool IsDelet;
	}
}
