/*
 * Describes one player row, which PVPArenaList, PVPRaceList and RankListInfo all use. It holds the
 * player's identity, server and gang names, levels, index and score, reward amounts, an NPC flag,
 * Xiake ids and head icon.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PVPArenaPlayerInfo
	{
		[ProtoMember(1)]
		public long PlayerID;
		[ProtoMember(2)]
		public string PlayerName;
		[ProtoMember(3)]
		public string SeverName;
		[ProtoMember(4)]
		public string NameGang;
		[ProtoMember(5)]
		public int LevelPlayer;
		[ProtoMember(6)]
		public int VipLevel;
		[ProtoMember(7)]
		public int IndexMy;
		[ProtoMember(8)]
		public int Score;
		[ProtoMember(9)]
		public string ScoreTime;
		[ProtoMember(10)]
		public string ProbWinStr;
		[ProtoMember(11)]
		public int GiftMoney;
		[ProtoMember(12)]
		public int GiftShengWang;
		[ProtoMember(13)]
		public bool IsNpc;
		[ProtoMember(14)]
		public int[] IDXiaKeList;
		[ProtoMember(15)]
		public HeadIconInfo IconInfo;
	}
}
