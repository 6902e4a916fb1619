/*
 * Adventure activity state: times left out of the total, buyable times, their gold cost, and a
 * long RestTime.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class HDadventureInfo
	{
		[ProtoMember(1)]
		public int TimesLeft;
		[ProtoMember(2)]
		public int TotalTimes;
		[ProtoMember(3)]
		public int CanBuyTime;
		[ProtoMember(4)]
		public int NeedGoldNum;
		[ProtoMember(5)]
		public long RestTime;
	}
}
