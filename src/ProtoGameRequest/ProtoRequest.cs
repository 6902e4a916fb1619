/*
 * Defines the protobuf-net message classes for requests the client sends. ProtoRequest is the base
 * and carries a serial number, a command code and a string; each subclass adds its own numbered
 * fields. The ProtoInclude attributes on the base give each registered subtype a field number, so
 * serializing through the base records which subtype was sent and nests that subtype's members
 * inside that field. A request gets its command code from the int constructor or CreatBaseRequest,
 * and can then be stamped by CreatSerial from the static counter CommandID.SerialID, which every
 * request shares.
 */
using System;
using ProtoBuf;

namespace ProtoGameRequest
{
	//客户端发送的请求协议类
	[ProtoContract]
	[ProtoInclude(11, typeof(HeartRequest))]
	[ProtoInclude(12, typeof(ConnectRequest))]
	[ProtoInclude(13, typeof(PlayerLoginRequest))]
	[ProtoInclude(14, typeof(GetXiakeRequest))]
	[ProtoInclude(15, typeof(GetItemRequest))]
	[ProtoInclude(16, typeof(PVEStageStartRequest))]
	[ProtoInclude(17, typeof(XiaKeStrongRequest))]
	[ProtoInclude(18, typeof(XiaKeStrongBigRequest))]
	[ProtoInclude(19, typeof(XiaKeMakeRequest))]
	[ProtoInclude(20, typeof(XiaKeSellRequest))]
	[ProtoInclude(21, typeof(XiaKeDestoryRequest))]
	[ProtoInclude(22, typeof(XiaKeRebornRequest))]
	[ProtoInclude(23, typeof(TeamPosChangeRequir))]
	[ProtoInclude(24, typeof(TeamPosUpdateRequir))]
	[ProtoInclude(25, typeof(TeamParnerUpdateRequir))]
	[ProtoInclude(26, typeof(XiaKeTrainRequest))]
	[ProtoInclude(27, typeof(EquipStrongRequest))]
	[ProtoInclude(28, typeof(EquipXiLianRequest))]
	[ProtoInclude(29, typeof(EquipDestoryRequest))]
	[ProtoInclude(30, typeof(EquipMakeRequest))]
	[ProtoInclude(31, typeof(EquipSellRequest))]
	[ProtoInclude(32, typeof(EquipRebornRequest))]
	[ProtoInclude(33, typeof(BaowuStrongRequest))]
	[ProtoInclude(34, typeof(BaowuStrongBigRequest))]
	[ProtoInclude(35, typeof(BaowuSellRequest))]
	[ProtoInclude(36, typeof(BaowuMakeRequest))]
	[ProtoInclude(37, typeof(BaowuDestoryRequest))]
	[ProtoInclude(38, typeof(ItemBuyRequest))]
	[ProtoInclude(39, typeof(XiakeBuyRequest))]
	[ProtoInclude(40, typeof(ChaptListRequest))]
	[ProtoInclude(41, typeof(StageListRequest))]
	[ProtoInclude(42, typeof(RewardListGetRequest))]
	[ProtoInclude(43, typeof(CleanCDRequest))]
	[ProtoInclude(44, typeof(BaowuRebornRequest))]
	[ProtoInclude(45, typeof(HunYuBuyRequest))]
	[ProtoInclude(46, typeof(PVPAreanStartRequest))]
	[ProtoInclude(47, typeof(PVPPillageListRequest))]
	[ProtoInclude(48, typeof(PVPPillageStartRequest))]
	[ProtoInclude(49, typeof(PVPRaceStartRequest))]
	[ProtoInclude(50, typeof(EmailListRequest))]
	[ProtoInclude(51, typeof(EmailOperationRequest))]
	[ProtoInclude(52, typeof(EmailSendRequest))]
	[ProtoInclude(53, typeof(HuoDongStartRequest))]
	[ProtoInclude(54, typeof(HuoDongSuanGuaRequest))]
	[ProtoInclude(55, typeof(RewardsListStatusRequest))]
	[ProtoInclude(56, typeof(ItemUseRequest))]
	[ProtoInclude(57, typeof(ItemShengWangEXRequest))]
	[ProtoInclude(58, typeof(RankListRequest))]
	[ProtoInclude(59, typeof(ViewPlayerPosRequest))]
	[ProtoInclude(60, typeof(ViewPlayerListRequest))]
	[ProtoInclude(61, typeof(FriendsListRequest))]
	[ProtoInclude(62, typeof(FriendsOperationRequest))]
	[ProtoInclude(63, typeof(FriendsGetGiftsRequest))]
	[ProtoInclude(64, typeof(ChatListRequest))]
	[ProtoInclude(65, typeof(ChatSendRequest))]
	[ProtoInclude(66, typeof(CollectInfoRequest))]
	[ProtoInclude(67, typeof(RewardsInfoDetailRequest))]
	[ProtoInclude(68, typeof(BossGlobalInfoRequest))]
	[ProtoInclude(69, typeof(BuffAddRequest))]
	[ProtoInclude(70, typeof(SoulGetRequest))]
	[ProtoInclude(71, typeof(SoulStrongRequest))]
	[ProtoInclude(72, typeof(SoudEquipRequest))]
	[ProtoInclude(73, typeof(RewardSystemListRequest))]
	[ProtoInclude(74, typeof(EquipAdvanceRequest))]
	[ProtoInclude(75, typeof(BagMaxAddRequest))]
	[ProtoInclude(76, typeof(GameLearnRequest))]
	[ProtoInclude(77, typeof(GangJoinListRequest))]
	[ProtoInclude(78, typeof(GangJoinRequest))]
	[ProtoInclude(79, typeof(GangCreatRequest))]
	[ProtoInclude(80, typeof(GangMemberWaitOperationRequest))]
	[ProtoInclude(81, typeof(GangBuildInfoRequest))]
	[ProtoInclude(82, typeof(GangLogInfoRequest))]
	[ProtoInclude(83, typeof(GangGongXianRequest))]
	[ProtoInclude(84, typeof(GangShopListRequest))]
	[ProtoInclude(85, typeof(GangShopItemBuyRequest))]
	[ProtoInclude(86, typeof(GangEditRequest))]
	[ProtoInclude(87, typeof(GangMemberOperationRequest))]
	[ProtoInclude(88, typeof(GangPVPBuildDetailRequest))]
	[ProtoInclude(89, typeof(GangPVPSignRequest))]
	[ProtoInclude(90, typeof(GangPVPGuWuRequest))]
	[ProtoInclude(91, typeof(GangPVPRankListRequest))]
	[ProtoInclude(92, typeof(GangPVPSignListRequest))]
	[ProtoInclude(93, typeof(GangPVPTargetListRequest))]
	[ProtoInclude(94, typeof(PVPGangStartRequest))]
	[ProtoInclude(95, typeof(GangRewardsGetRequest))]
	[ProtoInclude(96, typeof(BettleReplayRequest))]
	[ProtoInclude(97, typeof(GMSendEmialRequest))]
	[ProtoInclude(98, typeof(GMEmialListRequest))]
	[ProtoInclude(99, typeof(ExchangeRewardsRequest))]
	[ProtoInclude(100, typeof(HDLuckyPlayerRequest))]
	[ProtoInclude(101, typeof(HDLuckyPlayerListRequest))]
	[ProtoInclude(102, typeof(PayOrderVerifyRequest))]
	[ProtoInclude(103, typeof(TeamEquipStrongRequest))]
	[ProtoInclude(104, typeof(GrowthPlanGetRequest))]
	[ProtoInclude(105, typeof(VIPGiftsGetRequest))]
	[ProtoInclude(106, typeof(TargetSystemRequest))]
	[ProtoInclude(107, typeof(PVPGiftsEXListRequest))]
	[ProtoInclude(108, typeof(ClientRechargeRequest))]
	[ProtoInclude(110, typeof(AchieveRequest))]
	[ProtoInclude(111, typeof(BattleCheckRequest))]
	[ProtoInclude(112, typeof(PetRequest))]
	[ProtoInclude(113, typeof(PayListInfoRequest))]
	[ProtoInclude(114, typeof(VIPDailyGiftRequest))]
	[ProtoInclude(115, typeof(PVPRaceFullServerRequest))]
	[ProtoInclude(116, typeof(BossShopListRequest))]
	[ProtoInclude(117, typeof(BossShopItemBuyRequest))]
	[ProtoInclude(118, typeof(PayResultsNoticeRequest))]
	[ProtoInclude(119, typeof(MarryPlayerInfoRequest))]
	[ProtoInclude(120, typeof(MarryPlayerDetailRequest))]
	[ProtoInclude(121, typeof(XiangQinListRequest))]
	[ProtoInclude(122, typeof(MarryRequest))]
	[ProtoInclude(123, typeof(EnterXiangQinRequest))]
	[ProtoInclude(124, typeof(ChooseXiaLvRequest))]
	[ProtoInclude(125, typeof(PartakeMarryRequest))]
	[ProtoInclude(126, typeof(XiangQinReplyRequest))]
	[ProtoInclude(127, typeof(QuitMarryRequest))]
	[ProtoInclude(128, typeof(MarryEnterFightRequest))]
	[ProtoInclude(129, typeof(ClickLoveButtonRequest))]
	[ProtoInclude(130, typeof(MarrySearchRequest))]
	[ProtoInclude(131, typeof(robLoveStoneRequest))]
	[ProtoInclude(132, typeof(MarryRaceRequest))]
	[ProtoInclude(133, typeof(CanChooseXiaLvListRequest))]
	[ProtoInclude(134, typeof(WishButtonRequest))]
	[ProtoInclude(135, typeof(ToKenRequest))]
	[ProtoInclude(136, typeof(ComplaintRequest))]
	[ProtoInclude(137, typeof(ChooseWeddingRequest))]
	[ProtoInclude(138, typeof(BanquetInfoRequest))]
	[ProtoInclude(139, typeof(StartBathingRequest))]
	[ProtoInclude(140, typeof(InteractionRequest))]
	[ProtoInclude(141, typeof(BuyCountRequest))]
	[ProtoInclude(142, typeof(HeroPavilionListRequest))]
	[ProtoInclude(143, typeof(DailyActiveListRequest))]
	[ProtoInclude(144, typeof(CareBabyRequest))]
	[ProtoInclude(145, typeof(ChangeBabyNameRequest))]
	[ProtoInclude(146, typeof(VIPShopGoodsListRequest))]
	[ProtoInclude(147, typeof(ManualBroadcastRequest))]
	[ProtoInclude(148, typeof(StartLootRequest))]
	[ProtoInclude(149, typeof(ChooseFightRequest))]
	[ProtoInclude(150, typeof(GiveUpRequest))]
	[ProtoInclude(151, typeof(ClearCDRequest))]
	[ProtoInclude(152, typeof(MonthCardGetRequest))]
	[ProtoInclude(153, typeof(NewGrowthPlanGetRequest))]
	[ProtoInclude(154, typeof(NewGrowthFuLiGetRequest))]
	public class ProtoRequest
	{
		// Member numbers 1 to 3 belong to the base message, and every ProtoInclude number above is
		// 11 or higher, so they never collide. Renumbering either set, or reassigning a
		// ProtoInclude number to another type, stops the two ends from reading each other's bytes.
		// SerialID stays 0 until CreatSerial runs, because neither constructor assigns it.
		[ProtoMember(1)]
		public int SerialID;
		// Set through the int constructor or CreatBaseRequest. The parameterless constructor
		// leaves it 0.
		[ProtoMember(2)]
		public int ProtoCMD;
		// No constructor here assigns it, so it stays null unless the caller sets it, and
		// protobuf-net writes nothing for a null string.
		[ProtoMember(3)]
		public string LuaFunctionCs;

