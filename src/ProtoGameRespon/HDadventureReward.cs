/*
 * Result of one adventure attempt: reward type and multiple, times left, RestTime, and a
 * description. It also holds the experience, money, hero id, and item reward, each in its own
 * field.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class HDadventureReward
	{
		[ProtoMember(1)]
		public int RewardType;
		[ProtoMember(2)]
		public int Multiple;
		[ProtoMember(3)]
		public int TimesLeft;
		[ProtoMember(4)]
		public long RestTime;
		[ProtoMember(5)]
		public string DescReward;
		[ProtoMember(6)]
		public int ExpReward;
		[ProtoMember(7)]
		public int MoneyReward;
		[ProtoMember(8)]
		public int XiaKeIDReward;
		[ProtoMember(9)]
		public ItemGiftsInfo ItemReward;
	}
}
