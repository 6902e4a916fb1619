/*
 * Holds the numeric identifier of each request kind as a public constant of type short, in blocks
 * grouped by name prefix, plus one mutable static field. The values rise strictly in declaration
 * order from 1001 to 1197, then jump to 2001, so no two share a value. As const fields, their
 * values are copied into calling code at compile time, so a change only takes effect in code
 * rebuilt against this class.
 */
using UnityEngine;

namespace ProtoGameRequest
{
    /// <summary>
    /// Has no instance members, so IDs are read through the type name; for example,
    /// CommandID.PlayerLogin evaluates to 1005. Because every value here is distinct, any of these
    /// constants can appear together as case labels in one switch, while giving two of them the
    /// same value would make such a switch fail to compile with a duplicate case label.
    /// </summary>
    public class CommandID
    {
        /// <summary>
        /// This is the lowest ID; 1002 to 1004 are not assigned, so the next constant is 1005.
        /// </summary>
        public const short SocktConnect = 1001;     //建立套接字
        public const short PlayerLogin = 1005;      //玩家登陆
        public const short GetXiaKe = 1006;         //请求侠客
        public const short GetItem = 1007;          //请求道具
        public const short GetPVEResult = 1008;         //pve结果

        public const short XiaKeStrong = 1009;  //侠客强化
        public const short XiaKeStrongBig = 1010;//座撸撸
        public const short XiaKeMake = 1011;        //侠客打造
        public const short XiaKeSell = 1012;        //侠客出售
        /// <summary>
        /// 1013 is not used by any constant, so XiaKeSell at 1012 is followed directly by
        /// XiaKeDestroy at 1014.
        /// </summary>
        public const short XiaKeDestroy = 1014;     //侠客覆灭
        public const short XiaKeReborn = 1015;      //侠客转生
        
        /// <summary>
        /// The Team IDs occupy the contiguous block 1016 to 1018.
        /// </summary>
        public const short TeamChange = 1016;       //阵容替换
        public const short TeamUpdate = 1017;       //阵容更新
        public const short TeamParnerUpdate = 1018; //更新对方阵容显示

        public const short XiakeTrain = 1019;       //侠客修炼

        /// <summary>
        /// The Equip IDs fill 1020 to 1025 in the order Strong, XiLian, Sell, Make, Destroy,
        /// Reborn.
        /// </summary>
        public const short EquipStrong = 1020;      //装备强化
        public const short EquipXiLian = 1021;      //装备洗炼
        public const short EquipSell = 1022;        //装备出售
        public const short EquipMake = 1023;        //装备打造
        public const short EquipDestroy = 1024;     //装备摧毁
        public const short EquipReborn = 1025;      //装备转生

        /// <summary>
        /// The Baowu IDs take the contiguous block 1026 to 1031; unlike the XiaKe block, Sell comes
        /// before Make here.
        /// </summary>
        public const short BaowuStrong = 1026;      //宝物强化
        public const short BaowuStrongBig = 1027;   //  撸撸
        public const short BaowuSell = 1028;        //宝物出售
        public const short BaowuMake = 1029;        //宝物打造
        public const short BaowuDestroy = 1030;     //宝物摧毁
        public const short BaowuReborn = 1031;      //宝物转生

        public const short BuyItem = 1032;          //道具购买
        public const short BuyXiake = 1033;         //侠客购买
        public const short ChaptList = 1034;        //关卡列表
        public const short PVEStageList = 1035;         //请求关卡详细
        public const short RewardsListGet = 1036;       //请求领取奖励

        /// <summary>
        /// CleanCD (1037) and ClearCDRequest (1186) are separate values, so code comparing against
        /// one will not match the other.
        /// </summary>
        public const short CleanCD = 1037;              //清除CD

        public const short HunYuShop = 1038;            //请求 浑元的商店信息
        public const short HunYuShopBuy = 1039;         //请求 浑元的商店购买

        /// <summary>
        /// The PVP arena, pillage and race IDs run contiguously from 1040 to 1046.
        /// </summary>
        public const short PVPArenaList = 1040;         //竞技场列表请求
        public const short PVPArenaStartRequest = 1041;     //竞技场战斗
        public const short PVPPillageListRequest = 1042;        //掠夺列表
        public const short PVPPillageStartRequest = 1043;       //掠夺战斗请求
        public const short PVPRaceList = 1044;                  //武神争霸列表
        public const short PVPRaceStart = 1045;                 //武神争霸战斗请求
        public const short PVPRaceEnemyList = 1046;             //对阵列表