		// protobuf-net creates the object through this parameterless constructor while
		// deserializing, and each subclass declares one of its own for the same reason.
		public ProtoRequest()
		{
		}

		public ProtoRequest(int CMD)
		{
			this.ProtoCMD = CMD;
		}

		// Increments the shared counter first and then copies the new value onto this request. For
		// example, if CommandID.SerialID is 41, both the counter and SerialID become 42. Calling
		// it twice on one request uses up two numbers.
		public void CreatSerial()
		{
			this.SerialID = (CommandID.SerialID = CommandID.SerialID + 1);
		}

		// Performs the same increment as CreatSerial but only returns the number and stores it on
		// no request. A caller that reads a number here and then calls CreatSerial therefore gets
		// two different values. In C#'s default unchecked context the counter wraps from
		// int.MaxValue to int.MinValue.
		public static int GetSerial()
		{
			return CommandID.SerialID = CommandID.SerialID + 1;
		}

		// Gives the same result as new ProtoRequest(CMD): a base request with SerialID 0 and
		// LuaFunctionCs null. It suits commands that carry no extra fields.
		public static ProtoRequest CreatBaseRequest(int CMD)
		{
			ProtoRequest protoRequest = new ProtoRequest();
			protoRequest.ProtoCMD = CMD;
			return protoRequest;
		}
	}

