/*
 * Declares protobuf-net message contracts for game server responses, with client-side helpers
 * layered on some of them. The number in each ProtoMember attribute is that field's wire tag, so
 * tags must not be renumbered or reused if messages are to keep matching the other side. Fields
 * without the attribute (FStartTime, IsNew, ListStats, GameNoticeInfo.ID,
 * HDRewardsDetailInfo.Index) are local state filled in by client code, not by deserialization.
 * Several types expose a ListObj property that copies their array into a fresh List<object>,
 * sorting it in some cases. GameStatusPushInfo is the main stateful piece: it merges each incoming
 * push into its own ListStats, add-or-replace or remove according to ActionID.
 */
using System;
using System.Collections.Generic;
namespace ProtoGameRespon
{
	[ProtoBuf.ProtoContract()]
	public class AchievStatusSubList
	{
		
		public AchievStatusSubList()
		{
		}
		

		/// <summary>
		/// Counts entries whose Status is 1 (IsCanGet), returning 0 for a null or empty StatusList;
		/// for example statuses {1, 0, 1, 2} give 2.
		/// </summary>
		public int NumsFinish
		{
			get
			{
				if (this.StatusList == null || this.StatusList.Length <= 0)
				{
					return 0;
				}
				int num = 0;
				foreach (AchievStatusInfo current in this.StatusList)
				{
					if (current.IsCanGet)
					{
						num++;
					}
				}
				return num;
			}
		}
		

		/// <summary>
		/// Copies this group's TypeMainID onto every child entry so each AchievStatusInfo carries
		/// its group id on its own. StatusList must be non-null here, because the loop reads its
		/// Length without a check.
		/// </summary>
		public void UpdateInfo()
		{
			AchievStatusInfo[] statusList = this.StatusList;
			for (int i = 0; i < statusList.Length; i++)
			{
				AchievStatusInfo achievStatusInfo = statusList[i];
				achievStatusInfo.TypeMainID = this.TypeMainID;
			}
		}
		

