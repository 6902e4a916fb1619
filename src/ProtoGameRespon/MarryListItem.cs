/*
 * Describes one marriage list entry: head icon, declaration text, sex type, join count, time left,
 * and whether the current player has joined.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MarryListItem
	{
		[ProtoMember(1)]
		public HeadIconInfo HeadInfo;
		[ProtoMember(2)]
		public string Declaration;
		[ProtoMember(3)]
		public int SexType;
		[ProtoMember(4)]
		public int JoinNumber;
		[ProtoMember(5)]
		public int LeftTime;
		[ProtoMember(6)]
		public bool IsMyJoin;
	}
}