        /// <summary>
        /// The Email IDs run contiguously from 1047 to 1049.
        /// </summary>
        public const short EmailList = 1047;                //信件列表
        public const short EmailOpration = 1048;            //信件操作
        public const short EmailSend = 1049;                //发送信件

        /// <summary>
        /// These four HuoDong IDs run contiguously from 1050 to 1053.
        /// </summary>
        public const short HuoDongTowerRequest = 1050;      //请求活动 通天塔信息
        public const short HuoDongStartRequest = 1051;      //通天塔战斗请求
        public const short HuoDongListRequest = 1052;       //活动列表
        public const short HuoDongChiBZRequest = 1053;      //吃包子请求

        /// <summary>
        /// These two take 1054 and 1055, directly after the HuoDong block.
        /// </summary>
        public const short LevelUpJingMaiRequest = 1054;    //经脉升级请求
        public const short HuoDongSuanGuaRequest = 1055;    //活动算卦

        public const short RewardsListStatusRequest = 1056;     //奖励列表状态
        public const short ItemUseRequest = 1057;            //使用道具

        public const short PVPGiftsEXListRequest = 1058;        //军功兑换
        public const short ShengWangGoodsEXRequest = 1059;      //声望兑换

        public const short RankListRequest = 1060;              //排行榜

        public const short PlayerViewRequest = 1061;            //请求 查看某玩家
        public const short PlayerXiaKeViewRequest = 1062;       //请求查看某玩家的侠客
        public const short FriendsListRequest = 1063;           //请求好友列表
        public const short FriendsOptionRequest = 1064;         //好友操作，加好友，删好友，赠送，领取赠送
        public const short FriendsGiftsGetRequest = 1065;       //领取赠送
        public const short ChatListRequest = 1066;              //请求聊天
        public const short ChatSendRequest = 1067;              //发送聊天
        public const short CollectInfoRequest = 1068;           //收集
        public const short RewardsInfoDetailRequest = 1069;     //奖励信息
        public const short BossGlobalInfoRequest = 1070;        //全服boss信息
        public const short BuffAddRequest = 1071;           //请求鼓舞

        /// <summary>
        /// The Soul IDs take 1072 to 1074, directly after BuffAddRequest at 1071.
        /// </summary>
        public const short SoulStrongRequest = 1072;        //灵魂强化
        public const short SoulEquipRequest = 1073;         //灵魂装备
        public const short SoulGetRequest = 1074;           //灵魂 请求DATA

        public const short RewardSysListRequest = 1075;         //请求系统奖励信息

        public const short EquipAdvanceRequest = 1076;          //装备进阶

        public const short GameNoticeRequest = 1077;        //请求游戏公告

        /// <summary>
        /// 1078 is not assigned, so GameNoticeRequest at 1077 is followed by BagMaxAddRequest at
        /// 1079.
        /// </summary>
        public const short BagMaxAddRequest = 1079;         //请求扩充背包

        public const short GameFuctionStatusRequest = 1080;         //游戏功能解锁状态

        public const short GameLearnRequest = 1081;             //游戏秘籍兑换

        /// <summary>
        /// The Gang IDs form one unbroken run of twenty-two values from 1082 to 1103, and
        /// PVPGangStartRequest continues it at 1104 despite its different prefix.
        /// </summary>
        public const short GangInfoRequest = 1082;          //帮派信息
        public const short GangMemberListRequest = 1083;            //请求帮派成员列表
        public const short GangJoinListRequest = 1084;              //可申请列表
        public const short GangJoinRequest = 1085;                  //帮派申请
        public const short GangCreatRequest = 1086;                 //创建帮派
        public const short GangMemberWaitRequest = 1087;            //等待审核列表
        public const short GangEditRequest = 1088;                  //帮派信息编辑
        public const short GangMemberOprationRequest = 1089;        //帮派成员操作
        public const short GangMemberWaitOprationRequest = 1090;    //审核列表操作
        public const short GangBuildInfoRequest = 1091;             //帮派建筑请求
        public const short GangLogInfoRequest = 1092;               //帮派日志
        public const short GangGongXianRequest = 1093;              //帮派贡献
        public const short GangShopListRequest = 1094;              //帮派商店兑换列表
        public const short GangShopItemBuyRequest = 1095;           //帮派商城兑换
        public const short GangPVPBuildListRequest = 1096;          //帮战建筑列表
        public const short GangPVPBuildDetailRequest = 1097;        //帮战建筑详情
        public const short GangPVPSignRequest = 1098;               //帮战报名
        public const short GangPVPGuWuRequest = 1099;               //帮战鼓舞
        public const short GangRewardsGetRequest = 1100;            //帮战幕后奖励领取
        public const short GangPVPSignListRequest = 1101;           //帮战报名列表
        public const short GangPVPRankListRequest = 1102;           //帮战排行榜
        public const short GangPVPTargetListRequest = 1103;         //帮战挑战列表
        public const short PVPGangStartRequest = 1104;      //帮战挑战开始

