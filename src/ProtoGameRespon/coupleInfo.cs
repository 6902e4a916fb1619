/*
 * Carries the other member's head icon with fate value, current love time and its limit,
 * LoveKissGold values, ring level and stone count.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class coupleInfo
	{
		[ProtoMember(1)]
		public HeadIconInfo OtherHeadInfo;
		[ProtoMember(2)]
		public int FateValue;
		[ProtoMember(3)]
		public int CurrLoveTime;
		[ProtoMember(4)]
		public int LoveTimeLimit;
		[ProtoMember(5)]
		public int[] LoveKissGold;
		[ProtoMember(6)]
		public int LoveRingLevel;
		[ProtoMember(7)]
		public int LoveStoneNumber;
	}
}
