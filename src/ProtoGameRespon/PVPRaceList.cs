/*
 * Holds a race list reply: index, score, remaining and buyable attempts, close state and timer,
 * and player rows. UpdateInfo must be called when the reply arrives. It records Unity's
 * realtimeSinceStartup, which keeps counting when time scale changes.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PVPRaceList
	{
		[ProtoMember(1)]
		public int IndexMy;
		[ProtoMember(2)]
		public int Score;
		[ProtoMember(3)]
		public int TimesLeft;
		[ProtoMember(4)]
		public int BuyTimesLeft;
		[ProtoMember(5)]
		public int BuyTimesPrice;
		[ProtoMember(6)]
		public bool IsClose;
		[ProtoMember(7)]
		public int TimeClose;
		[ProtoMember(8)]
		public string TimeCloseTitle;
		[ProtoMember(9)]
		public PVPArenaPlayerInfo[] PlayerList;

		// Client time at which TimeClose (seconds) was received.
		public float FStartTime;

		public List<object> ListPlayer => PVPArenaList.ToList(PlayerList);

		public void UpdateInfo()
		{
			this.FStartTime = UnityEngine.Time.realtimeSinceStartup;
		}
	}
}
