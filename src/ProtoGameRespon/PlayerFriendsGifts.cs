/*
 * Describes one friend gift entry keyed by the string UIDGifts, with the sender's name, Xiake id,
 * levels and AtkNums.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PlayerFriendsGifts
	{
		[ProtoMember(1)]
		public string UIDGifts;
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
	}
}
