/*
 * Tower activity state: current boss id and dialog, current level, experience and money rewards,
 * challenge and reward times left, buy times left, and the price per buy.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class HuoDongTowerInfo
	{
		[ProtoMember(1)]
		public int IDBoss;
		[ProtoMember(2)]
		public string BossDialog;
		[ProtoMember(3)]
		public int LevelCurrent;
		[ProtoMember(4)]
		public int ExpRewards;
		[ProtoMember(5)]
		public int MoneyRewards;
		[ProtoMember(6)]
		public int TimesLeftChallenge;
		[ProtoMember(7)]
		public int TimesLeftRewards;
		[ProtoMember(8)]
		public int BuyTimesLeft;
		[ProtoMember(9)]
		public int PriceBuyTimes;
	}
}
