/*
 * The player's currencies, stamina (Tili, Naili) with their maxima and reset times, VIP level,
 * gang, levels, PVE cooldown data, and display flags. FStartTime has no ProtoMember tag, so it is
 * never serialized and is set only by UpdateInfo.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MPlayerInfo
	{
		[ProtoMember(1)]
		public int Money;
		[ProtoMember(2)]
		public int Gold;
		[ProtoMember(3)]
		public int GoldRecord;
		[ProtoMember(4)]
		public int HunYu;
		[ProtoMember(5)]
		public int ShengWang;
		[ProtoMember(6)]
		public int RongYu;
		[ProtoMember(7)]
		public int ExpXiaKe;
		[ProtoMember(8)]
		public int VipLevel;
		[ProtoMember(9)]
		public int Tili;
		[ProtoMember(10)]
		public int TiliMax;
		[ProtoMember(11)]
		public long TiliResetTime;
		[ProtoMember(12)]
		public int Naili;
		[ProtoMember(13)]
		public int NailiMax;
		[ProtoMember(14)]
		public long NailiResetTime;
		[ProtoMember(15)]
		public int NumsXiLian;
		[ProtoMember(16)]
		public int GangID;
		[ProtoMember(17)]
		public string GangName;
		[ProtoMember(18)]
		public int LevelJingMai;
		[ProtoMember(19)]
		public int LevelStar;
		[ProtoMember(20)]
		public long TimeCDPveQuick;
		[ProtoMember(21)]
		public int CDPveCleanPrice;
		[ProtoMember(22)]
		public bool IsShowCornucopia;
		[ProtoMember(23)]
		public bool IsShowUpdate;

		// Client time (Time.realtimeSinceStartup) at which the reset times above were received.
		public float FStartTime;

		/// <summary>
		/// Call this when a new instance is applied. Otherwise FStartTime stays 0, which reads as
		/// the moment the app started running.
		/// </summary>
		public void UpdateInfo()
		{
			this.FStartTime = UnityEngine.Time.realtimeSinceStartup;
		}
	}
}
