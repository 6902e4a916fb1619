/*
 * Activity reward list. ListObj converts RewardsList through PVPArenaList.ToList on each read.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class HuoDongRewardsList
	{
		[ProtoMember(1)]
		public HuoDongRewardsDetailInfo[] RewardsList;

		public List<object> ListObj => PVPArenaList.ToList(RewardsList);
	}
}