        public const short PVPGangBuildCanBaiRequest = 1105;            //拜访
        public const short BettleReplayRequest = 1106;              //请求战斗回放

        public const short GMSendEmialRequest = 1107;               //请求发送GM邮件
        public const short GMEmialListRequest = 1108;               //GM邮件列表请求

        public const short ExchangeRewardsRequest = 1109;           //礼包码领取

        public const short HDLuckyPlayerRequest = 1110;             //幸运大转盘请求
        public const short HDLuckyPlayerListRequest = 1111;         //幸运大转盘记录列表

        public const short PayOrderVerifyRequest = 1112;            //支付订单校验

        public const short TeamEquipStrongRequest = 1113;      //整备强化
        public const short GrowthListInfoRequest = 1114;       //成长计划

        public const short GrowthPlanGetRequest = 1115;        //成长计划领取

        /// <summary>
        /// 1116 is not assigned between GrowthPlanGetRequest and PayListInfoRequest.
        /// </summary>
        public const short PayListInfoRequest = 1117;          //充值提供列表

        public const short MonthCardRequest = 1118;            //月卡
        public const short MonthCardGetRequest = 1119;         //月卡领取

        public const short RongYuGoodsListRequest = 1120;      //荣誉商店列表

        public const short VIPGiftsGetRequest = 1121;          //VIP礼包领取

        public const short TargetSystemRequest = 1122;        //目标系统

        public const short ClientRechargeRequest = 1123;        //充值通知

        /// <summary>
        /// 1124 is not used, so ClientRechargeRequest at 1123 is followed by AchieveRequest at
        /// 1125.
        /// </summary>
        public const short AchieveRequest = 1125;           //成就系统

        public const short BattleCheckRequest = 1126;       //战力计算

        public const short PetRequest = 1127;               //浑元兽

        public const short HDFucntionListRequest = 1128;    //新手活动功能列表

        public const short VIPDailyGiftRequest = 1129;      //每日领取VIP礼包

        /// <summary>
        /// 1130 is not used, so VIPDailyGiftRequest at 1129 is followed by ShopGoodsListRequest at
        /// 1131.
        /// </summary>
        public const short ShopGoodsListRequest = 1131;     //请求商品列表

        public const short PVPRaceFullServerRequest = 1132;     //武神争霸全服排名榜

        public const short BossShopListRequest = 1133;          //boss商店列表
        public const short BossShopItemBuyRequest = 1134;       //boss商店购买

        /// <summary>
        /// These two test IDs are ordinary constants in the same sequence as the rest; nothing in
        /// this class marks or excludes them.
        /// </summary>
        public const short LuaResultUITestRequest = 1135;       //测试用
        public const short PayResultsNoticeRequest = 1136;      //充值通知测试用

        public const short MarryPlayerInfoRequest = 1137;       // 离婚
        public const short MarryPlayerDetailRequest = 1138;     // 离婚

        public const short XiangQinListRequest = 1139;          //相亲列表
        public const short MarryRequest = 1140;                 //结婚
        public const short EnterXiangQinRequest = 1141;         //进入相亲
        public const short CanChooseXiaLvListRequest = 1142;    //我能选择的小侣
        public const short ChooseXiaLvRequest = 1143;           //选择小侣
        public const short PartakeMarryRequest = 1144;          //参加婚礼
        public const short XiangQinReplyRequest = 1145;         //相亲回复
        public const short QuitMarryRequest = 1146;             //退出相亲

        /// <summary>
        /// This ID has no trailing comment; its value 1147 keeps the run from 1146 to 1148
        /// unbroken.
        /// </summary>
        public const short MarryEnterFightRequest = 1147;

