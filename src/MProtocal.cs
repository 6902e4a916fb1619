/// <summary>
/// Command codes sent as shorts. Some names share a value: EnterMap and ENTERMAP are both 1006,
/// PayExChange and PayRecord are both 1038, and Email and Config are both 1061.
/// </summary>
public class MProtocal
{

    /// <summary>
    /// 测试
    /// </summary>
    public const short TEST = 1000;
    /// <summary>
    /// 登陆
    /// </summary>
    public const short LOGINWORLDSERVER = 1001;
    /// <summary>
    /// 创建角色
    /// </summary>
    public const short CREATEROLE = 1002;
    /// <summary>
    /// 登陆场景
    /// </summary>
    public const short ROLELOGIN = 1003;
    /// <summary>
    /// 聊天
    /// </summary>
    public const short CHAT = 1004;
    /// <summary>
    /// 心跳
    /// </summary>
    public const short HEARTBEAT = 1005;
    /// <summary>
    /// 进入地图
    /// </summary>
    public const short ENTERMAP = 1006;
    /// <summary>
    /// 移动
    /// </summary>
    public const short ROLEMOVE = 1007;
    /// <summary>
    /// 随机名称
    /// </summary>
    public const short RANDOMNAME = 1008;
    /// <summary>
    /// 退出游戏
    /// </summary>
    public const short QuitApp = 1034;


    /// <summary>
    /// 主角详细信息
    /// </summary>
    public const short RoleView = 1010;

    /// <summary>
    /// 伙伴详细信息
    /// </summary>
    public const short RoleOtherViewPaner = 1041;
    /// <summary>
    /// 其他玩家详细信息
    /// </summary>
    public const short ROLEINFO = 1009;
    /// <summary>
    /// 打坐修炼
    /// </summary>
    public const short ROLEXiuLian = 1050;
    /// <summary>
    /// 培养
    /// </summary>
    public const short RoleTrain = 1011;
    /// <summary>
    /// 保存培养
    /// </summary>
    public const short RoleTrainSave = 1012;

    /// <summary>
    /// 好友列表
    /// </summary>
    public const short FriendsList = 1031;
    /// <summary>
    /// 好友操作
    /// </summary>
    public const short FriendsOption = 1032;
    /// <summary>
    /// 好友详细
    /// </summary>
    public const short FriendsView = 1040;
    /// <summary>
    /// 伙伴商店
    /// </summary>
    public const short ParnerShop = 1024;
    /// <summary>
    /// 伙伴请求
    /// </summary>
    public const short ParnerGet = 1025;
    /// <summary>
    /// 伙伴升级
    /// </summary>
    public const short ParnerLevelUp = 1077;

    /// <summary>
    /// 阵法界面
    /// </summary>
    public const short ZhenUIOpen = 1029;
    /// <summary>
    /// 阵法保存
    /// </summary>
    public const short ZhenSave = 1030;


    /// <summary>
    /// 背包视图
    /// </summary>
    public const short BagView = 1026;
    /// <summary>
    /// 背包物品视图
    /// </summary>
    public const short BagItemView = 1027;
    /// <summary>
    /// 背包物品一键出售
    /// </summary>
    public const short BagSellAllItem = 1028;

    /// <summary>
    /// 装备打开
    /// </summary>
    public const short EquipUIOpen = 1020;

    /// <summary>
    /// 镶嵌界面打开
    /// </summary>
    public const short EquipInlayUIOpen = 1066;

    /// <summary>
    /// 装备强化装备界面打开
    /// </summary>
    public const short EquipLevelUpOpen = 1021;

    /// <summary>
    /// 装备强化详细
    /// </summary>
    public const short EquipStrongDetail = 1019;

    /// <summary>
    /// 装备升阶详细
    /// </summary>
    public const short EquipLevelDetail = 1018;
    /// <summary>
    /// 镶嵌装备界面打开
    /// </summary>
    public const short EquipInlayDetail = 1067;

    /// <summary>
    /// 镶嵌一次动作
    /// </summary>
    public const short EquipInlayAction = 1068;

    /// <summary>
    /// 炼化宝石使用
    /// </summary>
    public const short StoneMake = 1070;

    /// <summary>
    /// 装备强化是否已经强化到头
    /// </summary>
    public const short EquipStrongRequest = 1016;

    /// <summary>
    ///装备升阶是否已经进阶到头
    /// </summary>
    public const short EquipLevelRequest = 1017;