	/// <summary>
	/// Inherits ProtoRequest but has no ProtoInclude entry on the base. In this file it appears as
	/// the type of BattleCheckRequest.ResultInfo.
	/// </summary>
	[ProtoContract]
	public class BattleResultCheckRequest : ProtoRequest
	{
		/// <summary>
		/// These numbers 1 to 11 count inside this subtype's own nested message, independent of the
		/// base's 1 to 3. A false bool or a zero int equals its default, so protobuf-net leaves it
		/// out of the bytes and the reader gets the same default back.
		/// </summary>
		[ProtoMember(1)]
		public bool isWin;
		[ProtoMember(2)]
		public int teamHp;
		[ProtoMember(3)]
		public int enemyHp;
		[ProtoMember(4)]
		public int teamCount;
		[ProtoMember(5)]
		public int enemyCount;
		[ProtoMember(6)]
		public int teamDamage;
		[ProtoMember(7)]
		public int enemyDamage;
		[ProtoMember(8)]
		public int roundNumsBig;
		[ProtoMember(9)]
		public int roundNumsSmall;
		[ProtoMember(10)]
		public int teamPower;
		[ProtoMember(11)]
		public int enemyPower;
		public BattleResultCheckRequest()
		{
		}
	}

	/// <summary>
	/// Registered as subtype 113. Its four fields are written only when set: a zero FromWindowID or
	/// a null string is omitted.
	/// </summary>
	[ProtoContract]
	public class PayListInfoRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int FromWindowID;
		[ProtoMember(2)]
		public string payType;
		[ProtoMember(3)]
		public string phoneNumber;
		[ProtoMember(4)]
		public string ipAddress;
		public PayListInfoRequest()
		{
		}
	}

	[ProtoContract]
	public class VIPDailyGiftRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int TypeID;
		public VIPDailyGiftRequest()
		{
		}
	}

	/// <summary>
	/// PlayerID is a 64-bit long, like every PlayerID field in this file, while TypeID stays an
	/// int.
	/// </summary>
	[ProtoContract]
	public class PVPRaceFullServerRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int TypeID;
		[ProtoMember(2)]
		public long PlayerID;
		public PVPRaceFullServerRequest()
		{
		}
	}

	/// <summary>
	/// Carries three names but only two ids. PlayerName has no id field paired with it, while
	/// PlayerName1 and PlayerName2 each have one.
	/// </summary>
	[ProtoContract]
	public class MarryRaceRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long ID;
		[ProtoMember(2)]
		public string PlayerName;
		[ProtoMember(3)]
		public string PlayerName1;
		[ProtoMember(4)]
		public long PlayerID1;
		[ProtoMember(5)]
		public string PlayerName2;
		[ProtoMember(6)]
		public long PlayerID2;
		public MarryRaceRequest()
		{
		}
	}

	/// <summary>
	/// Registered as subtype 112. All three members are ints, so a zero in any of them is omitted
	/// and reads back as 0.
	/// </summary>
	[ProtoContract]
	public class PetRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int AcionID;
		[ProtoMember(2)]
		public int IDEquip;
		[ProtoMember(3)]
		public int IDItemExp;
		public PetRequest()
		{
		}
	}

	/// <summary>
	/// Nests a whole BattleResultCheckRequest as member 1 and puts SignStr beside it as member 2.
	/// If ResultInfo is null it is omitted, and the deserialized request then has a null
	/// ResultInfo.
	/// </summary>
	[ProtoContract]
	public class BattleCheckRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public BattleResultCheckRequest ResultInfo;
		[ProtoMember(2)]
		public string SignStr;
		public BattleCheckRequest()
		{
		}
	}

	[ProtoContract]
	public class AchieveRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int ActionType;
		[ProtoMember(2)]
		public int TypeMainID;
		[ProtoMember(3)]
		public int ID;
		public AchieveRequest()
		{
		}
	}

	[ProtoContract]
	public class PVPGiftsEXListRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int ListType;
		public PVPGiftsEXListRequest()
		{
		}
	}

	/// <summary>
	/// Carries its whole payload as the single string encryptionJson. This class neither builds nor
	/// reads the contents of that string.
	/// </summary>
	[ProtoContract]
	public class ClientRechargeRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public string encryptionJson;
		public ClientRechargeRequest()
		{
		}
	}

	/// <summary>
	/// Inherits ProtoRequest like the registered requests, but has no ProtoInclude entry on the
	/// base, unlike ClientRechargeRequest at number 108.
	/// </summary>
	[ProtoContract]
	public class ClientRechargeData : ProtoRequest
	{
		[ProtoMember(1)]
		public string GoodsID;
		[ProtoMember(2)]
		public int FromWindowID;
		[ProtoMember(3)]
		public string payType;
		public ClientRechargeData()
		{
		}
	}

	/// <summary>
	/// UUIDEquip is a repeated field of longs, one entry per array element, sent together with one
	/// int PosID. A null array writes nothing.
	/// </summary>
	[ProtoContract]
	public class TeamEquipStrongRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long[] UUIDEquip;
		[ProtoMember(2)]
		public int PosID;
		public TeamEquipStrongRequest()
		{
		}
	}

	[ProtoContract]
	public class GrowthPlanGetRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int TypeID;
		[ProtoMember(2)]
		public int PosID;
		public GrowthPlanGetRequest()
		{
		}
	}

	/// <summary>
	/// Registered as subtype 154, separate from NewGrowthPlanGetRequest at 153. Its one field
	/// FuliID is omitted when it is 0.
	/// </summary>
	[ProtoContract]
	public class NewGrowthFuLiGetRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int FuliID;
		public NewGrowthFuLiGetRequest()
		{
		}
	}

	/// <summary>
	/// Has the same two fields as GrowthPlanGetRequest but is registered under its own number (153
	/// against 104). A receiver tells the two apart by subtype number, not by their contents.
	/// </summary>
	[ProtoContract]
	public class NewGrowthPlanGetRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int TypeID;
		[ProtoMember(2)]
		public int PosID;
		public NewGrowthPlanGetRequest()
		{
		}
	}

	[ProtoContract]
	public class TargetSystemRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int TypeID;
		public TargetSystemRequest()
		{
		}
	}

	[ProtoContract]
	public class MonthCardGetRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int ID;
		public MonthCardGetRequest()
		{
		}
	}

	[ProtoContract]
	public class VIPGiftsGetRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int GiftID;
		public VIPGiftsGetRequest()
		{
		}
	}

	/// <summary>
	/// Like ClientRechargeRequest, carries a single string, encryptionJson, and is registered
	/// separately as subtype 102.
	/// </summary>
	[ProtoContract]
	public class PayOrderVerifyRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public string encryptionJson;
		public PayOrderVerifyRequest()
		{
		}
	}

	/// <summary>
	/// Inherits ProtoRequest but has no ProtoInclude entry on the base. Its four strings are each
	/// omitted when null.
	/// </summary>
	[ProtoContract]
	public class PayOrderVerifyData : ProtoRequest
	{
		[ProtoMember(1)]
		public string receiptData;
		[ProtoMember(2)]
		public string ChannelName;
		[ProtoMember(3)]
		public string orderId;
		[ProtoMember(4)]
		public string payType;
		public PayOrderVerifyData()
		{
		}
	}

	[ProtoContract]
	public class HDLuckyPlayerListRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int IDLucky;
		public HDLuckyPlayerListRequest()
		{
		}
	}

	[ProtoContract]
	public class HDLuckyPlayerRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int IDPlayerList;
		public HDLuckyPlayerRequest()
		{
		}
	}

	/// <summary>
	/// Sends RewardsCode as a plain string member. A null code is omitted and reads back as null.
	/// </summary>
	[ProtoContract]
	public class ExchangeRewardsRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public string RewardsCode;
		public ExchangeRewardsRequest()
		{
		}
	}

	[ProtoContract]
	public class GMSendEmialRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public string Title;
		[ProtoMember(2)]
		public string Message;
		[ProtoMember(3)]
		public string Prop;
		public GMSendEmialRequest()
		{
		}
	}

	/// <summary>
	/// Both ints default to 0 and are left off the wire at that value, so a request for page 0
	/// carries no CurrentPageIndex bytes at all.
	/// </summary>
	[ProtoContract]
	public class GMEmialListRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int CurrentPageIndex;
		[ProtoMember(2)]
		public int Nums;
		public GMEmialListRequest()
		{
		}
	}

	/// <summary>
	/// UUIDReplay is a string here, while the equipment identifiers in TeamEquipStrongRequest are
	/// longs.
	/// </summary>
	[ProtoContract]
	public class BettleReplayRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public string UUIDReplay;
		[ProtoMember(2)]
		public int TypeReplay;
		public BettleReplayRequest()
		{
		}
	}

	[ProtoContract]
	public class GangRewardsGetRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int ActionID;
		public GangRewardsGetRequest()
		{
		}
	}

	/// <summary>
	/// TargetPlayer is a string, unlike the long player ids used by the marriage and broadcast
	/// requests.
	/// </summary>
	[ProtoContract]
	public class PVPGangStartRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public string TargetPlayer;
		public PVPGangStartRequest()
		{
		}
	}

	[ProtoContract]
	public class GangPVPTargetListRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int ActionID;
		public GangPVPTargetListRequest()
		{
		}
	}

	[ProtoContract]
	public class GangPVPRankListRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int BuildID;
		[ProtoMember(2)]
		public int RankType;
		public GangPVPRankListRequest()
		{
		}
	}

	[ProtoContract]
	public class GangPVPSignListRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int BuildID;
		public GangPVPSignListRequest()
		{
		}
	}

	[ProtoContract]
	public class GangPVPGuWuRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int GuWuType;
		public GangPVPGuWuRequest()
		{
		}
	}

	[ProtoContract]
	public class GangPVPSignRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int BuildID;
		public GangPVPSignRequest()
		{
		}
	}

	[ProtoContract]
	public class GangPVPBuildDetailRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int BuildID;
		public GangPVPBuildDetailRequest()
		{
		}
	}

	[ProtoContract]
	public class GangShopListRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int TypeID;
		public GangShopListRequest()
		{
		}
	}

	/// <summary>
	/// Has the same TypeID and GoodsID shape as BossShopItemBuyRequest. The subtype number (85
	/// against 117) is what tells the two purchases apart.
	/// </summary>
	[ProtoContract]
	public class GangShopItemBuyRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int TypeID;
		[ProtoMember(2)]
		public int GoodsID;
		public GangShopItemBuyRequest()
		{
		}
	}

	[ProtoContract]
	public class BossShopListRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int TypeID;
		public BossShopListRequest()
		{
		}
	}

	[ProtoContract]
	public class BossShopItemBuyRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int TypeID;
		[ProtoMember(2)]
		public int GoodsID;
		public BossShopItemBuyRequest()
		{
		}
	}

	/// <summary>
	/// Both fields are strings sent as they are; this class does not check or parse them.
	/// </summary>
	[ProtoContract]
	public class PayResultsNoticeRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public string orderId;
		[ProtoMember(2)]
		public string payResult;
		public PayResultsNoticeRequest()
		{
		}
	}

	[ProtoContract]
	public class MarryPlayerInfoRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long mPlayerID;
		public MarryPlayerInfoRequest()
		{
		}
	}

	[ProtoContract]
	public class MarryPlayerDetailRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long PlayerID;
		public MarryPlayerDetailRequest()
		{
		}
	}

	/// <summary>
	/// The largest marriage-list request, with seven members. IsShowCanFight at false and the ints
	/// at 0 are omitted, so a request with only Name set carries just that one string.
	/// </summary>
	[ProtoContract]
	public class XiangQinListRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int index;
		[ProtoMember(2)]
		public int Num;
		[ProtoMember(3)]
		public int MarryType;
		[ProtoMember(4)]
		public string Name;
		[ProtoMember(5)]
		public int SortType;
		[ProtoMember(6)]
		public bool IsShowCanFight;
		[ProtoMember(7)]
		public long XiaLvID;
		public XiangQinListRequest()
		{
		}
	}

	/// <summary>
	/// Registered as subtype 122. Des is the only string, and useMarryList is omitted when false.
	/// </summary>
	[ProtoContract]
	public class MarryRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public string Des;
		[ProtoMember(2)]
		public int SexType;
		[ProtoMember(3)]
		public int MarryType;
		[ProtoMember(4)]
		public bool useMarryList;
		public MarryRequest()
		{
		}
	}

	/// <summary>
	/// Registered as subtype 147 and placed among the marriage requests. It pairs a long PlayerID
	/// with an int Type.
	/// </summary>
	[ProtoContract]
	public class ManualBroadcastRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long PlayerID;
		[ProtoMember(2)]
		public int Type;
		public ManualBroadcastRequest()
		{
		}
	}

	/// <summary>
	/// Combines a long PlayerID with MarryType and the same index and Num pair used by
	/// XiangQinListRequest and CanChooseXiaLvListRequest.
	/// </summary>
	[ProtoContract]
	public class EnterXiangQinRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long PlayerID;
		[ProtoMember(2)]
		public int MarryType;
		[ProtoMember(3)]
		public int index;
		[ProtoMember(4)]
		public int Num;
		public EnterXiangQinRequest()
		{
		}
	}

	/// <summary>
	/// The lowercase class name is used as it stands in the base's ProtoInclude entry 131. Because
	/// that entry is a typeof reference, renaming the class renames the reference with it.
	/// </summary>
	[ProtoContract]
	public class robLoveStoneRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long LoversID;
		public robLoveStoneRequest()
		{
		}
	}

	[ProtoContract]
	public class CanChooseXiaLvListRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int index;
		[ProtoMember(2)]
		public int Num;
		public CanChooseXiaLvListRequest()
		{
		}
	}

	[ProtoContract]
	public class MarrySearchRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int SearchType;
		[ProtoMember(2)]
		public string SearchName;
		public MarrySearchRequest()
		{
		}
	}

	[ProtoContract]
	public class ClickLoveButtonRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int LoveType;
		[ProtoMember(2)]
		public long PlayerID;
		[ProtoMember(3)]
		public string PlayerName;
		public ClickLoveButtonRequest()
		{
		}
	}

	/// <summary>
	/// Holds two long ids, HostPlayerID and OtherPlayerID, both omitted when 0.
	/// </summary>
	[ProtoContract]
	public class MarryEnterFightRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long HostPlayerID;
		[ProtoMember(2)]
		public long OtherPlayerID;
		public MarryEnterFightRequest()
		{
		}
	}

	[ProtoContract]
	public class QuitMarryRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long PlayerID;
		[ProtoMember(2)]
		public int MarryType;
		public QuitMarryRequest()
		{
		}
	}

	/// <summary>
	/// Holds three long ids (HostPlayerID, TargetPlayerID and FQZPlayerID) and two strings. Each
	/// one is written only when it is nonzero or non-null.
	/// </summary>
	[ProtoContract]
	public class XiangQinReplyRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long HostPlayerID;
		[ProtoMember(2)]
		public long TargetPlayerID;
		[ProtoMember(3)]
		public string Content;
		[ProtoMember(4)]
		public string TargetPlayerName;
		[ProtoMember(5)]
		public long FQZPlayerID;
		public XiangQinReplyRequest()
		{
		}
	}

	/// <summary>
	/// Registered as subtype 125. The Declaration string travels beside PlayerID and MarryType.
	/// </summary>
	[ProtoContract]
	public class PartakeMarryRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long PlayerID;
		[ProtoMember(2)]
		public string Declaration;
		[ProtoMember(3)]
		public int MarryType;
		public PartakeMarryRequest()
		{
		}
	}

	[ProtoContract]
	public class ChooseXiaLvRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public long PlayerID;
		[ProtoMember(2)]
		public string PlayerName;
		public ChooseXiaLvRequest()
		{
		}
	}

	[ProtoContract]
	public class GangGongXianRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int GongXianID;
		public GangGongXianRequest()
		{
		}
	}

	/// <summary>
	/// Three ints, all omitted when 0, so a request with only LogType set to 0 serializes no body
	/// fields.
	/// </summary>
	[ProtoContract]
	public class GangLogInfoRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int LogType;
		[ProtoMember(2)]
		public int Nums;
		[ProtoMember(3)]
		public int IDLast;
		public GangLogInfoRequest()
		{
		}
	}

	/// <summary>
	/// ActionID and BuildID are both ints. BuildID also appears alone in the gang PVP requests
	/// registered at 88, 89 and 92.
	/// </summary>
	[ProtoContract]
	public class GangBuildInfoRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int ActionID;
		[ProtoMember(2)]
		public int BuildID;
		public GangBuildInfoRequest()
		{
		}
	}

	/// <summary>
	/// Registered as subtype 86. It pairs an int ActionID with a free-text Desc that is omitted
	/// when null.
	/// </summary>
	[ProtoContract]
	public class GangEditRequest : ProtoRequest
	{
		[ProtoMember(1)]
		public int ActionID;
		[ProtoMember(2)]
		public string Desc;
		public GangEditRequest()
		{
		}
	}
}