        public const short EnterLoveHouseRequest = 1148;        //进入爱巢
        public const short ClickLoveButtonRequest = 1149;       //爱巢-点击爱
        public const short UpgradeRingRequest = 1150;           //爱巢-升级戒指
        public const short MarrySearchRequest = 1151;           //离婚搜索
        /// <summary>
        /// This name starts with a lowercase letter, unlike its neighbours; C# identifiers are
        /// case-sensitive, so references must match it exactly.
        /// </summary>
        public const short robLoveStoneRequest = 1152;           //偷爱
        public const short DivorceRequest = 1153;               //离婚
        /// <summary>
        /// 1154 is not assigned, so DivorceRequest at 1153 is followed by MarryRaceXSRequest at
        /// 1155.
        /// </summary>
        public const short MarryRaceXSRequest = 1155;           //什么排行版
        /// <summary>
        /// From 1155 the IDs rise with no further gaps up to 1197.
        /// </summary>
        public const short WishTreeRequest = 1156;              //许愿树
        public const short HusbandWishRequest = 1157;           //夫妆许愿
        public const short WifeWishRequest = 1158;              //妻子许愿
        public const short ReapRewardsRequest = 1159;           //领取许愿树奖励


        public const short WishButtonRequest = 1160;            //浇水
        public const short ToKenRequest = 1161;                //接吻
        public const short ComplaintRequest = 1162;             //投诉
        public const short WeddingListRequest = 1163;           //大礼列表
        public const short ChooseWeddingListRequest = 1164;     //大礼列表允许的选择列表
        public const short ChooseWeddingRequest = 1165;         //选择大礼
        public const short BanquetListRequest = 1166;           //宴席列表
        public const short BanquetInfoRequest = 1167;           //宴席列表
        public const short BathRequest = 1168;                  //沐浴
        public const short StartBathingRequest = 1169;          //开始沐浴
        public const short InteractionRequest = 1170;           //双方互动
        public const short BuyCountRequest = 1171;              //次数购买（许愿树）
        public const short HeartBeatRequest = 1172;             //心跳5

        public const short HeroPavilionListRequest = 1173;      //英雄阁

        public const short DailyPayListRequest = 1174;          //今日限购
        public const short DailyActiveListRequest = 1175;       //每日活跃

        public const short BabyHouseRequest = 1176;             //小侣房间
        public const short CareBabyRequest = 1177;              //照顾宝宝
        public const short VIPShopGoodsListRequest = 1178;      //VIP商店
        public const short ChangeBabyNameRequest = 1179;        //修改宝宝名字
        public const short XiaLvLogRequest = 1180;              //宝宝日志
        /// <summary>
        /// This ID has no trailing comment; its value 1181 sits between XiaLvLogRequest at 1180 and
        /// ManualBroadcastRequest at 1182.
        /// </summary>
        public const short AddBabyGrowValueRequest = 1181;
        public const short ManualBroadcastRequest = 1182;       //强制宣告

        public const short CornucopiaOpenRequest = 1183;       //元宝聚宝盆打开面板
        public const short CornucopiaGetRequest = 1184;       //元宝聚宝盆投钱

        public const short StartLootRequest = 1185;       //开始抢他宝宝  
        public const short ClearCDRequest = 1186;       //清除CD
        public const short GiveUpRequest = 1187;       //放弃抢夺 
        public const short ChooseFightRequest = 1188;   //抢夺选择胜利方


        /// <summary>
        /// NewGrowth IDs 1189 and 1190 are separate from GrowthListInfoRequest and
        /// GrowthPlanGetRequest at 1114 and 1115, so each pair needs its own comparison.
        /// </summary>
        public const short NewGrowthListInfoRequest = 1189;      //新成长计划
        public const short NewGrowthPlanGetRequest = 1190;      //新成长计划领取

        public const short TongBossBattleStartRequest = 1191;      //统领boss战斗开始
        public const short NewGrowthFuLiRequest = 1192;      //新90级以上成长基金信息
        public const short NewGrowthFuLiGetRequest = 1193;      //新90级以上成长基金领取


        public const short KaiFuWheelRequest = 1194;      //开服活动 大转盘
        public const short BeginWheelRequest = 1195;      //大转盘投换


        /// <summary>
        /// This name drops the Request suffix and uses upper-case naming, but it is a short
        /// constant like the others, with value 1196.
        /// </summary>
        public const short EXTENSION_GIFT = 1196;      //推广礼包

        /// <summary>
        /// 1197 is the top of the main sequence, so a new ID appended after it would take 1198 to
        /// keep values unique. Any value up to 32767 still fits in short, while a larger literal is
        /// a compile error for a const short.
        /// </summary>
        public const short OpenJiaYuanRequest = 1197;      //开启家园

        //程序自己定义区
        public const short LuaProRequest = 2001;           //Lua数据传输协议
        /// <summary>
        /// This is the only non-constant member: a public static int that starts at 0, is shared by
        /// all code in the process, and can be overwritten by any caller. Nothing in this class
        /// reads or changes it, and unlike the constants, its value is read at run time rather than
        /// copied at compile time.
        /// </summary>
        public static int SerialID;
    }
}
