/*
 * SuanGua activity state: the offered MSuanGuaItemInfo entries, the ids already selected, reward
 * and big-score flags, refresh price, current, got and maximum scores, and free and total times
 * left.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class HDSuanGuaInfo
	{
		[ProtoMember(1)]
		public MSuanGuaItemInfo[] GuaList;
		[ProtoMember(2)]
		public int[] IDSeletedList;
		[ProtoMember(3)]
		public bool HaveRewards;
		[ProtoMember(4)]
		public bool IsBigScore;
		[ProtoMember(5)]
		public int PriceRefresh;
		[ProtoMember(6)]
		public int ScoreCurrent;
		[ProtoMember(7)]
		public int ScoreGet;
		[ProtoMember(8)]
		public int ScoreMax;
		[ProtoMember(9)]
		public int TimesFreeLeft;
		[ProtoMember(10)]
		public int TimesSuanLeft;
	}
}
