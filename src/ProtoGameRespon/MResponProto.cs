/*
 * Defines the protobuf-net contracts for messages the client receives. ProtoRespon is one
 * envelope: a short header, then many optional members, each carrying one kind of payload under a
 * fixed wire tag. DoUpdate passes the decoded envelope to MDBFactory.Instance.DealRespon. Several
 * helpers scan the SysNotify array to report errors, item shortages and full bags, or to show them
 * through UIFactory. The smaller classes are payload types, and a few add read-only helpers that
 * copy arrays into lists or find an entry by id. Members without a ProtoMember attribute never
 * travel on the wire.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ProtoBuf;

namespace ProtoGameRespon
{
	/// <summary>
	/// Every payload member is optional. When a tag is absent from the stream, protobuf-net leaves
	/// that member at its default, which is null for these reference types, so consumers must test
	/// for null before use. The tag numbers, not member names or source order, identify each field
	/// on the wire. Each tag must therefore stay unique within this class and match the sender's
	/// numbering: renaming a member is harmless, but renumbering changes what is decoded.
	/// </summary>
	[ProtoContract]
	public class ProtoRespon
	{
        #region Respon struct
        /// <summary>
        /// Tags 1 to 3 form the header. Payload members start at tag 51, so tags 4 to 50 are unused
        /// in this class.
        /// </summary>
        [ProtoMember(1)]
		public int SerialID;
		[ProtoMember(2)]
		public int ProtoCMD;
		[ProtoMember(3)]
		public String LuaFunctionCs;

		//系统消息
		[ProtoMember(51)]
		public SystemNotify[] SysNotify;
		//坐标信息
		[ProtoMember(52)]
		public MPosList PosList;
		//个人信息
		[ProtoMember(54)]
		public MPlayerInfo PlayerInfo;
		//关卡列表
		[ProtoMember(55)]
		public PVEStagetList[] PVEStageList;
		//章节信息
		[ProtoMember(56)]
		public ChapterClientInfo[] CharClientInfo;
		//强化大成功
		[ProtoMember(57)]
		public XiaKeStrongBigRespon XKStrongBigRespon;
		//副本战斗结果
		[ProtoMember(58)]
		public PveStageResult[] PveResultInfo;
		[ProtoMember(59)]
		public XiaKeStrongRespon XKStrongRespon;
		//获取服务器版本号
		[ProtoMember(60)]
		public MConfigInfo ConfigInfo;
		//背包侠客  /***背包相关***/
		[ProtoMember(61)]
		public MBagXiaKe BagXiake;
		[ProtoMember(62)]
		public MXiaLingInfo[] XiaLingList;
		[ProtoMember(63)]
		public MBagEquip BagEquip;
		[ProtoMember(64)]
		public MEquipSuiPian[] SuiPianEquip;
		[ProtoMember(65)]
		public MBagBaoWu BagBaoWu;
		[ProtoMember(66)]
		public MBaowuSuiPian[] SuiPianBaowu;
		[ProtoMember(67)]
		public MBagLipin BagLipin;
		[ProtoMember(68)]
		public MBagItemTools BagItem;

		[ProtoMember(69)]
		public MBagXiakeSpec BagXiakeSpec;
		
		[ProtoMember(70)]
		public MParnerList ParnerList;
		//装备打造
		[ProtoMember(71)]
		public EquipStrongRespon EquipStrong;
		//装备重铸
		[ProtoMember(72)]
		public EquipXiLianRespon EquipXiLian;
		//宝物强化
		[ProtoMember(73)]
		public BaowuStrongRespon BaowuStrong;
		[ProtoMember(74)]
		public BaowuStrongBigRespon BaowuStrongBig;
		
		[ProtoMember(75)]
		public LevelUpTipInfo LevelUpTip;
        
		[ProtoMember(76)]
		public XiaKeShopList ShopXiakeList;
		[ProtoMember(77)]
		public XiaKeBuyRespon BuyXiaKeRespon;
		[ProtoMember(78)]
		public RewardsListRespon RewardsList;
		[ProtoMember(79)]
		public PVEStagetBigList StageBigList;
		[ProtoMember(80)]
		public ShopHunYuInfo ShopHunyu;

		[ProtoMember(81)]
		public PVPArenaList PVPAreanaListRespon;
		[ProtoMember(82)]
		public PVPAreanResult PVPAreanaResultInfo;
		[ProtoMember(83)]
		public PVPPillageList PVPPillageListInfo;
		[ProtoMember(84)]
		public PVPPillageResult PVPPillageResultInfo;
		[ProtoMember(85)]
		public PVPRaceList PVPRaceListInfo;
		[ProtoMember(86)]
		public PVPRaceResult PVPRaceResultInfo;
		[ProtoMember(87)]
		public EmailList EmailListInfo;

		[ProtoMember(88)]
		public MHuoDongListInfo HuoDongList;
		[ProtoMember(89)]
		public HuoDongTowerInfo HuoDongTower;

		[ProtoMember(90)]
		public HDChiBZInfo HDChiBaoZi;
		[ProtoMember(91)]
		public HDSuanGuaInfo HDSuanGua;



		[ProtoMember(92)]
		public RewardsListStatus[] RewardsListStatusRespon;


		[ProtoMember(93)]
		public ShengWangGoodsListInfo ShenWangGoodsListRespon;

		[ProtoMember(94)]
		public RankListInfo RankListRespon;
		[ProtoMember(95)]
		public MPosPlayerInfo ViewPlayerPosRespon;
		[ProtoMember(96)]
		public XiakeViewlistInfo ViewPlayerListRespon;

		[ProtoMember(97)]
		public FriendsListInfo FriendListRespon;
		[ProtoMember(98)]
		public FriendsListPushInfo FriendListPushRespon;
		[ProtoMember(99)]
		public FriendsGiftsListInfo FriendGiftsListRespon;


		[ProtoMember(100)]
		public ChatListInfo ChatListRespon;
		[ProtoMember(101)]
		public CollectInfo CollectInfoRespon;
		[ProtoMember(102)]
		public HuoDongRewardsDetailInfo HDRewardsDetailRespon;


		//帮派BOSS
		[ProtoMember(103)]
		public BossGlobalLevelInfo BossGlobalLevelRespon;
		[ProtoMember(104)]
		public BossPlayerInfo BossPlayerInfoRespon;
		[ProtoMember(105)]
		public BossGlobalAtkInfoUpdate BossAtkInfoUpdateRespon;
		[ProtoMember(106)]
		public BossGlobalLevelFinishInfo BossBlobalLevelFinishRespon;


		//魂魄
		[ProtoMember(107)]
		public MBagSoul BagSoulRespon;

		[ProtoMember(108)]
		public SoulStrongRet SoulStrongRespon;
		[ProtoMember(109)]
		public SoulEquipInfo SoulEquipRespon;
		[ProtoMember(110)]
		public SoulGetInfo SoulGetRespon;

		[ProtoMember(111)]
		public HuoDongRewardsList RewardsSystemListRespon;

		[ProtoMember(112)]
		public FindTreasureInfo FindTreasureRespon;

		/// <summary>
		/// RewardsListRespon uses the same type as RewardsList at tag 78. Each tag is decoded on
		/// its own, so a message fills only whichever of the two tags it carries.
		/// </summary>
		[ProtoMember(113)]
		public RewardsListRespon RewardsListViewRespon;

		[ProtoMember(114)]
		public GameStatusPushInfo GameStatusPushRespon;

		[ProtoMember(115)]
		public MBagEquipAdvance BagEquipAdvaceRespon;

		[ProtoMember(116)]
		public GameNoticeListInfo GameNoticeRepson;

		[ProtoMember(117)]
		public ItemUseAlertInfo ItemUseAlertRespon;

		[ProtoMember(118)]
		public TimerFuctionInfo[] TimerFunctionRespon;

		/***帮派***/
		[ProtoMember(119)]
		public MGangBaseInfo GangInfoRespon;
		[ProtoMember(120)]
		public GangJoinList GangJoinListRespon;
		[ProtoMember(121)]
		public GangMemberWaitList GangMemberWaitListRespon;
		[ProtoMember(122)]
		public GangMemberList GangMemberListRespon;

		[ProtoMember(123)]
		public GangBuildHall GangBuildHallRespon;
		[ProtoMember(124)]
		public GangBuildRewards GangBuildRewardsRespon;
		[ProtoMember(125)]
		public GangBuildShop GangBuildShopRespon;

		[ProtoMember(126)]
		public GangLogInfoList GangLogInfoListRespon;

		[ProtoMember(127)]
		public GangBuildPVPListInfo GangBuildPVPListInfoRespon;
		[ProtoMember(128)]
		public GangBuildPVPDetailInfo GangBuildPVPDetailInfoRespon;
		[ProtoMember(129)]
		public GangPVPSignList GangPVPSignListRespon;
		[ProtoMember(130)]
		public GangPVPRankList GangPVPRankListRespon;
		[ProtoMember(131)]
		public PVPGangResult PVPGangResultRespon;
		[ProtoMember(132)]
		public GangPVPTargetList GangPVPTargetListRespon;
		[ProtoMember(133)]
		public GangBuildPVPAddBuff GangBuildPVPAddBuffRespon;
		[ProtoMember(134)]
		public GangPVPRewardsInfo GangPVPRewardsInfoRespon;
		/// <summary>
		/// ChatListInfo is also the type at tag 100. The two members are independent slots that are
		/// told apart only by tag.
		/// </summary>
		[ProtoMember(135)]
		public ChatListInfo ChatSystemRespon;

		//战斗回放结果
		[ProtoMember(136)]
		public BettleReplayResult BettleReplayResultRespon;

		[ProtoMember(137)]
		public MGameInfo MGameInfoRespon;

		//单人推送
		[ProtoMember(138)]
		public GMEmialList GMEmialListRespon;

		[ProtoMember(139)]
		public HDLuckyPlayer HDLuckyPlayerRespon;
		[ProtoMember(140)]
		public LuckyPlayerList LuckyPlayerListRespon;

		[ProtoMember(141)]
		public VersionUpdate VersionUpdateRespon;

		[ProtoMember(142)]
		public PayOrderVerify PayOrderVerifyRespon;

		[ProtoMember(143)]
		public TeamEquipStrongRespon TeamEquipStrong;//全身强化

		[ProtoMember(144)]
		public GrowthListInfo GrowthListInfoRespon;//成长计划

		[ProtoMember(145)]
		public GrowthPlanGet GrowthPlanGetRespon;


		[ProtoMember(146)]
		public XiaoFeiLeiJiRespon XiaofeileijiRespon;

		[ProtoMember(147)]
		public PayListInfo PayListInfoRespon;

		[ProtoMember(148)]
		public MonthCardGroup MonthCardRespon;

		[ProtoMember(149)]
		public MonthCardGet MonthCardGetRespon;

		[ProtoMember(150)]
		public VIPGiftsGet VIPGiftsGetRespon;

		[ProtoMember(151)]
		public ClientRecharge ClientRechargeRespon;
		[ProtoMember(152)]
		public HDadventureInfo HDadventureRespon;

		[ProtoMember(153)]
		public HDadventureReward HDadventureRewardRespon;
		[ProtoMember(154)]
		public TargetSystem TargetSystemRespon;

		[ProtoMember(155)]
		public AchievStatusList AchievStatusListRespon;
		[ProtoMember(156)]
		public LuckBigWheel LuckBigWheelRespon;

		[ProtoMember(157)]
		public RechargeSuccess RechargeSuccessRespon;


		[ProtoMember(158)]
		public AchivieFinish AchivieFinishRespon;


		//登陆的结果
		[ProtoMember(159)]
		public LoginResult LoginResultRespon;

		[ProtoMember(160)]
		public MBagPet MBagPetRespon;

		[ProtoMember(161)]
		public HDFunctionListInfo HDFunctionListRespon;
		[ProtoMember(162)]
		public VIPDailyGift VIPDailyGiftRespon;


		[ProtoMember(163)]
		public MPosListStatus MPosListStatusRespon;

		[ProtoMember(164)]
		public GiftsBattleCommonInfo GiftsComInfoRespon;

		[ProtoMember(166)]
		public ServerCloseInfo ServerCloseInfoRespon;
		
		[ProtoMember(167)]
		public SystemMessageList SystemMessageListRespon;

		[ProtoMember(168)]
		public DataRefreshPush DataRefreshPushRespon;

		[ProtoMember(169)]
		public DoubleRewardsList DoubleRewardsListRespon;

		[ProtoMember(170)]
		public TimeLimitXiaKe TimeLimitXiaKeRespon;

		[ProtoMember(171)]
		public CumPayBonus CumPayBonusRespon;

		[ProtoMember(172)]
		public ComplimentaryXK ComplimentaryXKRespon;

		[ProtoMember(173)]
		public TencentCloudEvent TencentCloudEventPushRespon;

		[ProtoMember(174)]
		public PVPRaceFullServer PVPRaceFullServerRespon;

		[ProtoMember(175)]
		public LuaResultUITest LuaResultUITestRespon;

		[ProtoMember(176)]
		public PushAlias PushAliasRespon;

		[ProtoMember(177)]
		public PushTag PushTagListRespon;

		[ProtoMember(178)]
		public MerryPlayerDetail PlayerDetailRespon;
		[ProtoMember(179)]
		public MarryInfoList MarryInfoListRespon;
		[ProtoMember(180)]
		public EnterXiangQin EnterXiangQinRespon;
		[ProtoMember(181)]
		public MarryDeclaration MarryDeclarationRespon;

		[ProtoMember(182)]
		public XiangQinDetails XiangQinDetailsRespon;
		[ProtoMember(183)]
		public CanChooseXiaLvList CanChooseXiaLvListRespon;

		[ProtoMember(184)]
		public ZhaoQinItem ZhaoQinItemRespon;
		[ProtoMember(185)]
		public ZhaoQinDetails ZhaoQinDetailsRespon;

		[ProtoMember(186)]
		public coupleInfo coupleInfoRespon;
		[ProtoMember(187)]
		public coupleInfoList coupleInfoListRespon;

		[ProtoMember(188)]
		public WishTreeInfo wishTreeRespon;
		[ProtoMember(189)]
		public MyWishInfo myWishInfoRespon;

		[ProtoMember(190)]
		public MyWishList myWishInfoListRespon;
		[ProtoMember(191)]
		public MQiNiuToken tokenRespon;

		[ProtoMember(192)]
		public MQiNiuUrlList urlListRespon;

		[ProtoMember(193)]
		public MWeddingList WeddingListRespon;

		[ProtoMember(194)]
		public MChooseWeddingList ChooseWeddingListRespon;

		[ProtoMember(195)]
		public MBanquetList BanquetListRespon;

		[ProtoMember(196)]
		public MBanquetInfo BanquetInfoRespon;

		[ProtoMember(197)]
		public MBanquetChatList BanquetChatList;

		[ProtoMember(198)]
		public MBathInfo BathInfoRespon;

		[ProtoMember(199)]
		public MBathRoomInfo BathRoomInfoRespon;

		[ProtoMember(200)]
		public MInteractionInfo InteractionInfoRespon;

		[ProtoMember(201)]
		public XiaLvState XiaLvStateRespon;

		[ProtoMember(202)]
		public HeroPavilionList HeroPavilionListRespon;

		[ProtoMember(203)]
		public DailyPayList DailyPayListRespon;

		[ProtoMember(204)]
		public DailyActiveList DailyActiveListRespon;

		[ProtoMember(205)]
		public BabyHouseInfo BabyHouseRespon;

		[ProtoMember(206)]
		public XiaLvLogList XiaLvLogRespon;

		[ProtoMember(207)]
		public VIPShopGoodsList VIPShopGoodsListRespon;

		[ProtoMember(208)]
		public XiaLvEnterBirth XiaLvEnterBirthRespon;

		[ProtoMember(209)]
		public Cornucopia CornucopiaRespon;

		[ProtoMember(210)]
		public LootXiaLvList LootXiaLvListRespon;

		[ProtoMember(211)]
		public LootInfoList LootInfoListRespon;

		[ProtoMember(212)]
		public RobHeartStone RobHeartStoneRespon;

		[ProtoMember(213)]
		public SpecialCollectInfo SpecialCollectInfoRespon;

		[ProtoMember(214)]
		public NewGrowthListInfo NewGrowthListInfoRespon;

		[ProtoMember(216)]
		public FunctionOpen FunctionOpenRespon;

		[ProtoMember(217)]
		public TongBossBattleInfo TongBossBattleInfoRespon;
		[ProtoMember(218)]
		public NewGrowthFuLi NewGrowthFuLiRespon;

		/// <summary>
		/// Tag 229 sits before tag 220 in source order. Order has no effect on encoding; only the
		/// numbers matter.
		/// </summary>
		[ProtoMember(229)]
		public OpenJiaYuan OpenJiaYuanRespon;

		[ProtoMember(220)]
		public KaiFuWheel KaiFuWheelRespon;
		
		#endregion

		public ProtoRespon ()
		{
		}

		/// <summary>
		/// Hands the whole decoded envelope to the shared MDBFactory instance. That call, not this
		/// class, decides which populated members get acted on.
		/// </summary>
		public void DoUpdate()
		{
			global::MDBFactory.Instance.DealRespon(this);
		}

		/// <summary>
		/// Returns true as soon as any notification reports IsErrorRet. A null or empty SysNotify
		/// yields false. Unlike PrintSysNotify, this property only reads and shows nothing.
		/// </summary>
		public bool IsRetError
		{
			get
			{
				if (SysNotify != null)
				{
					foreach (var item in SysNotify)
					{
						if (item.IsErrorRet)
						{
							return true;
						}
					}
					
				}
				return false;
			}
		}

		/// <summary>
		/// Logs every notification and shows UI feedback for some of them. Returns false if any
		/// notification is an error, otherwise true, including when SysNotify is null or empty.
		/// </summary>
		public bool PrintSysNotify()
		{
			bool isAllRight = true;
			if (SysNotify != null)
			{
				MDebug.Log ("SystemNotify---------------------------");
				foreach (SystemNotify item in SysNotify) {
					MDebug.Log (item.ToString ());	
					// Shortage notices get no popup or tip here. They remain available through
					// ItemNeedNotify and IsNeedItemEnoughPanel.
					if(!item.IsItemNotEnough){
						// The else below pairs with the TypeID test, not with the "ok" test. A
						// TypeID 4 notice opens a confirm alert showing its Content. Any other
						// notice whose text is not "ok" shows a floating tip with its ToString
						// text. An "ok" notice shows nothing. Example: TypeID 4 with text "x"
						// gives the alert, while TypeID 2 with text "x" gives the tip.
						if(!item.ToString().Equals("ok"))
						   if (item.TypeID == 4) 
						   {
						     UIFactory.Instance.AlertInfo(Txt.GetString("MUIPayListPanel14"), item.Content, Txt.GetString("Confirm"), null);
						   }
						   else
						   {
						     UIFactory.Instance.FloatTipOk (item.ToString ());
						   }
					}
					// Error status is checked separately from display, so an error that is also a
					// shortage still makes the result false.
					if (item.IsErrorRet)
						isAllRight = false;
				}
			}
			return isAllRight;
		}



		/// <summary>
		/// Returns the first shortage notice in array order, or null when there is none or
		/// SysNotify is null. IsNeedItemEnoughPanel runs the same test as a bool.
		/// </summary>
		public SystemNotify ItemNeedNotify
		{
			get
			{
				if (SysNotify != null)
				{
					foreach (var item in SysNotify)
					{
						if (item.IsItemNotEnough)return item;
					}

				}
				return null;
			}
		}

		/// <summary>
		/// Same scan as ItemNeedNotify, but matching IsBagFull, and returns the first match or
		/// null. IsNeedBagFullPanel is its bool counterpart.
		/// </summary>
		public SystemNotify BagFullNotify
		{
			get
			{
				if (SysNotify != null)
				{
					foreach (var item in SysNotify)
					{
						if (item.IsBagFull) return item;
					}

				}
				return null;
			}
		}

		/// <summary>
		/// True when any notification is a shortage. This agrees with ItemNeedNotify being
		/// non-null.
		/// </summary>
		public bool IsNeedItemEnoughPanel()
		{
			if (SysNotify != null)
			{
				foreach (var item in SysNotify)
				{
					if (item.IsItemNotEnough)return true;
				}
				
			}
			return false;
		}
		/// <summary>
		/// True when any notification reports a full bag. This agrees with BagFullNotify being
		/// non-null.
		/// </summary>
		public bool IsNeedBagFullPanel()
		{
			if (SysNotify != null)
			{
				foreach (var item in SysNotify)
				{
					if (item.IsBagFull)return true;
				}
				
			}
			return false;
		}
	}


	// 每周免费限免侠客
	[ProtoContract]
	public class ComplimentaryXK
	{
		// { 活动时间}
		[ProtoMember(1)]
		public string ActivityTime;
		
		// 活动描述 { 描述 }
		[ProtoMember(2)]
		public string ActivityDesc;
		
		// 今日剩余次数
		[ProtoMember(3)]
		public int FreeNums;

		// 侠客ID
		[ProtoMember(4)]
		public int XKID;
		
	}

	/// <summary>
	/// Field tags run from 1 to 15 in source order. TimeSign and the two race times are 64-bit,
	/// while counts, prices, scores and ranks are 32-bit.
	/// </summary>
	[ProtoContract]
	public class PVPRaceFullServer
	{
		//标识码
		[ProtoMember(1)]
		public long TimeSign;
		//截止领奖时间
		[ProtoMember(2)]
		public long TimeRaceStop;
		//玩家侠客的信息列表
		[ProtoMember(3)]
		public PVPPlayerInfo[] PVPPlayerInfoList;
		//胜利次数
		[ProtoMember(4)]
		public int RaceNum;
		//额外次数补充费用
		[ProtoMember(5)]
		public int RaceNumPrice;
		//刷新次数
		[ProtoMember(6)]
		public int UpdateNum;
		//刷新价格
		[ProtoMember(7)]
		public int UpdateNumPrice;
		//积分
		[ProtoMember(8)]
		public int MyScore;
		//积分排名
		[ProtoMember(9)]
		public int ScoreRank;
		//最高连胜
		[ProtoMember(10)]
		public int MaxContinuousVictory;
		//连胜排名
		[ProtoMember(11)]
		public int ContinuousVictoryRank;
		//最高战力
		[ProtoMember(12)]
		public int MyFight;
		//战力排名
		[ProtoMember(13)]
		public int FightRank;
		//签到类型
		[ProtoMember(14)]
		public string SignType;
		//战斗开始时间
		[ProtoMember(15)]
		public long TimeRaceStart;
	}


	/// <summary>
	/// Atk arrives as a string, not a number, so arithmetic or sorting by it needs parsing first.
	/// PlayerID is 64-bit.
	/// </summary>
	[ProtoContract]
	public class PVPPlayerInfo
	{
		//侠客id
		[ProtoMember(1)]
		public int XiaKeID;
		//玩家名称
		[ProtoMember(2)]
		public string PlayerName;
		//服务器名称
		[ProtoMember(3)]
		public string SeverName;
		//战力
		[ProtoMember(4)]
		public string Atk;
		//玩家id
		[ProtoMember(5)]
		public long PlayerID;
	}

	// 充值返利
	[ProtoContract]
	public class CumPayBonus
	{
		// { 活动时间}
		[ProtoMember(1)]
		public string ActivityTime;
		
		// { 活动描述 }
		[ProtoMember(2)]
		public string ActivityDesc;
		
		// { 发放物品标题 }
		[ProtoMember(3)]
		public string ItemListTitle;

		// 发放奖品列表
		[ProtoMember(4)]
		public ItemGiftsInfo[] ItemList;

		// 领取状态
		[ProtoMember(5)]
		public int GetStatus;

		// 累计充值次数
		[ProtoMember(6)]
		public string CumPayTimes;

		// 每一充值档名称
		[ProtoMember(7)]
		public string[] GearNames;

		/// <summary>
		/// Builds a new list on each read, holding each gift's ItemInfo rather than the
		/// ItemGiftsInfo wrapper, in array order. Example: an ItemList with two entries gives a
		/// two-element list, and a null ItemList gives an empty one.
		/// </summary>
		public List<object> ListGift
		{
			get
			{
				var items = new List<object>();
				
				if(ItemList == null) return items;
				foreach(var item in ItemList)
				{
					items.Add(item.ItemInfo);
				}
				return items;
			}
		}
	}

	/// <summary>
	/// SYTime is an int count of milliseconds, so its largest value, 2,147,483,647 ms, is about
	/// 24.8 days.
	/// </summary>
	[ProtoContract]
	public class TimeLimitXiaKe
	{
		// 活动时间
		[ProtoMember(1)]
		public string ActivityTime;
		
		// 剩余时间 ms
		[ProtoMember(2)]
		public int SYTime;

		// 我的排行
		[ProtoMember(3)]
		public int MyRank;

		// 我的分数
		[ProtoMember(4)]
		public int MyScore;
		
		// 奖励描述
		[ProtoMember(5)]
		public string RankDes;

		[ProtoMember(6)]
		public int TimeXiaKeID;
	}

	/// <summary>
	/// 全服双倍日奖励列表
	/// </summary>
	[ProtoContract]
	public class DoubleRewardsList
	{
		[ProtoMember(1)]
		public DoubleRewardsInfo[] ListInfo;

		/// <summary>
		/// 转list对象
		/// </summary>
		public List<object> listObj
		{
            // Each read copies the entries of ListInfo into a fresh list of object, in array
            // order. Adding to or removing from the returned list leaves ListInfo unchanged.
            get
            {
                List<object> list = new List<object> ();
                foreach (DoubleRewardsInfo item in ListInfo)
                {
                    list.Add (item);
                }
                return list;
            }
        }

		/// <summary>
		/// Scans linearly and returns the first entry whose FunctionID equals idFunction, or null
		/// when none matches. If ids repeat, later entries with the same id are never returned.
		/// </summary>
		public DoubleRewardsInfo GetInfo(int idFunction)
		{
			foreach (DoubleRewardsInfo item in ListInfo)
			{
				if (item.FunctionID == idFunction)
				{
					return item;
				}
			}
			return null;
		}
	}
	/// <summary>
	/// 全服双倍日奖励数据
	/// </summary>
	[ProtoContract]
	public class DoubleRewardsInfo
	{
		[ProtoMember(1)]
		public  string Title;
		[ProtoMember(2)]
		public int FunctionID;
		[ProtoMember(3)]
		public int Multiple;
		[ProtoMember(4)]
		public string FunctionRes;
		[ProtoMember(5)]
		public string TipRes;
	}
	
	[ProtoContract]
	public class DataRefreshPush
	{
		// 刷新文件
		[ProtoMember(1)]
		public string sMsg;
		
	}
	

	[ProtoContract]
	public class LuaProRespon
	{
		/// <summary>
		/// The payload travels as raw bytes next to a string and a command number. Nothing in this
		/// class interprets the bytes.
		/// </summary>
		[ProtoMember(1)]
		public byte[] bReciveArray;
		[ProtoMember(2)]
		public string sFunctionCall;
		[ProtoMember(3)]
		public int ProtoCMD;


        public LuaProRespon ()
        {
        }
    }
	
	[ProtoContract]
	public class SystemMessageList
	{
		[ProtoMember(1)]
		public SystemPushMessage[] MessageList;

		/// <summary>
		/// This list has no ProtoMember tag, so protobuf-net neither writes nor fills it. It starts
		/// empty with capacity 0 on construction, and any contents come from client code.
		/// </summary>
		public List<SystemPushMessage> listChatSystem = new List<SystemPushMessage> (0);
	}

	[ProtoContract]
	public class SystemPushMessage
	{
		// 消息类型, 1滚动 ，2图片，3公告, 4弹出框
		[ProtoMember(1)]
		public int TypeMsg;

		// 消息等级
		[ProtoMember(2)]
		public int MsgLevel;

		// 消息内容
		[ProtoMember(3)]
		public string Msg;
	}

	[ProtoContract]
	public class ServerCloseInfo
	{
		[ProtoMember(1)]
		public string Msg;
		[ProtoMember(2)]
		public string Title;
		// 是否需要重新登录
		[ProtoMember(3)]
		public bool IsNeedQuit;
	}


	[ProtoContract]
	public class LoginResult
	{
		// SignKey
		[ProtoMember(1)]
		public string SignKey;
	}

	// Vip 每日礼包
	[ProtoContract]
	public class VIPDailyGift
	{
		// 领取状态
		[ProtoMember(1)]
		public int GetStatus;
		
		// { 物品Tuple列表 }
		[ProtoMember(2)]
		public ItemGiftsInfo[] ItemList;

		/// <summary>
		/// Same projection as CumPayBonus.ListGift: a fresh list of each entry's ItemInfo, empty
		/// when ItemList is null.
		/// </summary>
		public List<object> ListGift
		{
			get
			{
				var items = new List<object>();
				
				if(ItemList == null) return items;
				
				foreach(var item in ItemList)
				{
					items.Add(item.ItemInfo);
				}
				return items;
			}
		}
	}

	//获取活动登录
	[ProtoContract]
	public class HDFunctionListInfo 
	{
		[ProtoMember(1)]
		public HDFunctionInfo[] FuctionList;
		
		/// <summary>
		/// Returns null for a null or empty list. Otherwise it returns the first entry whose
		/// IDFucntion equals id, or null if none matches.
		/// </summary>
		public HDFunctionInfo GetFunction(int id)
		{
			if(FuctionList == null || FuctionList.Length <= 0)
			{
				return null;
			}
			
			foreach(HDFunctionInfo info in FuctionList)
			{
				if(info.IDFucntion == id)
				{
					return info;
				}
			}
			return null;
		}
	}
	
	
	/// <summary>
	/// ProbValue arrives as a string. GetFunction matches on IDFucntion only and never reads it.
	/// </summary>
	[ProtoContract]
	public class HDFunctionInfo
	{
		[ProtoMember(1)]
		public int IDFucntion;
		
		[ProtoMember(2)]
		public string ProbValue;
		
	}
	
	

	[ProtoContract]
	public class AchivieFinish
	{
		[ProtoMember(1)]
		public string Name;
		
		[ProtoMember(2)]
		public int TypeSubID;
	}
	
	

	[ProtoContract]
	public class ChaptNewInfo
	{
		[ProtoMember(1)]
		public int ChaptID;
		
	}

	//幸运大转盘
	[ProtoContract]
	public class LuckBigWheel
	{
		//time 
		[ProtoMember(1)]
		public string ActivityTime;
		[ProtoMember(2)]
		public int SYTime;
		
		/// <summary>
		/// RewardID, RewardMoney and RewardIsGet are separate repeated fields. protobuf-net does
		/// not require them to have equal lengths, so each array's own length bounds any index into
		/// it.
		/// </summary>
		[ProtoMember(3)]
		public int[] RewardID;
		[ProtoMember(4)]
		public int[] RewardMoney;
		[ProtoMember(5)]
		public bool[] RewardIsGet;
		[ProtoMember(6)]
		public int FirstID;
		[ProtoMember(7)]
		public int FirstNum;
		[ProtoMember(8)]
		public bool FirstIsGet;
		
		[ProtoMember(9)]
		public int RewardIndex;
		[ProtoMember(10)]
		public int Money;
	}
	
	//成就的任务状态
	[ProtoContract]
	public class AchievStatusList
	{
		[ProtoMember(1)]
		public AchievStatusSubList[] StatusList;
		
		/// <summary>
		/// Calls UpdateInfo on every sub list in array order. The work itself happens inside each
		/// AchievStatusSubList.
		/// </summary>
		public void UpdateInfo()
		{
			foreach(AchievStatusSubList info in StatusList)
			{
				info.UpdateInfo();
			}
		}
		
		/// <summary>
		/// Returns the first sub list whose TypeMainID equals MainTypeID, or null when none
		/// matches.
		/// </summary>
		public AchievStatusSubList GetStatusList(int MainTypeID)
		{
			foreach(AchievStatusSubList info in StatusList)
			{
				if(info.TypeMainID == MainTypeID)
				{
					return info;
				}
			}
			return null;
		}
	}


	[ProtoContract]
	public class TencentCloudEvent
	{
		[ProtoMember(1)]
		public string sEvent_id;

		[ProtoMember(2)]
		public string[] KeyList;

		[ProtoMember(3)]
		public string[] ValueList;

		/// <summary>
		/// Each read copies KeyList into a new list, so edits to the result never reach the array,
		/// and every access allocates again.
		/// </summary>
		public List<string> lKey
		{
			get
			{
				return new List<string>(KeyList);
			}
		}

		/// <summary>
		/// Same copy-on-read behaviour as lKey, applied to ValueList.
		/// </summary>
		public List<string> lValue
		{
			get
			{
				return new List<string>(ValueList);
			}
		}
	}

	//充值成功
	[ProtoContract]
	public class RechargeSuccess
	{
		/// <summary>
		/// The result arrives as one string. This class does not parse it into RechargeSuccessData
		/// or any other type.
		/// </summary>
		[ProtoMember(1)]
		public string backJson;
	}
	
	[ProtoContract]
	public class RechargeSuccessData
	{
		[ProtoMember(1)]
		public int id;
		
		[ProtoMember(2)]
		public string orderId;
		
		[ProtoMember(3)]
		public string appOrderId;
		
	}
}