		/// <summary>
		/// Linear scan that returns the first entry with a matching ID, or null when none matches.
		/// StatusList must be non-null.
		/// </summary>
		public AchievStatusInfo GetStatusList(int ID)
		{
			AchievStatusInfo[] statusList = this.StatusList;
			for (int i = 0; i < statusList.Length; i++)
			{
				AchievStatusInfo achievStatusInfo = statusList[i];
				if (achievStatusInfo.ID == ID)
				{
					return achievStatusInfo;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Builds a new list on each read, so sorting it never reorders StatusList itself. Entries
		/// that can be claimed come first, and within each group entries are ordered by ascending
		/// Status.
		/// </summary>
		public List<object> ListObj
		{
			get
			{
				List<object> list = new List<object>();
				AchievStatusInfo[] statusList = this.StatusList;
				for (int i = 0; i < statusList.Length; i++)
				{
					AchievStatusInfo item = statusList[i];
					list.Add(item);
				}
				list.Sort(new Comparison<object>(this.SortList));
				return list;
			}
		}
		
		/// <summary>
		/// Orders by IsCanGet descending and then by Status ascending. Example: a has Status 1 and
		/// b has Status 0, so false.CompareTo(true) is -1 and a sorts first. Equal pairs return 0,
		/// and List.Sort is not stable, so their relative order is not fixed.
		/// </summary>
		private int SortList(object a, object b)
		{
			AchievStatusInfo achievStatusInfo = a as AchievStatusInfo;
			AchievStatusInfo achievStatusInfo2 = b as AchievStatusInfo;
			if (achievStatusInfo.IsCanGet != achievStatusInfo2.IsCanGet)
			{
				return achievStatusInfo2.IsCanGet.CompareTo(achievStatusInfo.IsCanGet);
			}
			if (achievStatusInfo.Status != achievStatusInfo2.Status)
			{
				return achievStatusInfo.Status.CompareTo(achievStatusInfo2.Status);
			}
			return 0;
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int TypeMainID;
		
		[ProtoBuf.ProtoMember(2)]
		public AchievStatusInfo[] StatusList;
	}
	
	[ProtoBuf.ProtoContract()]
	public class AchievStatusInfo
	{
		
		public AchievStatusInfo()
		{
		}
		
		/// <summary>
		/// A Status of exactly 1 is the only value that counts as claimable; NumsFinish and the
		/// sort both rely on this test.
		/// </summary>
		public bool IsCanGet
		{
			get
			{
				return this.Status == 1;
			}
		}
		

		public ProtoItem.AchievementInfo Info
		{
			get
			{
				return null;
			}
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int ID;
		
		[ProtoBuf.ProtoMember(2)]
		public int TypeMainID;
		
		[ProtoBuf.ProtoMember(3)]
		public int TypeSubID;
		
		[ProtoBuf.ProtoMember(4)]
		public string StatusCurrent;
		
		[ProtoBuf.ProtoMember(5)]
		public int Status;
	}
	
	[ProtoBuf.ProtoContract()]
	public class PayOrderVerify
	{
		
		public PayOrderVerify()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public bool IsOk;
		
		[ProtoBuf.ProtoMember(2)]
		public int GoldNumsGet;
		
		[ProtoBuf.ProtoMember(3)]
		public string MsgRet;

        [ProtoBuf.ProtoMember(4)]
        public string sCodeNo;
	}



	
	[ProtoBuf.ProtoContract()]
	public class VersionUpdate
	{
		
		public VersionUpdate()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public string Title;
		
		[ProtoBuf.ProtoMember(2)]
		public string[] playerName;
	}
	
	[ProtoBuf.ProtoContract()]
	public class LuckyPlayerList
	{
		
		public LuckyPlayerList()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public string Title;
		
		[ProtoBuf.ProtoMember(2)]
		public string[] playerName;
	}




	[ProtoBuf.ProtoContract()]
	public class HDLuckyPlayer
	{
		
		public HDLuckyPlayer()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public ItemGiftsList rewardsList;
		
		[ProtoBuf.ProtoMember(2)]
		public string Desc;
		
		[ProtoBuf.ProtoMember(3)]
		public string TimeDesc;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangPVPRewardsInfo
	{
		
		public GangPVPRewardsInfo()
		{
		}
		
		/// <summary>
		/// Wire tag 1 is an int array; protobuf-net leaves it null when the message carries no
		/// elements, so readers should expect null.
		/// </summary>
		[ProtoBuf.ProtoMember(1)]
		public int[] RewardsNumsLeft;
		
		[ProtoBuf.ProtoMember(2)]
		public int IDBuild;
		
		[ProtoBuf.ProtoMember(3)]
		public int NumsLeftPlayer;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangPVPTargetList
	{
		
		public GangPVPTargetList()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public PVPArenaPlayerInfo[] PlayerList;
		
		[ProtoBuf.ProtoMember(2)]
		public int NumsLeft;
		
		[ProtoBuf.ProtoMember(3)]
		public int RankGangCurrent;
		
		[ProtoBuf.ProtoMember(4)]
		public int ScoreGangCurrent;
		
		[ProtoBuf.ProtoMember(5)]
		public int ScorePlayerCurrent;
		
		[ProtoBuf.ProtoMember(6)]
		public int NumsLeftGang;
		
		[ProtoBuf.ProtoMember(7)]
		public bool IsClosed;
		
		[ProtoBuf.ProtoMember(8)]
		public int TimesMax;
		
		/// <summary>
		/// Returns an empty list when PlayerList is null, otherwise a copy in server order with no
		/// sorting.
		/// </summary>
		public List<object> ListObj
		{
			get
			{
				List<object> list = new List<object>(0);
				if (this.PlayerList == null)
				{
					return list;
				}
				PVPArenaPlayerInfo[] playerList = this.PlayerList;
				for (int i = 0; i < playerList.Length; i++)
				{
					PVPArenaPlayerInfo item = playerList[i];
					list.Add(item);
				}
				return list;
			}
		}
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangPVPRankList
	{
		
		public GangPVPRankList()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public GangPVPRankInfo[] ListInfo;
		
		[ProtoBuf.ProtoMember(2)]
		public string RankTime;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangPVPRankInfo
	{
		
		public GangPVPRankInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public MGangBaseInfo BaseInfo;
		
		[ProtoBuf.ProtoMember(2)]
		public int NumsFight;
		
		[ProtoBuf.ProtoMember(3)]
		public int NumsWin;
		
		[ProtoBuf.ProtoMember(4)]
		public int ScoreSum;
		
		[ProtoBuf.ProtoMember(5)]
		public int Index;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangPVPSignList
	{
		
		public GangPVPSignList()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public GangListInfo[] ListInfo;
	}

	[ProtoBuf.ProtoContract()]
	public class GangBuildPVPAddBuff
	{
		
		public GangBuildPVPAddBuff()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int BuffValueCurrent;
		
		[ProtoBuf.ProtoMember(2)]
		public bool IsAddBuffOk;
		
		[ProtoBuf.ProtoMember(3)]
		public int TimesAddBuffMoney;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangBuildPVPListInfo
	{
		
		public GangBuildPVPListInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int IDBuildJoin;
		
		[ProtoBuf.ProtoMember(2)]
		public GangBuildPVPInfo[] BuildList;
		
		[ProtoBuf.ProtoMember(3)]
		public int PVPStatus;
		
		[ProtoBuf.ProtoMember(4)]
		public int TimeLeft;
		
		[ProtoBuf.ProtoMember(5)]
		public string Desc;
		
		[ProtoBuf.ProtoMember(6)]
		public string BuildDesc;
		
		[ProtoBuf.ProtoMember(7)]
		public int IDBuildGet;
		
		[ProtoBuf.ProtoMember(8)]
		public int BuffAddValue;
		
		[ProtoBuf.ProtoMember(9)]
		public int TimesAddBuffMoney;
		
		/// <summary>
		/// Not serialized; set by UpdateInfo to the realtime clock at the moment the data was
		/// handled.
		/// </summary>
		public float FStartTime;
		
		/// <summary>
		/// A positive IDBuildJoin means the gang has joined a building, and 0 or a negative value
		/// means it has not. IsSignBuild compares against the same field.
		/// </summary>
		public bool IsSign
		{
			get
			{
				return this.IDBuildJoin > 0;
			}
		}
		

		/// <summary>
		/// Looks up the display name in MDBFactory's gang data using IDBuildJoin. Check IsSign
		/// first, because the code does not guard the lookup for an unsigned gang.
		/// </summary>
		public string SignBuildName
		{
			get
			{
				return global::MDBFactory.Instance.GangData.GetBuidPVPInfo(this.IDBuildJoin).Name;
			}
		}


		/// <summary>
		/// Returns null when BuildList is null or no entry has the requested BuildID; otherwise
		/// returns the first match.
		/// </summary>
		public GangBuildPVPInfo GetBuidInfo(int buildID)
		{
			if (this.BuildList == null)
			{
				return null;
			}
			GangBuildPVPInfo[] buildList = this.BuildList;
			for (int i = 0; i < buildList.Length; i++)
			{
				GangBuildPVPInfo gangBuildPVPInfo = buildList[i];
				if (gangBuildPVPInfo.BuildID == buildID)
				{
					return gangBuildPVPInfo;
				}
			}
			return null;
		}
		
		/// <summary>
		/// The checks run in a fixed order: waiting (status 0), then signed, then fight (status 3).
		/// Example: PVPStatus 3 with IDBuildJoin 7 returns the "Gang68" text, because IsSign is
		/// tested before IsCanFight. Status 2 with no building joined returns an empty string.
		/// </summary>
		public string StatusString
		{
			get
			{
				if (this.IsWaiting)
				{
					return global::Txt.GetString("Gang66");
				}
				if (this.IsSign)
				{
					return global::Txt.GetString("Gang68");
				}
				if (this.IsCanFight)
				{
					return global::Txt.GetString("Gang67");
				}
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Shared with GangBuildPVPDetailInfo, so both classes read status 1 as the sign-up phase
		/// in the same way.
		/// </summary>
		public static bool IsSignStatus(int status)
		{
			return status == 1;
		}
		
		public static bool IsFightStatus(int status)
		{
			return status == 3;
		}
		
		public bool IsWaiting
		{
			get
			{
				return this.PVPStatus == 0;
			}
		}
		
		/// <summary>
		/// Same status value (1) as IsCanSign, so adding buffs and signing up are both allowed in
		/// one phase.
		/// </summary>
		public bool IsCanAddBuff
		{
			get
			{
				return this.PVPStatus == 1;
			}
		}
		
		public bool IsWaitFight
		{
			get
			{
				return this.PVPStatus == 2;
			}
		}
		
		public bool IsCanSign
		{
			get
			{
				return GangBuildPVPListInfo.IsSignStatus(this.PVPStatus);
			}
		}
		
		public bool IsCanFight
		{
			get
			{
				return GangBuildPVPListInfo.IsFightStatus(this.PVPStatus);
			}
		}
		

		public bool IsSignBuild(int idBuild)
        {
            return IDBuildJoin == idBuild;
		}
		
		/// <summary>
		/// Stores Time.realtimeSinceStartup, which keeps counting while Time.timeScale is changed.
		/// Call it whenever a fresh copy arrives, so that later reads can measure elapsed seconds
		/// from this point.
		/// </summary>
		public void UpdateInfo()
		{
			this.FStartTime = UnityEngine.Time.realtimeSinceStartup;
		}
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangBuildPVPDetailInfo
	{
		
		public GangBuildPVPDetailInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public GangListInfo GangCurrent;
		
		[ProtoBuf.ProtoMember(2)]
		public int PVPStatus;
		
		/// <summary>
		/// Uses the same status codes as GangBuildPVPListInfo by calling its static helpers.
		/// </summary>
		public bool IsCanSign
		{
			get
			{
				return GangBuildPVPListInfo.IsSignStatus(this.PVPStatus);
			}
		}
		
		public bool IsCanFight
		{
			get
			{
				return GangBuildPVPListInfo.IsFightStatus(this.PVPStatus);
			}
		}
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangBuildPVPInfo
	{
		
		public GangBuildPVPInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public string GangNameCurrent;
		
		[ProtoBuf.ProtoMember(2)]
		public int BuildID;
		
		/// <summary>
		/// True for any non-null, non-empty gang name, so a building with an empty name counts as
		/// unowned.
		/// </summary>
		public bool IsGangOwn
		{
			get
			{
				return this.GangNameCurrent != null && this.GangNameCurrent.Length > 0;
			}
		}
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangLogInfoList
	{
		
		public GangLogInfoList()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public GangLogInfo[] ListInfo;
		
		[ProtoBuf.ProtoMember(2)]
		public int IDLast;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangLogInfo
	{
		
		public GangLogInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int LogType;
		
		[ProtoBuf.ProtoMember(2)]
		public int IconShow;
		
		[ProtoBuf.ProtoMember(3)]
		public int Level;
		
		[ProtoBuf.ProtoMember(4)]
		public string Name;
		
		[ProtoBuf.ProtoMember(5)]
		public string TimeLog;
		
		[ProtoBuf.ProtoMember(6)]
		public string ContentDesc;
		
		[ProtoBuf.ProtoMember(7)]
		public int TitleID;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangBuildShop
	{
		
		public GangBuildShop()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int TimeLeftRefrensh;
		
		[ProtoBuf.ProtoMember(2)]
		public GangShopItem[] ItemList;
		
		/// <summary>
		/// Copies ItemList and sorts by ascending BuildLevelNeed. ItemList must be non-null, unlike
		/// GangPVPTargetList, which checks for null.
		/// </summary>
		public List<object> ListObj
		{
			get
			{
				List<object> list = new List<object>(0);
				GangShopItem[] itemList = this.ItemList;
				for (int i = 0; i < itemList.Length; i++)
				{
					GangShopItem item = itemList[i];
					list.Add(item);
				}
				list.Sort(new Comparison<object>(this.SortList));
				return list;
			}
		}
		
		/// <summary>
		/// Uses only BuildLevelNeed; items with equal levels return 0 and may end up in any order
		/// relative to each other.
		/// </summary>
		private int SortList(object a, object b)
		{
			GangShopItem gangShopItem = a as GangShopItem;
			GangShopItem gangShopItem2 = b as GangShopItem;
			if (gangShopItem.BuildLevelNeed != gangShopItem2.BuildLevelNeed)
			{
				return gangShopItem.BuildLevelNeed.CompareTo(gangShopItem2.BuildLevelNeed);
			}
			return 0;
		}
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangShopItem
	{
		
		public GangShopItem()
		{
		}
		
		/// <summary>
		/// Fetches the base item record, then sets this entry's Nums on the object that Clone
		/// returns rather than on the record GetItemBase returned. A new object is built on every
		/// read.
		/// </summary>
		public ProtoItem.ItemBaseInfo ItemInfo
		{
			get
			{
				ProtoItem.ItemBaseInfo itemBase = global::MDBFactory.Instance.GetItemBase(this.IDItem);
				ProtoItem.ItemBaseInfo result = itemBase.Clone();
				result.Nums = this.Nums;
				return result;
			}
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int IDItem;
		
		[ProtoBuf.ProtoMember(2)]
		public int Nums;
		
		[ProtoBuf.ProtoMember(3)]
		public ItemCurrency PriceItem;
		
		[ProtoBuf.ProtoMember(4)]
		public int NumsBuyLeftPlayer;
		
		[ProtoBuf.ProtoMember(5)]
		public int ID;
		
		[ProtoBuf.ProtoMember(6)]
		public int NumsBuyLeftTotal;
		
		[ProtoBuf.ProtoMember(7)]
		public int BuildLevelNeed;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangBuildRewards
	{
		
		public GangBuildRewards()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public string Desc;
		
		[ProtoBuf.ProtoMember(2)]
		public int TimeLeft;
		
		[ProtoBuf.ProtoMember(3)]
		public int TimesLeftBaiTotal;
		
		[ProtoBuf.ProtoMember(4)]
		public int TimesLeftBai;
		
		[ProtoBuf.ProtoMember(5)]
		public int GongXianNeed;
		
		[ProtoBuf.ProtoMember(6)]
		public int GoldPrice;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangBuildHall
	{
		
		public GangBuildHall()
		{
		}
		
		/// <summary>
		/// True as soon as any entry has IsGongXian false; an empty array gives false. GongXianList
		/// must be non-null.
		/// </summary>
		public bool IsCanGongXian
		{
			get
			{
				GangGongXianPriceInfo[] gongXianList = this.GongXianList;
				for (int i = 0; i < gongXianList.Length; i++)
				{
					GangGongXianPriceInfo gangGongXianPriceInfo = gongXianList[i];
					if (!gangGongXianPriceInfo.IsGongXian)
					{
						return true;
					}
				}
				return false;
			}
		}
		
		[ProtoBuf.ProtoMember(1)]
		public GangGongXianPriceInfo[] GongXianList;
		
		[ProtoBuf.ProtoMember(2)]
		public string GongXianLog;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangGongXianPriceInfo
	{
		
		public GangGongXianPriceInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int IDItem;
		
		[ProtoBuf.ProtoMember(2)]
		public int Nums;
		
		[ProtoBuf.ProtoMember(3)]
		public int NumsAddMoneyGang;
		
		[ProtoBuf.ProtoMember(4)]
		public int NumsAddMoneyGangPlayer;
		
		[ProtoBuf.ProtoMember(5)]
		public bool IsGongXian;
		
		[ProtoBuf.ProtoMember(6)]
		public int ID;
		
		[ProtoBuf.ProtoMember(7)]
		public string Name;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangMemberList
	{
		
		public GangMemberList()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public GangMemberInfo[] MemberList;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangMemberWaitList
	{
		
		public GangMemberWaitList()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public GangMemberWaitInfo[] MemberList;
		
		[ProtoBuf.ProtoMember(2)]
		public int NumsAll;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangMemberWaitInfo
	{
		
		public GangMemberWaitInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public long PlayerID;
		
		[ProtoBuf.ProtoMember(2)]
		public string Name;
		
		[ProtoBuf.ProtoMember(3)]
		public int Level;
		
		[ProtoBuf.ProtoMember(4)]
		public int AtkValue;
		
		[ProtoBuf.ProtoMember(5)]
		public int ArenaIndex;
		
		[ProtoBuf.ProtoMember(6)]
		public int IconShow;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangMemberInfo
	{
		
		public GangMemberInfo()
		{
		}
		
		/// <summary>
		/// Gives 0 when TimeOffline is 0 and 1 otherwise, so an ascending sort on this key puts
		/// members with TimeOffline 0 first. Example: values 0, 120 and 0 give keys 0, 1 and 0.
		/// </summary>
		public int IsOnLineSort()
		{
			if (this.TimeOffline == 0)
			{
				return 0;
			}
			return 1;
		}
		
		[ProtoBuf.ProtoMember(1)]
		public long PlayerID;
		
		[ProtoBuf.ProtoMember(2)]
		public string Name;
		
		[ProtoBuf.ProtoMember(3)]
		public int Level;
		
		[ProtoBuf.ProtoMember(4)]
		public int AtkValue;
		
		[ProtoBuf.ProtoMember(5)]
		public int GangTitleID;
		
		[ProtoBuf.ProtoMember(6)]
		public int ArenaIndex;
		
		[ProtoBuf.ProtoMember(7)]
		public int GongXianValueSum;
		
		[ProtoBuf.ProtoMember(8)]
		public int TimeOffline;
		
		[ProtoBuf.ProtoMember(9)]
		public string WorkStatus;
		
		[ProtoBuf.ProtoMember(10)]
		public int IconShow;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangJoinList
	{
		
		public GangJoinList()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int[] IDListRequest;
		
		[ProtoBuf.ProtoMember(2)]
		public GangListInfo[] GangList;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangListInfo
	{
		
		public GangListInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int ID;
		
		[ProtoBuf.ProtoMember(2)]
		public int Level;
		
		[ProtoBuf.ProtoMember(3)]
		public string Name;
		
		[ProtoBuf.ProtoMember(4)]
		public string LeaderName;
		
		[ProtoBuf.ProtoMember(5)]
		public long LeaderID;
		
		[ProtoBuf.ProtoMember(6)]
		public int LeaderLevel;
		
		[ProtoBuf.ProtoMember(7)]
		public int MemberNums;
		
		[ProtoBuf.ProtoMember(8)]
		public string Desc;
		
		[ProtoBuf.ProtoMember(9)]
		public int AtkValue;
		
		[ProtoBuf.ProtoMember(10)]
		public int Index;
		
		[ProtoBuf.ProtoMember(11)]
		public string TimeSign;
	}
	
	[ProtoBuf.ProtoContract()]
	public class MGangBaseInfo
	{
		
		/// <summary>
		/// Not serialized; a client-side flag carried with the gang data.
		/// </summary>
		public bool IsNew;
		
		public MGangBaseInfo()
		{
		}
		

		/// <summary>
		/// A positive IDBuildGet is read as a pending reward; 0 means none.
		/// </summary>
		public bool HaveRewards
		{
			get
			{
				return this.IDBuildGet > 0;
			}
		}
		
		/// <summary>
		/// First BuildList entry with the given ID, or null; BuildList must be non-null.
		/// </summary>
		public GangBuildInfo GetBuildInfo(int idBuild)
		{
			GangBuildInfo[] buildList = this.BuildList;
			for (int i = 0; i < buildList.Length; i++)
			{
				GangBuildInfo gangBuildInfo = buildList[i];
				if (gangBuildInfo.ID == idBuild)
				{
					return gangBuildInfo;
				}
			}
			return null;
		}
		
		public void UpdateInfo(MGangBaseInfo gNew)
		{
		}


		[ProtoBuf.ProtoMember(1)]
		public int Level;
		
		[ProtoBuf.ProtoMember(2)]
		public int Status;
		
		[ProtoBuf.ProtoMember(3)]
		public string GangNotice;
		
		[ProtoBuf.ProtoMember(4)]
		public int GangMoney;
		
		[ProtoBuf.ProtoMember(5)]
		public GangBuildInfo[] BuildList;
		
		[ProtoBuf.ProtoMember(6)]
		public int NumsMember;
		
		[ProtoBuf.ProtoMember(7)]
		public string Name;
		
		[ProtoBuf.ProtoMember(8)]
		public int IDBuildGet;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GangBuildInfo
	{
		
		public GangBuildInfo()
		{
		}
		
		public const int BuildShop = 1200003;
		
		[ProtoBuf.ProtoMember(1)]
		public int ID;
		
		[ProtoBuf.ProtoMember(2)]
		public string Name;
		
		[ProtoBuf.ProtoMember(3)]
		public int Level;
	}
	
	[ProtoBuf.ProtoContract()]
	public class TimerFuctionInfo
	{
		
		public TimerFuctionInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int IDType;
		
		[ProtoBuf.ProtoMember(2)]
		public int RewardsOnlineTimeLeft;
		
		/// <summary>
		/// Not serialized; stamped by UpdateInfo with the realtime clock when the info arrives.
		/// </summary>
		public float FStartTime;
		

		public void UpdateInfo()
		{
			this.FStartTime = UnityEngine.Time.realtimeSinceStartup;
		}
	}
	
	[ProtoBuf.ProtoContract()]
	public class ItemUseAlertInfo
	{
		
		public ItemUseAlertInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int IDItem;
		
		[ProtoBuf.ProtoMember(2)]
		public int[] IDItemCanUse;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GameNoticeListInfo
	{
		
		public GameNoticeListInfo()
		{
		}
		
		/// <summary>
		/// Copies the notices, then sets ID 1 on the last array element. The list holds the same
		/// objects, so that final notice reports IsLast. Example: with three notices only index 2
		/// gets ID 1, and the others keep whatever ID they already had, 0 for fresh objects.
		/// </summary>
		public List<object> ListObj
		{
			get
			{
				List<object> list = new List<object>(0);
				if (this.NoticeList != null && this.NoticeList.Length > 0)
				{
					GameNoticeInfo[] noticeList = this.NoticeList;
					for (int i = 0; i < noticeList.Length; i++)
					{
						GameNoticeInfo item = noticeList[i];
						list.Add(item);
					}
				}
				if (this.NoticeList != null && this.NoticeList.Length > 0)
				{
					this.NoticeList[this.NoticeList.Length - 1].ID = 1;
				}
				return list;
			}
		}
		
		[ProtoBuf.ProtoMember(1)]
		public string Desc;
		
		[ProtoBuf.ProtoMember(2)]
		public GameNoticeInfo[] NoticeList;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GameNoticeInfo
	{
		
		public GameNoticeInfo()
		{
		}
		
		/// <summary>
		/// ID is not a proto member, so it is only non-zero after GameNoticeListInfo.ListObj (or
		/// other client code) sets it.
		/// </summary>
		public bool IsLast
		{
			get
			{
				return this.ID > 0;
			}
		}
		
		[ProtoBuf.ProtoMember(1)]
		public string Title;
		
		[ProtoBuf.ProtoMember(2)]
		public string Desc;
		
		[ProtoBuf.ProtoMember(3)]
		public int Level;
		
		[ProtoBuf.ProtoMember(4)]
		public string PropValue;
		
		public int ID;
	}
	
	[ProtoBuf.ProtoContract()]
	public class GameStatusPushInfo
	{
		
		public GameStatusPushInfo()
		{
		}
		
		/// <summary>
		/// Returns the first tracked entry for the function id, or null when ListStats is null,
		/// empty or has no match.
		/// </summary>
		public GameFuctionInfo GetStatusInfo(int idFunction)
		{
			if (this.ListStats == null || this.ListStats.Count <= 0)
			{
				return null;
			}
			using (List<GameFuctionInfo>.Enumerator enumerator = this.ListStats.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GameFuctionInfo current = enumerator.Current;
					if (current.IDFuction == idFunction)
					{
						return current;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Merges a push message into this instance's ListStats: ActionID 1 adds or replaces an
		/// entry by IDFuction, and any other ActionID removes it. Entries are applied in array
		/// order, so an add followed by a remove for the same id leaves nothing. A null message or
		/// null FuctionList changes nothing.
		/// </summary>
		public void UpdateStatusList(GameStatusPushInfo gspRespon)
		{
			if (gspRespon == null)
			{
				return;
			}
            MDebug.Log("UpdateGameStatusList+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
			if (gspRespon.FuctionList != null)
			{
				GameFuctionInfo[] fuctionList = gspRespon.FuctionList;
				for (int i = 0; i < fuctionList.Length; i++)
				{
					GameFuctionInfo gameFuctionInfo = fuctionList[i];

                    // Extra debug output for entries with IDFuction 3, using the ToString format
                    // below.
                    if (gameFuctionInfo.IDFuction == 3)
                    {
                        MDebug.Log(gameFuctionInfo.ToString());
                    }
                    
                    if (gameFuctionInfo.ActionID == 1)
                    {
						this.UpdateList(gameFuctionInfo);
					}
					else //删除
					{
                        this.DelFuction(gameFuctionInfo);
					}
				}
			}
		}
		
		/// <summary>
		/// Replaces the first entry with the same IDFuction, or appends one if none exists. As long
		/// as additions go through here, ListStats holds at most one entry per id.
		/// </summary>
		public void UpdateList(GameFuctionInfo gfi)
		{
			for (int i = 0; i < this.ListStats.Count; i++)
			{
				if (this.ListStats[i].IDFuction == gfi.IDFuction)
				{
					this.ListStats[i] = gfi;
					return;
				}
			}
			this.ListStats.Add(gfi);
		}
		
		/// <summary>
		/// Removes only the first match and logs when the id is not tracked.
		/// </summary>
		public void DelFuction(int IDFuc)
		{
			for (int i = 0; i < this.ListStats.Count; i++)
			{
				if (this.ListStats[i].IDFuction == IDFuc)
				{
					this.ListStats.RemoveAt(i);
					return;
				}
			}
			MDebug.Log("GameFuctionInfo: not exist!" + IDFuc);
		}
		
		/// <summary>
		/// Removes the entry for the id only when its TypeID marks it as IsNeedDestroy (2). Either
		/// way the search stops at the first matching id.
		/// </summary>
		public void DelNeedDestroy(int IDFuc)
		{
			for (int i = 0; i < this.ListStats.Count; i++)
			{
				if (this.ListStats[i].IDFuction == IDFuc)
				{
					if (this.ListStats[i].IsNeedDestroy)
					{
						this.ListStats.RemoveAt(i);
					}
					return;
				}
			}
		}
		
		/// <summary>
		/// Same removal as the int overload, keyed on gfi.IDFuction, but it logs nothing when there
		/// is no match.
		/// </summary>
		public void DelFuction(GameFuctionInfo gfi)
		{
			for (int i = 0; i < this.ListStats.Count; i++)
			{
				if (this.ListStats[i].IDFuction == gfi.IDFuction)
				{
					this.ListStats.RemoveAt(i);
					return;
				}
			}
		}

        public const int AhivieFinish = 131;

		public void UpdateInfo()
		{
		}
		
		/// <summary>
		/// Same lookup as GetStatusInfo, fixed to IDFuction 114.
		/// </summary>
		public GameFuctionInfo GangPVPStatus
		{
			get
			{
				if (this.ListStats == null || this.ListStats.Count <= 0)
                {
					return null;
				}
				using (List<GameFuctionInfo>.Enumerator enumerator = this.ListStats.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						GameFuctionInfo current = enumerator.Current;
						if (current.IDFuction == 114)
						{
							return current;
						}
					}
				}
				return null;
			}
		}
		
		[ProtoBuf.ProtoMember(1)]
		public GameFuctionInfo[] FuctionList;

        /// <summary>
        /// Not serialized. It starts empty and persists across pushes, which arrive as other
        /// GameStatusPushInfo instances through UpdateStatusList.
        /// </summary>
        public List<GameFuctionInfo> ListStats = new List<GameFuctionInfo>(0);
	}
	
	[ProtoBuf.ProtoContract()]
	public class GameFuctionInfo
	{
		
		public GameFuctionInfo()
		{
		}
		
		/// <summary>
		/// Sets Nums to 0 and TypeID to 1, so the new entry is neither IsNeedDestroy (2) nor
		/// IsGroup (3); the other fields keep their defaults.
		/// </summary>
		public static GameFuctionInfo CreatNewInfo()
		{
			GameFuctionInfo fuctionInfo = new GameFuctionInfo();
			fuctionInfo.Nums = 0;
			fuctionInfo.TypeID = 1;
			return fuctionInfo;
		}
		

		public bool IsNeedDestroy
		{
			get
			{
				return this.TypeID == 2;
			}
		}
		
		public bool IsGroup
		{
			get
			{
				return this.TypeID == 3;
			}
		}

		/// <summary>
		/// Maps PropValue "0" to "3" onto text keys; any other string falls through to the literal
		/// "Status:". PropValue must be non-null, because Equals is called on it.
		/// </summary>
		public string GangStatusString
		{
			get
			{
				if (this.PropValue.Equals("1"))
				{
					return global::Txt.GetString("Gang399");
				}
				if (this.PropValue.Equals("3"))
				{
					return global::Txt.GetString("Gang40");
				}
				if (this.PropValue.Equals("0"))
				{
					return global::Txt.GetString("Gang38");
				}
				if (this.PropValue.Equals("2"))
				{
					return global::Txt.GetString("Gang398");
				}
				return "Status:";
			}
		}

		/// <summary>
		/// Example: IDFuction 3, Nums 5 and ActionID 1 produce "ID:3,Nums=5,Action=1".
		/// </summary>
		public override string ToString()
		{
            return ("ID:") + IDFuction + (",Nums=") + Nums + ",Action=" + ActionID;
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int IDFuction;
		
		[ProtoBuf.ProtoMember(2)]
		public int Nums;
		
		[ProtoBuf.ProtoMember(3)]
		public string PropValue;
		
		[ProtoBuf.ProtoMember(4)]
		public int ActionID;
		
		[ProtoBuf.ProtoMember(5)]
		public int TypeID;
	}
	
	[ProtoBuf.ProtoContract()]
	public class FindTreasureInfo
	{
		
		public FindTreasureInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public long TimeLeftClose;
		
		[ProtoBuf.ProtoMember(2)]
		public string Desc;
		
		[ProtoBuf.ProtoMember(3)]
		public int TimeLeftFree;
		
		[ProtoBuf.ProtoMember(4)]
		public int TimeLeftGold;
		
		[ProtoBuf.ProtoMember(5)]
		public int PriceGold;
	}
	
	[ProtoBuf.ProtoContract()]
	public class BossGlobalLevelFinishInfo
	{
		
		public BossGlobalLevelFinishInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public string Title;
		
		[ProtoBuf.ProtoMember(2)]
		public string Desc;
		
		[ProtoBuf.ProtoMember(3)]
		public string ResultFight;
		
		[ProtoBuf.ProtoMember(4)]
		public string TitleScore;
		
		[ProtoBuf.ProtoMember(5)]
		public int Score;
		
		[ProtoBuf.ProtoMember(6)]
		public string TitleRank;
		
		[ProtoBuf.ProtoMember(7)]
		public int Rank;
		
		[ProtoBuf.ProtoMember(8)]
		public ItemGiftsInfo[] ItemList;
	}
	
	[ProtoBuf.ProtoContract()]
	public class BossGlobalLevelInfo
	{
		
		public BossGlobalLevelInfo()
		{
		}
		
		/// <summary>
		/// Only StatusID 2 counts as open.
		/// </summary>
		public bool IsOpen
		{
			get
			{
				return this.StatusID == 2;
			}
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int StatusID;
		
		[ProtoBuf.ProtoMember(2)]
		public int TimeLeft;
		
		[ProtoBuf.ProtoMember(3)]
		public BossGlobalInfo BossList;
		
		[ProtoBuf.ProtoMember(4)]
		public string[] RankList;
		
		[ProtoBuf.ProtoMember(5)]
		public string Killer;
		
		[ProtoBuf.ProtoMember(6)]
		public string Desc;
		
		[ProtoBuf.ProtoMember(7)]
		public string Title;
		
		[ProtoBuf.ProtoMember(8)]
		public int PriceMoneyAddBuff;
		
		[ProtoBuf.ProtoMember(9)]
		public int PriceGoldeAddBuff;
		
		[ProtoBuf.ProtoMember(10)]
		public int ShopState;
		
		[ProtoBuf.ProtoMember(11)]
		public string ShopTime;
	}
	
	[ProtoBuf.ProtoContract()]
	public class BossPlayerInfo
	{
		
		public BossPlayerInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int TimeAtkSum;
		
		[ProtoBuf.ProtoMember(2)]
		public int HurtSum;
		
		[ProtoBuf.ProtoMember(3)]
		public float HurtPercent;
		
		[ProtoBuf.ProtoMember(4)]
		public int RankIndexCurrent;
		
		[ProtoBuf.ProtoMember(5)]
		public int BuffValue;
		
		[ProtoBuf.ProtoMember(6)]
		public string BuffTitle;
		
		[ProtoBuf.ProtoMember(7)]
		public int TimeLeftReborn;
		
		[ProtoBuf.ProtoMember(8)]
		public int TimeLeftMoneyAdd;
		
		[ProtoBuf.ProtoMember(9)]
		public int PriceGoldReborn;
	}
	
	[ProtoBuf.ProtoContract()]
	public class BossGlobalAtkInfoUpdate
	{
		
		public BossGlobalAtkInfoUpdate()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public BossHitInfo[] HitInfoList;
	}
	
	[ProtoBuf.ProtoContract()]
	public class BossHitInfo
	{
		
		public BossHitInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public string PlayerNameAtk;
		
		[ProtoBuf.ProtoMember(2)]
		public int HPHurt;
	}
	
	[ProtoBuf.ProtoContract()]
	public class BossGlobalInfo
	{
		
		public BossGlobalInfo()
		{
		}
		

		/// <summary>
		/// Builds a new LevelXiakeInfo on each read, using IDBoss as the character id and shifting
		/// PosID by 6 below 5 and by 9 from 5 up. Example: PosID 2 becomes 8 and PosID 5 becomes
		/// 14.
		/// </summary>
		public LevelXiakeInfo XiaKePve
		{
			get
			{
                    
                    var xkInfo = new LevelXiakeInfo();
                    xkInfo.IDXiake = IDBoss;
                    MDebug.Log(string.Concat("Boss:", (object)PosID));
                    if (PosID >= 5)
                        xkInfo.PosID = PosID + 9;
                    else
                        xkInfo.PosID = PosID + 6;
                    return xkInfo;
			}
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int IDBoss;
		
		[ProtoBuf.ProtoMember(2)]
		public int Level;
		
		[ProtoBuf.ProtoMember(3)]
		public long HPMax;
		
		[ProtoBuf.ProtoMember(4)]
		public long HPCurrent;
		
		[ProtoBuf.ProtoMember(5)]
		public int PosID;
	}
	
	[ProtoBuf.ProtoContract()]
	public class HuoDongRewardsDetailInfo
	{
		
		public HuoDongRewardsDetailInfo()
		{
		}
		
		/// <summary>
		/// Pairs Score[i] with Rewards[i] and records i as Index. Score sets the count, so Rewards
		/// needs at least as many entries as Score, and both arrays must be non-null.
		/// </summary>
		public List<object> listObj
		{
			get
			{
				List<object> list = new List<object>(0);
				for (int i = 0; i < this.Score.Length; i++)
				{
					HDRewardsDetailInfo item = new HDRewardsDetailInfo
					{
						score = this.Score[i],
						rewards = this.Rewards[i],
						Index = i
					};
					list.Add(item);
				}
				return list;
			}
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int[] Rewards;
		
		[ProtoBuf.ProtoMember(2)]
		public int[] Score;
		
		[ProtoBuf.ProtoMember(3)]
		public string RewardsTitle;
		
		[ProtoBuf.ProtoMember(4)]
		public string ScoreTitle;
		
		[ProtoBuf.ProtoMember(5)]
		public string Title;
		
		[ProtoBuf.ProtoMember(6)]
		public string Desc;
	}
	
	[ProtoBuf.ProtoContract()]
	public class HDRewardsDetailInfo
	{
		
		public HDRewardsDetailInfo()
		{
		}
		
		[ProtoBuf.ProtoMember(1)]
		public int score;
		
		[ProtoBuf.ProtoMember(2)]
		public int rewards;
		
		/// <summary>
		/// Not serialized; filled with the row position by HuoDongRewardsDetailInfo.listObj.
		/// </summary>
		public int Index;
	}
}