    /// <summary>
    /// 物品点击打开是否合成，是否制造
    /// </summary>
    public const short ItemDetailTrack = 1035;
    /// <summary>
    /// 技能详细
    /// </summary>
    public const short SkillDetail = 1036;

    /// <summary>
    /// 技能升级
    /// </summary>
    public const short SkillUpgrade = 1069;
     
    /// <summary>
    /// 副本副本列表信息
    /// </summary>
    public const short LevelList = 1013;

    /// <summary>
    /// 直接打开地图副本
    /// </summary>
    public const short LevelBossList = 1075;

    /// <summary>
    /// 货物列表门客关卡列表
    /// </summary>
    public const short LevelListGood = 1043;
    /// <summary>
    /// 副本详情
    /// </summary>
    public const short LevelDetail = 1014;

    /// <summary>
    /// 战斗编号请求
    /// </summary>
    public const short RequestBettleNumser = 1060;

    /// <summary>
    /// 战斗完成
    /// </summary>
    public const short BettleFinish = 1015;

    /// <summary>
    /// 快速战斗完成
    /// </summary>
    public const short BettleQuickFinish = 1044;

    /// <summary>
    /// 任务提交
    /// </summary>
    public const short TaskCommit = 1022;
    /// <summary>
    /// 任务详细
    /// </summary>
    public const short TaskDetail = 1023;

    /// <summary>
    /// 每日活动
    /// </summary>
    public const short TaskDay = 1046;

    /// <summary>
    /// 签到
    /// </summary>
    public const short CheckIn = 1054;
    /// <summary>
    /// 成就
    /// </summary>
    public const short ChengJiu = 1055;

    /// <summary>
    /// 每日活动完成
    /// </summary>
    public const short GetRewardsTaskDay = 1047;

    /// <summary>
    /// 白虎点将现成结果
    /// </summary>
    public const short RollGifts = 1073;

    /// <summary>
    /// 开始白虎随机出关卡请求
    /// </summary>
    public const short RandomLevel = 1071;
    /// <summary>
    /// 白虎挑战最终提交
    /// </summary>
    public const short RandomLevelFinish = 1072;
    /// <summary>
    /// 点将结果列表
    /// </summary>
    public const short RollRecordList = 1074;

    /// <summary>
    /// 地图打开
    /// </summary>
    public const short OpenMap = 1033;
    /// <summary>
    /// 地图关卡打开
    /// </summary>
    public const short EnterMap = 1006;
    /// <summary>
    /// 银币兑换和仙玉兑换
    /// </summary>
    public const short PayExChange = 1038;
    /// <summary>
    /// 充值记录
    /// </summary>
    public const short PayRecord = 1038;
    /// <summary>
    /// 从锦囊仙缘领取元宝
    /// </summary>
    public const short PayGetGold = 1042;
    /// <summary>
    /// 商城物品列表
    /// </summary>
    public const short PayShopGoods = 1037;
    /// <summary>
    /// 挑战列表
    /// </summary>
    public const short PVPTargetList = 1039;
    /// <summary>
    /// 排行前十
    /// </summary>
    public const short Top10 = 1045;
    /// <summary>
    /// 争霸赛玩家列表
    /// </summary>
    public const short PVPFinalList = 1076;
    /// <summary>
    /// vip次数购买
    /// </summary>
    public const short BuyNumsVip = 1049;

    /// <summary>
    /// 清除冷却时间
    /// </summary>
    public const short CleanCDTime = 1051;

    /// <summary>
    /// 取得其他玩家的信息
    /// </summary>
    public const short GetOtherPlayerList = 1048;

    /// <summary>
    /// 查看气脉界面
    /// </summary>
    public const short JinMaiInfo = 1052;

    /// <summary>
    /// 法术
    /// </summary>
    public const short Fabao = 1056;
    /// <summary>
    /// 主动使用阵法
    /// </summary>
    public const short ZhenYing = 1057;
    /// <summary>
    /// 阵法快速击杀
    /// </summary>
    public const short ZhenYingKill = 1058;

    /// <summary>
    /// 邮件
    /// </summary>
    public const short Email = 1061;
    /// <summary>
    /// 配置相关命令
    /// </summary>
    public const short Config = 1061;

    /// <summary>
    /// 主动查询系统状态
    /// </summary>
    public const short UIStatus = 1063;

    /// <summary>
    /// 查询福利通过充值key
    /// </summary>
    public const short GetLiBaoFromKey = 1064;

    /// <summary>
    /// 主动查询登陆公告
    /// </summary>
    public const short NoticeLogin = 1065;
}
