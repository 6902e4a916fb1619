/*
 * Defines protobuf-net message classes for server responses: banquet chat, bath and interaction
 * states, hero pavilion rewards, daily pay and activity lists, the VIP shop, baby house, logs,
 * loot and rob results, a TongBoss battle, a wheel and an OpenJiaYuan reward panel. Every class
 * holds public fields that deserialization fills by their ProtoMember tag numbers; properties
 * without tags are not serialized. Many wrappers add a getter that copies an array into a new
 * List<object>, holding either the entries themselves or each ItemGiftsInfo's ItemInfo. These
 * getters return an empty list when the array is null. VIPShopGoodsItem is the one type that
 * reaches MDBFactory, to build a display item.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoItem;
using UnityEngine;

namespace ProtoGameRespon
{
	/// <summary>
	/// Wrapper whose only field is the chat array; with no entries on the wire ChatList is left
	/// null rather than an empty array, so readers must check it.
	/// </summary>
	[ProtoContract]
	public class MBanquetChatList
	{
		[ProtoMember(1)] public MBanquetChatInfo[] ChatList;
	}
/// <summary>
/// Tag numbers 1 to 4 fix the wire layout: renaming a field is harmless, but renumbering or reusing
/// a tag breaks decoding of data written with this layout.
/// </summary>
[ProtoContract] public class MBanquetChatInfo
	{
		[ProtoMember(1)]
        public string ChatDes;
        [ProtoMember(2)]
		public int ChatIndex;
        [ProtoMember(3)]
		public HeadIconInfo Icon;
        [ProtoMember(4)]
        public int ChatType;
	}
/// <summary>
/// ProAdd reuses ItemGiftsInfo for the id and count pairs; TimeLeft is an int, unlike the long time
/// fields in BabyHouseInfo and Cornucopia.
/// </summary>
[ProtoContract] public class MBathInfo
    {
        [ProtoMember(1)]
        public int XiaLvState;
        //<id , 数量>
        [ProtoMember(2)]
        public ItemGiftsInfo[] ProAdd;

        [ProtoMember(3)]
        public int TimeLeft;
	}
/// <summary>
/// Each of XiShuiCount and CuoBeiCount has a matching VIP purchase quota field under tags 5 and 6,
/// kept as separate counters from the base counts.
/// </summary>
[ProtoContract] public class MBathRoomInfo
    {
        [ProtoMember(1)]
        public ItemGiftsInfo[] TodayGet;

        [ProtoMember(2)]
        public int XiShuiCount;
        [ProtoMember(3)]
        public int CuoBeiCount;

        //是否已经伺候
        [ProtoMember(4)]
        public int XiaLvState;
        /// <summary>
        /// vip购买配额次数
        /// </summary>
        [ProtoMember(5)]
        public int VipBuyXishuiCount;
        [ProtoMember(6)]
        public int VipBuyCuobeiCount;
	}
/// <summary>
/// Type is a raw integer and GiftAdd may be null when no gifts are sent; ChatDes carries the text
/// to show.
/// </summary>
[ProtoContract] public class MInteractionInfo
    {
        [ProtoMember(1)]
        public int Type;
        //<id , 数量>
        [ProtoMember(2)]
        public ItemGiftsInfo[] GiftAdd;
        //浴桶好感报错时候提示的内容
        [ProtoMember(3)]
		public string ChatDes;
	}
/// <summary>
/// Separate message holding only a State integer; it is not the type of the int fields also named
/// XiaLvState in MBathInfo and MBathRoomInfo.
/// </summary>
[ProtoContract] public class XiaLvState
    {
        [ProtoMember(1)]
        public int State;
	}
	[ProtoContract]
	public class HeroPavilionList
	{
		public List<object> ListObj
		{
			get
			{
                // Capacity 0 only sizes the initial buffer; the list still grows as items are
                // added.
                List<object> listGifts = new List<object>(0);
                // A missing HeroPavList gives an empty list, never null, so callers can use the
                // result directly. Each read builds a new list, so changing it does not touch the
                // array.
                if (HeroPavList == null) return listGifts;
                foreach (HeroPavilionItem item in HeroPavList)
				{
					listGifts.Add(item);
				}
				return listGifts;
			}
		}
        [ProtoMember(1)] public HeroPavilionItem[] HeroPavList;
    }
[ProtoContract] public class HeroStatus
    {
        [ProtoMember(1)]
        public int HeroID;
        [ProtoMember(2)]
        public bool Status;
    }
/// <summary>
/// One pavilion entry; HeroListObj and ItemListObj expose its two arrays as object lists for
/// consumers that take List&lt;object&gt;.
/// </summary>
[ProtoContract] public class HeroPavilionItem
    {
        //此为英雄楼id，
        [ProtoMember(1)]
        public int HeroPavID;
        //表明几号英雄的状态 0 到未召唤
        [ProtoMember(2)]
        public HeroStatus[] XiaKeInfoList;
        //此为标题
        [ProtoMember(3)]
        public string Title;
        //描述
        [ProtoMember(4)]
        public string Info;
        // 这是领取奖励的状态 0已领取,1未完成 ，2可以领取
        [ProtoMember(5)]
        public int RewardState;
        [ProtoMember(6)]
        public ItemGiftsInfo[] ItemList;

        /// <summary>
        /// Adds each gift's ItemInfo rather than the ItemGiftsInfo wrapper, so consumers receive
        /// item records; HeroListObj below adds the HeroStatus entries themselves.
        /// </summary>
        public List<object> ItemListObj
        {
            get
            {
                List<object> listGifts = new List<object>();
                if (ItemList == null) return listGifts;
                foreach (ItemGiftsInfo item in ItemList)
                {
                    listGifts.Add(item.ItemInfo);
                }
                return listGifts;
            }
        }

        public List<object> HeroListObj
        {
            get
            {
                List<object> listGifts = new List<object>();
                if (XiaKeInfoList == null) return listGifts;
                foreach (HeroStatus id in XiaKeInfoList)
                {
                    listGifts.Add(id);
                }
                return listGifts;
            }
        }
	}
/// <summary>
/// ListGift boxes whole DailyPayListItem entries, not their gifts; each entry's own ListGift then
/// yields the item records.
/// </summary>
[ProtoContract] public class DailyPayList
	{
		[ProtoMember(1)] public DailyPayListItem[] ListDailyPay;
        public List<object> ListGift
        {
            get
            {
                List<object> listGifts = new List<object>();
                if (ListDailyPay == null) return listGifts;
                foreach (DailyPayListItem item in ListDailyPay)
                {
                    listGifts.Add(item);
                }
                return listGifts;
            }
        }
	}
[ProtoContract] public class DailyPayListItem
	{
		[ProtoMember(1)]
		public bool isShowPayButton;

		[ProtoMember(2)]
		public string Title;
        [ProtoMember(3)]
        public ItemGiftsInfo[] ItemList;

        /// <summary>
        /// Null ItemList gives an empty list; otherwise one ItemInfo per gift, in array order.
        /// </summary>
        public List<object> ListGift
        {
            get
            {
                List<object> listGifts = new List<object>();
                if (ItemList == null) return listGifts;
                foreach (ItemGiftsInfo item in ItemList)
                {
                    listGifts.Add(item.ItemInfo);
                }
                return listGifts;
            }
        }
    }
/// <summary>
/// IDItem selects the table entry and Num sets the count shown; the ID field under tag 5 is not
/// read by ItemInfo.
/// </summary>
[ProtoContract] public class VIPShopGoodsItem
    {
        [ProtoMember(1)]
        public int IDItem;

        [ProtoMember(2)]
        public int Price;

        [ProtoMember(3)]
        public int NumsBuyLeft;
        //大于 0 是下一级，
        [ProtoMember(4)]
        public int NeedVipLevel;

        #region id num 服务器给的物品尊崇...
        [ProtoMember(5)]
        public int ID;
        [ProtoMember(6)]
        public int Num;
        #endregion
        /// <summary>
        /// Looks up IDItem in the item table, clones it and overwrites Nums with Num. Example:
        /// IDItem 8888 with Num 50 yields a copy of item 8888 whose Nums is 50. Every read clones
        /// again, so changes to the returned item do not persist.
        /// </summary>
        public ProtoItem.ItemBaseInfo ItemInfo
        {
            get
            {
                // Cloning keeps the shared table entry unchanged; setting Nums on it directly
                // would change the count for every later reader of that entry.
                ProtoItem.ItemBaseInfo item = MDBFactory.Instance.GetItemBase(IDItem).Clone();
                item.Nums = Num;
                return item;
            }
        }
    }
[ProtoContract] public class VIPShopGoodsList
	{
		[ProtoMember(1)] public VIPShopGoodsItem[] ItemList;
        /// <summary>
        /// Boxes whole VIPShopGoodsItem entries, so consumers read Price, NumsBuyLeft and ItemInfo
        /// from each one.
        /// </summary>
        public List<object> ListGift
        {
            get
            {
                List<object> listGifts = new List<object>();
                if (ItemList == null) return listGifts;
                foreach (VIPShopGoodsItem item in ItemList)
                {
                    listGifts.Add(item);
                }
                return listGifts;
            }
        }
    }
/// <summary>
/// ActiveValue is a single player total; ListGift boxes each DailyActiveListItem, whose own
/// ListGift yields its reward items.
/// </summary>
[ProtoContract] public class DailyActiveList
    {
        //代表玩家的活跃值
        [ProtoMember(1)]
        public int ActiveValue;
        [ProtoMember(2)]
        public DailyActiveListItem[] ListDailyActive;
        public List<object> ListGift
        {
            get
            {
                List<object> listGifts = new List<object>();
                if (ListDailyActive == null) return listGifts;
                foreach (DailyActiveListItem item in ListDailyActive)
                {
                    listGifts.Add(item);
                }
                return listGifts;
            }
        }
    }
[ProtoContract] public class DailyActiveListItem
	{
		//activeID
		[ProtoMember(1)]
		public int ActiveId;

		//1,不显示按钮.  2,未领取，3,已领取
		[ProtoMember(2)]
		public int ButtonStatus;
        [ProtoMember(3)]
		public int MaxValue;

        [ProtoMember(4)]
		public ItemGiftsInfo[] ItemList;
        /// <summary>
        /// Null ItemList gives an empty list; otherwise it holds one ItemInfo per reward in array
        /// order.
        /// </summary>
        public List<object> ListGift
        {
            get
            {
                List<object> listGifts = new List<object>();
                if (ItemList == null) return listGifts;
                foreach (ItemGiftsInfo item in ItemList)
                {
                    listGifts.Add(item.ItemInfo);
                }
                return listGifts;
            }
        }
	}

    /// <summary>
    /// Plain state snapshot: nextStatusTimeLeft is a long while the counters and costs are ints,
    /// and nothing here derives or checks any of them.
    /// </summary>
    [ProtoContract]
    public class BabyHouseInfo
    {
        //名字 
        [ProtoMember(1)]
        public string name;
        //状态
        [ProtoMember(2)]
        public int status;
        //等级
        [ProtoMember(3)]
        public int level;
        //成长值
        [ProtoMember(4)]
        public int growthValue;
        //受胎率
        [ProtoMember(5)]
        public int fetationRate;
        //下个状态剩余时间
        [ProtoMember(6)]
        public long nextStatusTimeLeft;
        //当日和下操作次数剩余次数
        [ProtoMember(7)]
        public int intradayLowerOperationTimes;
        //当日和小三操作剩余次数
        [ProtoMember(8)]
        public int intradayHigherOperationTimes;
        //等级的经验
        [ProtoMember(9)]
        public int currentExp;
        //一次和小三亲近消耗XX钱
        [ProtoMember(10)]
        public int lowCost;
        //一次和下部亲近消耗XX元宝金币 
        [ProtoMember(11)]
        public int highCost;

    }
    [ProtoContract]
    public class XiaLvLogList
    {
        /// <summary>
        /// ListGift below boxes each XiaLvLogInfo as is; a null array gives an empty list.
        /// </summary>
        [ProtoMember(1)]
        public XiaLvLogInfo[] ListLogInfo;
        /// <summary>
        /// 临时使用
        /// </summary>
        public List<object> ListGift
        {
            get
            {
                List<object> listGifts = new List<object>();
                if (ListLogInfo == null) return listGifts;
                foreach (XiaLvLogInfo item in ListLogInfo)
                {
                    listGifts.Add(item);
                }
                return listGifts;
            }
        }
    }

    /// <summary>
    /// logTime is carried as a string, so it is shown as received and not parsed here.
    /// </summary>
    [ProtoContract]
    public class XiaLvLogInfo
    {
        //日记信息
        [ProtoMember(1)]
        public string logInfo;
        //信息时间
        [ProtoMember(2)]
        public string logTime;
    }

    /// <summary>
    /// type uses the values given in the comment below; info is free text from the server.
    /// </summary>
    [ProtoContract]
    public class XiaLvEnterBirth
    {
        //进入生宝宝状态的类型 1是顺其自然，2是人工
        [ProtoMember(1)]
        public int type;
        //具体信息
        [ProtoMember(2)]
        public string info;
    }

    /// <summary>
    /// 元宝聚宝盆缓存类型
    /// </summary>
    [ProtoContract]
    public class Cornucopia
    {
        /// <summary>
        /// 剩余时间
        /// </summary>
        [ProtoMember(1)]
        public long TimeLift;
        /// <summary>
        /// 需要元宝
        /// </summary>
        [ProtoMember(2)]
        public int NeedGold;
        /// <summary>
        /// 获得元宝
        /// </summary>
        [ProtoMember(3)]
        public int RewardGold;
        /// <summary>
        /// 等级说明
        /// </summary>
        [ProtoMember(4)]
        public string LableLevel;
        /// <summary>
        /// 等级详细说明
        /// </summary>
        [ProtoMember(5)]
        public string LableLevelInfo;
        /// <summary>
        /// 玩家所需vip等级
        /// </summary>
        [ProtoMember(6)]
        public int NeedVipLevel;
    }

    /// <summary>
    /// XiaLvID is a long like LootXiaLvInfo.XiaLvID; ListNum is a separate count sent by the server
    /// and is not the length of ListInfo.
    /// </summary>
    [ProtoContract]
    public class LootXiaLvList
    {
        //列表
        [ProtoMember(1)]
        public LootXiaLvInfo[] ListInfo;
        //下路ID
        [ProtoMember(2)]
        public long XiaLvID ;
        //下路剩余抢夺次数
        [ProtoMember(3)]
        public int ListNum;

        /// <summary>
        /// 临时使用
        /// </summary>
        public List<object> ListGift
        {
            get
            {
                List<object> listGifts = new List<object>();
                if (ListInfo == null) return listGifts;
                foreach (LootXiaLvInfo item in ListInfo)
                {
                    listGifts.Add(item);
                }
                return listGifts;
            }
        }
    }

    /// <summary>
    /// XiaLvIcon is an array here, while LootInfo.XiaLvIcon holds a single HeadIconInfo.
    /// </summary>
    [ProtoContract]
    public class LootXiaLvInfo
    {
        //下路icon
        [ProtoMember(1)]
        public HeadIconInfo[] XiaLvIcon;
        //下路当前好感度
        [ProtoMember(2)]
        public int FateValue;
        //下路被打方剩余次数
        [ProtoMember(3)]
        public int Nums;
        //隐藏ID
        [ProtoMember(4)]
        public long XiaLvID;
        //玩家ID
        [ProtoMember(5)]
        public long PlayerID;
    }

    /// <summary>
    /// Carries only a flag that tells the reader whether the list should be requested again.
    /// </summary>
    [ProtoContract]
    public class RobHeartStone
    {
        //交互状态返回信息
        [ProtoMember(1)]
        public bool isNeedUpdataList;
    }

    /// <summary>
    /// ListNum is a server count, not the length of ListInfo; WinGift1 and WinGift2 are plain
    /// integers, not ItemGiftsInfo records.
    /// </summary>
    [ProtoContract]
    public class LootInfoList
    {
        //列表
        [ProtoMember(1)]
        public LootInfo[] ListInfo;
        //剩余次数
        [ProtoMember(2)]
        public int ListNum;
        //成功奖励
        [ProtoMember(3)]
        public int WinGift1;
        [ProtoMember(4)]
        public int WinGift2;
        //cd ID
        [ProtoMember(5)]
        public int CDTime ;

        /// <summary>
        /// 临时使用
        /// </summary>
        public List<object> ListGift
        {
            get
            {
                List<object> listGifts = new List<object>();
                if (ListInfo == null) return listGifts;
                foreach (LootInfo item in ListInfo)
                {
                    listGifts.Add(item);
                }
                return listGifts;
            }
        }
    }

    [ProtoContract]
    public class LootInfo
    {
        //下路icon
        [ProtoMember(1)]
        public HeadIconInfo XiaLvIcon;
        //下路当前好感度
        [ProtoMember(2)]
        public int FateValue;
        //下路被打方剩余次数
        [ProtoMember(3)]
        public int CurrentRound;
    }

    /// <summary>
    /// StatusID drives IsOpen; the rank list, killer, description and title are strings shown as
    /// received.
    /// </summary>
    [ProtoContract]
    public class TongBossBattleInfo
    {
        //boss状态ID 1表明待开始，2：正在战斗中，3 ：已被打死，4 战斗结束
        [ProtoMember(1)]
        public int StatusID;
        //进入战斗的离自身时间秒数
        [ProtoMember(2)]
        public int TimeLeft;
        //此为具体Boss情况
        [ProtoMember(3)]
        public BossGlobalInfo BossList;
        //此为排名奖励
        [ProtoMember(4)]
        public string[] RankList;
        //此为boss具体情况
        [ProtoMember(5)]
        public string Killer;
        [ProtoMember(6)]
        public string Desc;
        [ProtoMember(7)]
        public string Title;
        /// <summary>
        /// 加成具体信息
        /// </summary>
        [ProtoMember(8)]
        public int PriceMoneyAddBuff;
        [ProtoMember(9)]
        public int PriceGoldeAddBuff;
        //商店当前状态  1代表正常态，2代表加成态
        [ProtoMember(10)]
        public int ShopState;
        //此为加成时间
        [ProtoMember(11)]
        public string ShopTime;
        //当前boss攻打数量
        [ProtoMember(12)]
        public int numberOfBattle;
        /// <summary>
        /// 攻打次数上限
        /// </summary>
        [ProtoMember(13)]
        public int numberOfBattleMax;

        /// <summary>
        /// True only for StatusID 2; states 1, 3 and 4 all read as closed, so StatusID 1 with
        /// TimeLeft above zero still gives false.
        /// </summary>
        public bool IsOpen => StatusID == 2;
    }

    /// <summary>
    /// Every member is a tagged field with no computed values; date arrives as a string and
    /// rewardIndex as a plain int.
    /// </summary>
    [ProtoContract]
    public class KaiFuWheel
    {
        [ProtoMember(1)] public ItemGiftsInfo[] rewards;
        [ProtoMember(2)] public string date;
        [ProtoMember(3)] public int todayCount;
        [ProtoMember(4)] public int pool;
        [ProtoMember(5)] public int goldCost;
        [ProtoMember(6)] public int rewardIndex;
        [ProtoMember(7)] public bool isUnlimited;
    }

    [ProtoContract]
    public class OpenJiaYuan
    {
        /// <summary>
        /// Declared before the tagged fields, but member order has no effect on serialization,
        /// which follows tag numbers 1 and 2.
        /// </summary>
        public List<object> ListGift
        {
            get
            {
                List<object> listGifts = new List<object>();
                // Null rewards give an empty list; otherwise the list holds one ItemInfo per
                // reward.
                if (rewards == null) return listGifts;

                foreach (ItemGiftsInfo item in rewards)
                {
                    listGifts.Add(item.ItemInfo);
                }
                return listGifts;
            }
        }

        [ProtoMember(1)] public int awardsStatus;
        [ProtoMember(2)] public ItemGiftsInfo[] rewards;
    }
}
