/*
 * Defines the message contracts a game client sends to its server, serialized with protobuf-net:
 * each class derives from ProtoRequest and exposes public fields tagged with ProtoMember numbers
 * that identify them on the wire. Most classes are passive data holders that callers fill in
 * before sending. RewardListGetRequest adds a factory that fills the payload and sets the
 * inherited ProtoCMD in one step. HuoDongStartRequest also keeps static, unserialized state: its
 * MapID drives three static properties that pick a title, a battle type and an icon. Since those
 * members are static, every caller shares one MapID.
 */
using System;
using System.Text;
using ProtoGameRespon;
using ProtoBuf;
namespace ProtoGameRequest
{
    /// <summary>
    /// 玩家（离线）离开帮派
    /// </summary>
    [ProtoContract]
    public class GangMemberOperationRequest : ProtoRequest
    {
        /// <summary>
        /// The tag number, not the field's name or its place in the source, identifies a value on
        /// the wire, so renumbering or reusing a tag here breaks matching with the server's
        /// contract even if the C# still compiles.
        /// </summary>
        [ProtoMember(1)]
        public int ActionID;
        [ProtoMember(2)]
        public long PlayerID;
        [ProtoMember(3)]
        public string PlayerName;
    }
    /// <summary>
    /// 帮主确认玩家申请加入
    /// </summary>
    [ProtoContract]
    public class GangMemberWaitOperationRequest : ProtoRequest
    {
        /// <summary>
        /// Like the class above, this one pairs an action code with the target player's long ID,
        /// but it has no name field.
        /// </summary>
        [ProtoMember(1)]
        public int ActionID;
        [ProtoMember(2)]
        public long PlayerID;
    }
    [ProtoContract]
    public class GangCreatRequest : ProtoRequest
    {
        /// <summary>
        /// Under protobuf-net's default rules, a null string is not written at all, so an unset
        /// GangName or GangDesc is simply absent from the message rather than sent as an empty
        /// value.
        /// </summary>
        [ProtoMember(1)]
        public string GangName;
        [ProtoMember(2)]
        public int CreatType;
        [ProtoMember(3)]
        public string GangDesc;
    }
    /// <summary>
    /// 加入一个帮派
    /// </summary>
    [ProtoContract]
    public class GangJoinRequest : ProtoRequest
    {
        /// <summary>
        /// GangID is an int here, while player IDs in this file are long; the two must keep the
        /// widths the server expects, since a varint read into the wrong width can truncate.
        /// </summary>
        [ProtoMember(1)]
        public int GangID;
        [ProtoMember(2)]
        public int ActionID;
    }
    [ProtoContract]
    public class GangJoinListRequest : ProtoRequest
    {
        /// <summary>
        /// Ints left at 0 are not written under the default rules, so the receiver sees the same 0
        /// through its own default; a zero Nums is therefore indistinguishable from an unset one.
        /// </summary>
        [ProtoMember(1)]
        public string NameSearch;
        [ProtoMember(2)]
        public int Nums;
        [ProtoMember(3)]
        public int CountCurrent;
    }
    [ProtoContract]
    public class GameLearnRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public string StatusCurrent;
    }
    /// <summary>
    /// 扩充背包
    /// </summary>
    [ProtoContract]
    public class BagMaxAddRequest : ProtoRequest
    {
        /// <summary>
        /// Only the three codes in the trailing comment are defined here; any other int is still
        /// sent unchanged because nothing in this class checks the range.
        /// </summary>
        [ProtoMember(1)]
        public int BagID;    //0 = 装备背包 , 1 = 道具背包 ， 2= 宝物碎片背包
    }
    [ProtoContract]
    public class EquipAdvanceRequest : ProtoRequest
    {
        /// <summary>
        /// AcionID is spelled as it stands; the spelling has no effect on the wire, because only
        /// tag 1 identifies the value.
        /// </summary>
        [ProtoMember(1)]
        public int AcionID;
        [ProtoMember(2)]
        public int IDEquip;
        [ProtoMember(3)]
        public int IDItemExp;      //0=基础升级(requireID为装备基础ID) / 背包装备id
    }
    [ProtoContract]
    public class SoulGetRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int ActionID;  //0 = 获取已有魔魂列表    1=查询魔魂（需要指定NumsRequir）     2=获取魂玉数量
        [ProtoMember(2)]
        public int NumsRequir;
    }
    [ProtoContract]
    public class SoudEquipRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDPos;
        [ProtoMember(2)]
        public int IDIndex;
        [ProtoMember(3)]
        public int ActUpdate;
        /// <summary>
        /// UUIDEquip is a long, so it carries 64-bit identifiers, unlike the int slot values in
        /// tags 1 and 2.
        /// </summary>
        [ProtoMember(4)]
        public long UUIDEquip;
    }
    [ProtoContract]
    public class SoulStrongRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public long TargetUUID;
        /// <summary>
        /// Each element of SrcUUID is written as one repeated entry under tag 2, in array order; a
        /// null array sends nothing for this tag.
        /// </summary>
        [ProtoMember(2)]
        public long[] SrcUUID;
    }
    [ProtoContract]
    public class BossGlobalInfoRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int ActionID;
        [ProtoMember(2)]
        public int TypeID;
        [ProtoMember(3)]
        public int BossID;
    }
    [ProtoContract]
    public class BuffAddRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int TypeID;
        [ProtoMember(2)]
        public int BossType;
        [ProtoMember(3)]
        public int BossID;
    }
    [ProtoContract]
    public class RewardsInfoDetailRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int TypeID;
        /// <summary>
        /// The field name is lowercase, unlike its neighbours; only tag 2 matters for
        /// serialization.
        /// </summary>
        [ProtoMember(2)]
        public string prop;
    }
    [ProtoContract]
    public class CollectInfoRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int TypeIDMain;
        [ProtoMember(2)]
        public int TypeIDSub;
    }
    [ProtoContract]
    public class ChatListRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int Channel;
    }
    [ProtoContract]
    public class ChatSendRequest : ProtoRequest
    {
        /// <summary>
        /// The payload is a ChatInfo from the imported ProtoGameRespon namespace, so that type must
        /// itself be serializable by protobuf-net, or serializing this request fails.
        /// </summary>
        [ProtoMember(1)]
        public ProtoGameRespon.ChatInfo chatSend;
    }
    [ProtoContract]
    public class FriendsGetGiftsRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public string UIDGifts;
    }
    [ProtoContract]
    public class FriendsOperationRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int ActionFriends;
        [ProtoMember(2)]
        public string NamePlayer;
        [ProtoMember(3)]
        public long IDPlayer;
        [ProtoMember(4)]
        public string Desc;
    }
    [ProtoContract]
    public class FriendsListRequest : ProtoRequest
    {
        /// <summary>
        /// Tags 1 to 4 carry a list type, a page index, a count and an optional name filter; a null
        /// NameSearch is left off the wire.
        /// </summary>
        [ProtoMember(1)]
        public int TypeList;
        [ProtoMember(2)]
        public int CurrentPageIndex;
        [ProtoMember(3)]
        public int Nums;
        [ProtoMember(4)]
        public string NameSearch;
    }
    [ProtoContract]
    public class ViewPlayerListRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public string PlayerName;
    }
    [ProtoContract]
    public class ViewPlayerPosRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public string PlayerName;
        /// <summary>
        /// A negative int such as the -1 noted beside this field is encoded as a ten-byte varint in
        /// protobuf, whereas small positive IDs take one or two bytes.
        /// </summary>
        [ProtoMember(2)]
        public int IDXiaKe; //-1为旁观玩家
    }
    [ProtoContract]
    public class RankListRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDRank;
        [ProtoMember(2)]
        public int Nums;
    }
    [ProtoContract]
    public class ItemShengWangEXRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDGoods;
        [ProtoMember(2)]
        public int GoodsType;
    }
    [ProtoContract]
    public class ItemUseRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDItem;
        [ProtoMember(2)]
        public int Nums;
        [ProtoMember(3)]
        public string ProbValue; //缺省为 0
    }
    [ProtoContract]
    public class RewardsListStatusRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int RewardsListID;
        /// <summary>
        /// A false bool is not written under the default rules, so only true adds bytes for tag 2.
        /// </summary>
        [ProtoMember(2)]
        public bool IsRewardsList;
    }
    [ProtoContract]
    public class RewardSystemListRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDType;
    }
    [ProtoContract]
    public class RewardListGetRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDType;
        [ProtoMember(2)]
        public string PropValue;

        /// <summary>
        /// Builds a ready-to-send request: the string argument goes to PropValue (tag 2) and the
        /// int to IDType (tag 1), so the argument order is the reverse of the tag order.
        /// </summary>
        public static RewardListGetRequest CreatRequest(string sValue, int idType)
        {
            var request = new RewardListGetRequest();
            request.PropValue = sValue;
            request.IDType = idType;
            // ProtoCMD comes from the ProtoRequest base class; setting it here means callers of
            // this factory need not choose the command themselves, whereas requests built with new
            // must have it set elsewhere.
            request.ProtoCMD = CommandID.RewardsListGet;
            return request;
        }
    }
    [ProtoContract]
    public class HuoDongSuanGuaRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDSeleted;
    }
    [ProtoContract]
    public class HuoDongStartRequest : ProtoRequest
    {
        /// <summary>
        /// Only IDHuoDong and ProbValue are serialized; the static members below carry no
        /// ProtoMember tag and stay on the client.
        /// </summary>
        [ProtoMember(1)]
        public int IDHuoDong;
        [ProtoMember(2)]
        public string ProbValue; //缺省为 0
        /// <summary>
        /// Static and shared by every instance; it is never read within this class.
        /// </summary>
        public static bool IsBoss = false;



        /// <summary>
        /// Shared static state read by the three properties below; it starts at 1002, so before
        /// anything assigns it, they return the 1002 title, BossExp and the "chd-2001" icon.
        /// </summary>
        public static int MapID = 1002;


        /// <summary>
        /// Picks localized text through Txt.GetString by MapID; for example, MapID 1001 yields the
        /// "HuoDong3" text, and any value outside 1002, 1001 and 26 falls to "HuoDong0".
        /// </summary>
        public static string HuoDongTitle
        {
            get
            {

                switch (MapID)
                {
                    case 1002:
                        return Txt.GetString("HuoDong1");
                    case 1001:
                        return Txt.GetString("HuoDong3");
                    case 26:
                        // Joins three pieces: the "HuoDong2" text, LevelNext from
                        // MUIShiLianNewPanel passed through Txt.GetGreenTxt, and the "PVEShiLian2"
                        // text; LevelNext is read on each get, so the title follows that panel's
                        // current value.
                        return Txt.GetString("HuoDong2") + Txt.GetGreenTxt(MUIShiLianNewPanel.LevelNext.ToString()) + Txt.GetString("PVEShiLian2");
                    default:
                        return Txt.GetString("HuoDong0");
                }
            }
        }

        /// <summary>
        /// Only 1002 and 1001 map to boss battle types; MapID 26, which has its own title and icon,
        /// falls to the default and gets BattleType.Normal.
        /// </summary>
        public static MStageBettleInfo.BattleType LevelType
        {
            get
            {
                switch (MapID)
                {
                    case 1002:
                        {
                            return MStageBettleInfo.BattleType.BossExp;
                        }
                    case 1001:
                        {
                            return MStageBettleInfo.BattleType.BossMoney;
                        }
                    default:
                        {
                            return MStageBettleInfo.BattleType.Normal;
                        }
                }
            }
        }


        /// <summary>
        /// Returns an icon key by MapID; the keys are returned as plain strings and their meaning
        /// lies with whoever loads them.
        /// </summary>
        public static string HuoDongIcon
        {
            get
            {
                switch (MapID)
                {
                    case 1002:
                        {
                            return "chd-2001";
                        }
                    case 1001:
                        {
                            return "chd-2003";
                        }
                    case 26://双攻
                        {
                            return "chd-2002";
                        }
                    // The default returns the same key as case 1001, so an unknown MapID shows the
                    // 1001 icon while its title and battle type use the default branches.
                    default:
                        {
                            return "chd-2003";
                        }
                }
            }
        }

    }
    [ProtoContract]
    public class EmailListRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int TypeEmail;
        [ProtoMember(2)]
        public int CurrentPageIndex;
        [ProtoMember(3)]
        public int Nums;
    }

    [ProtoContract]
    public class EmailSendRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public string TargetName;
        [ProtoMember(2)]
        public long TargetIDPlayer;
        [ProtoMember(3)]
        public string Content;
    }
    [ProtoContract]
    public class EmailOperationRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public string UID;
        [ProtoMember(2)]
        public string ProbValue;
    }
    [ProtoContract]
    public class PVPRaceStartRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int TargetType;
        [ProtoMember(2)]
        public string TargetPlayer;
    }
    [ProtoContract]
    public class PVPPillageListRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDBaowuSuiPian;
        [ProtoMember(2)]
        public int ActionID;
    }
    [ProtoContract]
    public class PVPPillageStartRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public string TargetPlayer;
        [ProtoMember(2)]
        public int ActionID;
        [ProtoMember(3)]
        public int ItemID;
    }
    [ProtoContract]
    public class PVPAreanStartRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public string TargetPlayer;
    }
    [ProtoContract]
    public class HunYuBuyRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDGoods;
        [ProtoMember(2)]
        public int IndexGoods;
    }
    [ProtoContract]
    public class CleanCDRequest : ProtoRequest
    {
        /// <summary>
        /// These are byte constants while IDType is an int; they widen implicitly when assigned,
        /// but the enum members need an explicit cast, e.g. (int)EnumCDCleanKind.SweepCD gives 3.
        /// </summary>
        public const byte PVENormal = 1;
        public const byte ShopHunYu = 2;

        // IDType values; PVERfreshCD is the PVENormal kind, SweepCD takes the next free number.
        public enum EnumCDCleanKind
        {
            PVERfreshCD = PVENormal,
            SweepCD = 3,
        }
        [ProtoMember(1)]
        public int IDType;
        [ProtoMember(2)]
        public string PropValue;
    }
    /// <summary>
    /// Declares no ProtoMember fields, so the request carries no payload fields of its own.
    /// </summary>
    [ProtoContract]
    public class ChaptListRequest : ProtoRequest
    {
    }
    [ProtoContract]
    public class StageListRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDChapt;
    }
    [ProtoContract]
    public class XiakeBuyRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int BuyType;
    }
    [ProtoContract]
    public class ItemBuyRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDItem;
        [ProtoMember(2)]
        public int Nums;
    }
    [ProtoContract]
    public class TeamPosChangeRequir : ProtoRequest
    {
        /// <summary>
        /// Both members are whole MPosInfo objects serialized as nested messages under tags 1 and
        /// 2.
        /// </summary>
        [ProtoMember(1)]
        public MPosInfo PosBase;
        [ProtoMember(2)]
        public MPosInfo PosTareget;
    }

    [ProtoContract]
    public class TeamPosUpdateRequir : ProtoRequest
    {
        [ProtoMember(1)]
        public int PosID;
        [ProtoMember(2)]
        public int ActUpdate;
        [ProtoMember(3)]
        public MXiaKeInfo AddXiake;
        [ProtoMember(4)]
        public MEquipInfo AddEquip;
        [ProtoMember(5)]
        public MBaoWuInfo AddBaowu;
        /// <summary>
        /// Leaving all three nested members null keeps tags 3 to 5 off the wire until a caller
        /// assigns the one it needs.
        /// </summary>
        public TeamPosUpdateRequir()
        {
            AddXiake = null;
            AddEquip = null;
            AddBaowu = null;
        }
    }

    [ProtoContract]
    public class TeamParnerUpdateRequir : ProtoRequest
    {
        [ProtoMember(1)]
        public int ActParner;
        [ProtoMember(2)]
        public int PosParnerID;
        [ProtoMember(3)]
        public MXiaKeInfo AddParner;
    }
    [ProtoContract]
    public class BaowuStrongRequest : ProtoRequest
    {
        /// <summary>
        /// TargetStrong is sent as a nested message, and each SrcStrong element is repeated under
        /// tag 3; StrongNums is an independent int.
        /// </summary>
        [ProtoMember(1)]
        public int StrongNums;
        [ProtoMember(2)]
        public MBaoWuInfo TargetStrong; //要强化的宝物
        [ProtoMember(3)]
        public MBaoWuInfo[] SrcStrong;  //强化材料
    }
    [ProtoContract]
    public class BaowuRebornRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public MBaoWuInfo RebornTarget;
    }
    [ProtoContract]
    public class BaowuStrongBigRequest : ProtoRequest
    {
        /// <summary>
        /// The only field uses tag 2 with no tag 1 present; the receiver must read this value from
        /// tag 2.
        /// </summary>
        [ProtoMember(2)]
        public MBaoWuInfo TargetStrongBig;
    }
    [ProtoContract]
    public class EquipStrongRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int StrongNums;
        [ProtoMember(2)]
        public MEquipInfo TargetStrong; //要强化的装备
    }
    [ProtoContract]
    public class EquipXiLianRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int TypeXiLian;  // = 0 , 洗练		1=点金
        [ProtoMember(2)]
        public MEquipInfo TargetXiLian; //要强化的装备
        /// <summary>
        /// Nums is a plain int beside the TypeXiLian code and the equipment object.
        /// </summary>
        [ProtoMember(3)]
        public int Nums;
    }
    [ProtoContract]
    public class XiaKeStrongRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int StrongNums;
        [ProtoMember(2)]
        public MXiaKeInfo StrongTarget; //要强化的侠客
        [ProtoMember(3)]
        public MXiaKeInfo[] StrongSrc;  //强化材料
    }
    [ProtoContract]
    public class XiaKeRebornRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public MXiaKeInfo RebornTarget; //要重铸的侠客
    }
    [ProtoContract]
    public class EquipRebornRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public MEquipInfo TargetReborn; //要重铸的装备
    }
    [ProtoContract]
    public class XiaKeStrongBigRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public MXiaKeInfo StrongBigTarget;
    }
    [ProtoContract]
    public class XiaKeTrainRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDXiaKe;
        [ProtoMember(2)]
        public int IDLipin;
        [ProtoMember(3)]
        public bool IsAuto;
    }
    [ProtoContract]
    public class XiaKeDestoryRequest : ProtoRequest
    {
        /// <summary>
        /// Sends full MXiaKeInfo objects, not IDs; each element adds one repeated entry under tag
        /// 1, and an empty or null array sends none.
        /// </summary>
        [ProtoMember(1)]
        public MXiaKeInfo[] DestroyTarget;
    }
    [ProtoContract]
    public class EquipDestoryRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public MEquipInfo[] TargetDestroy;
    }
    [ProtoContract]
    public class BaowuDestoryRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public MBaoWuInfo[] TargetDestroy;
    }
    [ProtoContract]
    public class BaowuSellRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public MBaoWuInfo[] TargetSell;
    }
    [ProtoContract]
    public class EquipSellRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public MEquipInfo[] TargetSell;
    }
    [ProtoContract]
    public class XiaKeSellRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public MXiaKeInfo[] SellTarget;
    }
    [ProtoContract]
    public class BaowuMakeRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDBaoWu;
    }
    [ProtoContract]
    public class EquipMakeRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDEquip;
    }
    [ProtoContract]
    public class XiaKeMakeRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int IDXiaKe;
    }
    [ProtoContract]
    public class PVEStageStartRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int LevelID;
        [ProtoMember(2)]
        public int LevelDiff;
        [ProtoMember(3)]
        public int Nums;
        /// <summary>
        /// LevelID, LevelDiff and Nums are ints; IsQuickFinish is only written when true.
        /// </summary>
        [ProtoMember(4)]
        public bool IsQuickFinish;
    }
    [ProtoContract]
    public class GetItemRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int TypeItem;  // 0 = baowu  1 = Equip
        [ProtoMember(2)]
        public int IDItem;
        [ProtoMember(3)]
        public int NumsItem;
    }
    [ProtoContract]
    public class GetXiakeRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int TypeRequest; //= 0 , 默认请求获取侠客列表      //1 = 请求上阵
    }
    [ProtoContract]
    public class ConnectRequest : ProtoRequest
    {
        /// <summary>
        /// playerId is an int here, whereas other requests in this file carry player IDs as long.
        /// </summary>
        [ProtoMember(1)]
        public int playerId;
        [ProtoMember(2)]
        public string userName; //账号
        /// <summary>
        /// The password string is serialized like any other string field, with no transformation in
        /// this class.
        /// </summary>
        [ProtoMember(3)]
        public string password;
        [ProtoMember(4)]
        public string playerName;
        [ProtoMember(5)]
        public int serverId;
    }
    [ProtoContract]
    public class HeartRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int SerialIdHeart;
        /// <summary>
        /// TimeSend is a long and TimeRecord an array of strings repeated under tag 4; this class
        /// sets no units or format on them.
        /// </summary>
        [ProtoMember(2)]
        public long TimeSend;
        [ProtoMember(3)]
        public string Msg;
        [ProtoMember(4)]
        public string[] TimeRecord;
    }
    [ProtoContract]
    public class PlayerLoginRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public string payType;
    }

    /// <summary>
    /// 许愿请求
    /// </summary>
    [ProtoContract]
    public class WishButtonRequest : ProtoRequest
    {
        // wishType == 1 选择宝物
        [ProtoMember(1)]
        public int wishType;//1为许愿池uid 2为宝物ID
        /// <summary>
        /// Which kind of ID wishID holds depends on wishType, according to the codes noted on that
        /// field.
        /// </summary>
        [ProtoMember(2)]
        public int wishID;
    }
    /// <summary>
    /// 投诉请求
    /// </summary>
    [ProtoContract]
    public class ComplaintRequest : ProtoRequest
    {

        [ProtoMember(1)]
        public long PlayerID;
    }
    /// <summary>
    /// 语音播放通知
    /// </summary>
    [ProtoContract]
    public class ToKenRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int Type;//1请求播放，2播放中，3请求停止，4请求列表
        [ProtoMember(2)]
        public string UUID;
        /// <summary>
        /// Each long in PlayerIdList is written as its own repeated entry under tag 3.
        /// </summary>
        [ProtoMember(3)]
        public long[] PlayerIdList;

        //资源版本:0语音,1字幕
        [ProtoMember(4)]
        public int resVersion;
        //响应信息:语音时表播放结果,字幕时表错误信息
        [ProtoMember(5)]
        public string responInfo;
        //响应资源类型0语音文件,1字幕
        [ProtoMember(6)]
        public int resType;
        //信息生成时间:用于判定多段字幕展示顺序,多langDesc处理方式
        //1当前播放逻辑不做多短处理,
        //2多条字幕比较的时候直接按照时间倒序,反向播放
        //3多条langDesc要不要考虑合并
        [ProtoMember(7)]
        public string soundTime;
    }
    /// <summary>
    /// 婚宴请求
    /// </summary>
    [ProtoContract]
    public class ChooseWeddingRequest : ProtoRequest
    {
        /// <summary>
        /// Both values are ints; ID is read in the context of WeddingType.
        /// </summary>
        [ProtoMember(1)]
        public int WeddingType;

        [ProtoMember(2)]
        public int ID;
    }
    /// <summary>
    /// 婚宴请求
    /// </summary>
    [ProtoContract]
    public class BanquetInfoRequest : ProtoRequest
    {
        [ProtoMember(1)]
        public int ID;
        /// <summary>
        /// 1.赠送花瓣，2.发送聊天信息
        /// </summary>
        [ProtoMember(2)]
        public int Tpye;
        /// <summary>
        /// SendInfo and ChatIndex sit beside the Tpye code; Tpye is spelled as it stands, and only
        /// the tag affects the wire.
        /// </summary>
        [ProtoMember(3)]
        public string SendInfo;
        [ProtoMember(4)]
        public int ChatIndex;
        /// <summary>
        /// 赠送花瓣类型
        /// </summary>
        [ProtoMember(5)]
        public int GiftType;
    }
    /// <summary>
    /// 其他热气请求
    /// </summary>
    [ProtoContract]
    public class StartBathingRequest : ProtoRequest
    {
        /// <summary>
        /// 1扩大热气，2扔盐N包
        /// </summary>
        [ProtoMember(1)]
        public int Type;
    }
    /// <summary>
    /// 互动消息请求
    /// </summary>
    [ProtoContract]
    public class InteractionRequest : ProtoRequest
    {
        /// <summary>
        /// 1送琼浆，2新春祝福x',3拥抱
        /// </summary>
        [ProtoMember(1)]
        public int Type;
        /// <summary>
        /// 聊天内容，送玉浆为0，其他是聊天数据
        /// </summary>
        [ProtoMember(2)]
        public string ChatDes;
    
    }
    /// <summary>
    /// 购买次数里还
    /// </summary>
    [ProtoContract]
    public class BuyCountRequest : ProtoRequest
    {
        /// <summary>
        /// 1.燃气，2.泡米，3.盐包
        /// </summary>
        [ProtoMember(1)]
        public int Type;
       
    }
    /// <summary>
    /// 英雄阁列表请求
    /// </summary>
    [ProtoContract]
    public class HeroPavilionListRequest : ProtoRequest
    {
        /// <summary>
        /// 1.激活(大于0为已经装配过得ID，开花结果用的)，2.装配，3.卸载，4.晋升
        /// </summary>
        [ProtoMember(1)]
        public int Type;
        /// <summary>
        /// 当前操作的 ID
        /// </summary>
        [ProtoMember(2)]
        public int HeroPavID;
    }

    /// <summary>
    /// 日常活动请求
    /// </summary>
    [ProtoContract]
    public class DailyActiveListRequest : ProtoRequest
    {
        /// <summary>
        /// A single int selects the list; at 0 it is not written and the receiver falls back to its
        /// own default of 0.
        /// </summary>
        [ProtoMember(1)]
        public int TypeID;

    }
    [ProtoContract]
    public class VIPShopGoodsListRequest : ProtoRequest
    {
        /// <summary>
        /// ItemId is the only field.
        /// </summary>
        [ProtoMember(1)]
        public int ItemId;

    }
    [ProtoContract]
    public class CareBabyRequest : ProtoRequest
    {
        /// <summary>
        /// Type is the only field; no codes for it are defined in this class.
        /// </summary>
        [ProtoMember(1)]
        public int Type;

    }
    /// <summary>
    /// 修改孩子名字请求
    /// </summary>
    [ProtoContract]
    public class ChangeBabyNameRequest : ProtoRequest
    {
        /// <summary>
        /// A null NewName is omitted from the message rather than sent as an empty name.
        /// </summary>
        [ProtoMember(1)]
        public string NewName;

    }
    [ProtoContract]
    public class StartLootRequest : ProtoRequest
    {
        /// <summary>
        /// Carries a long player ID and a long XiaLvID beside the name string, so the target is
        /// identified by both name and ID.
        /// </summary>
        [ProtoMember(1)]
        public long PlayerID;
        [ProtoMember(2)]
        public string Name;
        [ProtoMember(3)]
        public long XiaLvID;
    }
    /// <summary>
    /// 寻宝战斗请求
    /// </summary>
    [ProtoContract]
    public class ChooseFightRequest : ProtoRequest
    {
        /// <summary>
        /// The same two long IDs as StartLootRequest, plus an int Num in place of the name.
        /// </summary>
        [ProtoMember(1)]
        public long PlayerID;
        [ProtoMember(2)]
        public long XiaLvID;
        [ProtoMember(3)]
        public int Num;
    }
    /// <summary>
    /// 放弃红色宝物
    /// </summary>
    [ProtoContract]
    public class GiveUpRequest : ProtoRequest
    {
        /// <summary>
        /// Nums is the only field.
        /// </summary>
        [ProtoMember(1)]
        public int Nums;
    }
    [ProtoContract]
    public class ClearCDRequest : ProtoRequest
    {
        /// <summary>
        /// Nums is the only field; this class is separate from CleanCDRequest and uses none of its
        /// constants.
        /// </summary>
        [ProtoMember(1)]
        public int Nums;
    }
}
