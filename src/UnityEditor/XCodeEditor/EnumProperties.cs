/*
 * Declares plain enumerations and one struct in three namespaces, giving names to choices in Xcode
 * project settings, game UI, chat, equipment and rewards, distribution channels and particle
 * effects. Nothing here holds state or runs logic. Each enum member takes the next integer after
 * the previous one, starting at zero, unless a value is written. The order of members therefore
 * fixes their numbers, and inserting or reordering a member changes the value of every member
 * after it. The Xft types describe emitters, affectors and trails, and EanFrame holds a rectangle
 * as four 16-bit unsigned fields.
 */
namespace UnityEditor.XCodeEditor {
	/// <summary>
	/// Member names match the source-tree kinds of an Xcode project file; ABSOLUTE is 0 and
	/// SOURCE_ROOT is 5.
	/// </summary>
	public enum TreeEnum
	{
	    ABSOLUTE,
	    GROUP,
	    BUILT_PRODUCTS_DIR,
	    DEVELOPER_DIR,
	    SDKROOT,
	    SOURCE_ROOT
	};
}

namespace UIPropties
{
    /// <summary>
    /// Values run Normal 0, Review 1, PVPNormal 2, PVPCharlenge 3.
    /// </summary>
    public enum BettleType
    {
        Normal,//修炼战斗
        Review,//修炼回放

        PVPNormal,//普通PVP
        PVPCharlenge,//Final PVP
    }


    //购买次数（有道具或金币购买）
    public enum BuyNumsType
    {
        /// <summary>
        /// Null is 0, so default(BuyNumsType) and any field never assigned read as Null rather than
        /// as a real purchase kind.
        /// </summary>
        Null,

        PVP,
        Tili,
        GoodLevel,
        AddList,
        JunLing,
        RandomLevel,
    }

    public enum TaskDayType
    {
        Bettle,
        PVP
    }


    //CD类型
    public enum CDTimeType
    {
        /// <summary>
        /// XiuLian is 0 and PVPFinal is 3, with no member meaning "none".
        /// </summary>
        XiuLian,
        PVP,
        BOSSLevel,
        PVPFinal
    }

    public enum ChatAttachType
    {
        Bettle,
        XiaKe,
        Equip,
        Item,
        BaoWu,
    }

    public enum ChatChannel
    {
        /// <summary>
        /// Values here are written out, so moving a member does not change its number.
        /// </summary>
        World = 0,
        Map = 1,
        Friend = 2,
        /// <summary>
        /// Same channel as Friend: private messages to a named player (the chat tab "2ChatFriends").
        /// </summary>
        Friends = 2,
        Gang = 3,
        System = 4,
        Notice = 5,
        GM = 6,
        /// <summary>
        /// End gets 7, one past GM. Because Friend and Friends are both 2, Enum.GetValues lists 2
        /// twice, and ToString on 2 may return either name.
        /// </summary>
        End,
    }

    public enum EquipStrongAction
    {
        Strong,
        StrongMax,
    };

    public enum EmailAction
    {
        ShowUI,
        SendMail,
        DelMail,
        ViewMail,
        GetAttach,
        NewMail,
        ReplyMail,
    }

    public enum CheckInType
    {
        /// <summary>
        /// Explicit values 0 to 4 keep each action's number fixed even if the members are
        /// reordered.
        /// </summary>
        ShowUI = 0,
        CheckIn = 1,
        CheckLast = 2,
        GetLogin = 3,
        GetCheckin = 4,
    }


    public enum EquipPart
    {
        /// <summary>
        /// Head starts at 0 and the parts run to Fabao at 6, so End equals 7. That makes End the
        /// number of parts, usable as an array size or loop bound over Head to Fabao.
        /// </summary>
        Head = 0,
        Body,
        Weapon,
        Hand,
        Waist,
        Shoot,
        Fabao,
        End
    }
    public enum EquipAction
    {
        /// <summary>
        /// The digit in each name matches its value: Strong0 is 0 and LevelUp1 is 1.
        /// </summary>
        Strong0,
        LevelUp1,
    }

    public enum FabaoAction
    {
        UI,
        Active,
        Use,
        MoneyLevelUp,
        GoldLevelUp

    }

    public enum FabaoStatus
    {
        /// <summary>
        /// Locked is 0, so it is the default state of an unset field.
        /// </summary>
        Locked,
        Enable,
        Used
    }

    public enum FloatType
    {
        Face,
        Dialog
    }

    public enum Fade
    {
        FadeOut,
        FadeIn
    };

    public enum GridAllign
    {
        Left,
        Right,
        Center
    }

    public enum GiftsType
    {
        Gold,
        Money,
        Tili,
        ShengWang,
        LingYun,
        Item,
    }

    public enum IconType
    {
        /// <summary>
        /// Item starts at 0 and Parner ends at 6, so End is 7, the count of icon kinds before it.
        /// </summary>
        Item = 0,
        Equip,
        Npc,
        Skill,
        Monster,
        Role,
        Parner,
        End
    }


    public enum InlayAction
    {
        /// <summary>
        /// Digit suffixes match the implicit values, from Inlay0 = 0 to ReProp3 = 3.
        /// </summary>
        Inlay0,
        Remove1,
        ReInlay2,
        ReProp3
    }

    //背包类型
    public enum ItemIDType
    {
        /// <summary>
        /// Values run in order from XiaKe 0 to Custom 13. For example, Chapt is 8, MapPve 9,
        /// ChaptBig 10 and ChaptHuoDong 11.
        /// </summary>
        XiaKe,
        Equip,
        BaoWu,
        ItemBag,
        ItemLiPin,
        EquipSuiPian,
        BaoWuSuiPian,
        XiaKeSuiPian,
        Chapt,
        MapPve,
        //大关卡类型
        ChaptBig,
        ChaptHuoDong,
        GangPVPBuid,
        Custom

    }


    //帮助开启引导
    public enum JoinFunctionType
    {
        NpcFound,
        EquipStrong,
        RoleTrain,
        PVPCharlenge,
        PVPWin,
        BettleNormal,
        BettleGoods,
        BuyTili,
        CleanCD,//重置
        ResetGoodLevel,//重置
        QuickBettleGoodLevel,//重置
        QuickBettleLevel//quick
    }
	
	/// <summary>
	/// PVPNormal is 1 here but 2 in BettleType. Casting one enum to the other through int therefore
	/// maps by number, not by name.
	/// </summary>
	public enum LevelType
	{
		NormalLevel,
		PVPNormal,//普通PVP
		ZhenYingKill,//对战镇营
        PVPZhenYing,
        GoodLevel,//装备副本
        RandomLevel,//无间地狱
        BossLevel,//逍遥之门
        PVPFinal,
	}

    //道具类型
    public enum MoneyType
    {
        /// <summary>
        /// Gold is 0 and XiLian is 8. HunYu, at 7, is the only member given a comment.
        /// </summary>
        Gold,
        Money,
        AtkNums,
        Tili,
        TiliBigLevel,
        NaiLi,
        ShengWang,
        HunYu,//魂玉
        XiLian,
    }

    public enum NpcFuctionGameButton
    {
        /// <summary>
        /// PVPTop10 is just a name: its value is 5. The last member, PVPNormal, is 23.
        /// </summary>
        Equip,
        ZhenXing,
        GetParner,
        Train,
        XiuLian,
        PVPTop10,
        ZhenYing,
        LevelGoods,
        LingMai,
        Fabao,
        TaskDay,
        Chat,
        Friends,
        Email,
        EquipMake,
        EquipInlay,
        GemMake,
        SkillLevelUp,
        LevelRandom,
        ParnerLevelUp,
        LevelBoss,
        PVPFinal,
        TaskLevel,
        PVPNormal //移动PVP入口，此类型不添加到npc 显示列表,2014-12-11
    }

    //npc功能
    public enum NpcFunction
    {
        PVP,
        GetParner,
        EquipLevelUp,
        Change
    }

    public enum ParnerLevelAction
    {
        OpenUI,
        LevelUp,
        LevelUpGold
    }

    public enum PlayerListType
    {
        /// <summary>
        /// Each digit suffix equals the member's value: Block0 0, Friends1 1, PlayerNear2 2.
        /// </summary>
        Block0, //黑名单
        Friends1, //好友
        PlayerNear2 //附近的人
    };

    public enum RequestStatus
    {
        /// <summary>
        /// OderID is written as 0, so Start is 1.
        /// </summary>
        OderID = 0,
        Start
    };

    public enum RollGiftsAction
    {
        OpenUI,
        StartRoll
    }

    public enum RankType
    {
        /// <summary>
        /// Money is 0 and FriendsList is 5. FriendsList names a list view rather than a ranking.
        /// </summary>
        Money, //财富榜
        Attack, //历练榜
        PVP, //PVP榜
        Kill, //杀敌榜
        Friends, //好友榜
        FriendsList //好友列表
    }

    public enum SkillUpgradeAction
    {
        OpenUI,
        MoneyUpgrade,
        GoldUpgrade,
    }

    public enum StoneMakeAction
    {
        MakeOne,
        MakeAll,
        MakeOneGold,
        MakeAllGold,
    }


    public enum TWeenFunction
    {
        /// <summary>
        /// Members come in From/To pairs for move, scale and fade, with ShakePosition at 6 having
        /// no pair.
        /// </summary>
        MoveFrom,
        MoveTo,
        ScaleFrom,
        ScaleTo,
        FadeFrom,
        FadeTo,
        ShakePosition,
    }

    public enum TweenTriger
    {
		/// <summary>
		/// OnEnable is 0 and OnDisable is 17. Each combined trigger, such as OnHover at 4, sits
		/// apart from its True/False halves, such as OnHoverTrue 6 and OnHoverFalse 7.
		/// </summary>
		OnEnable,
        WaitNotify,
        OnStart,
        OnClick,
        OnHover, //鼠标悬停+离开
        OnPress, //按下鼠标+鼠标松开
        OnHoverTrue,  //鼠标悬停
        OnHoverFalse,  //鼠标离开
        OnPressTrue,  //按下鼠标
        OnPressFalse,  //鼠标松开
        OnActivate, //勾/取消勾
        OnActivateTrue, //勾
        OnActivateFalse,  //取消勾
        OnDoubleClick,
        OnSelect, //未选中/选中
        OnSelectTrue, //未选中
        OnSelectFalse,  //选中
		OnDisable
    }

    public enum VersionChannel
    {
        /// <summary>
        /// CYY is 0 and every later channel takes the next integer.
        /// </summary>
        CYY,
        SELMELIN,
        TElCOM,
        SELMELIN_MM,
        UC,
        U360,
        DJOY,
        IOS,
        D91,
        PP,
        ITOOS,
        AISI,
        KY,
        XY,
        TBT,
        HM,
        BD,
        WDJ,
        XM,
        PPS,
        OPPO,
        VIVO,
        LX,
        KP,
        HW,
        JL,
        YK,
        MZW,
        YYB,
        BDYX,
        MZ,
        IOS_MSEED,
        ANDROID_MSEED,
        IOS_FACEBOOK,
        ANDROID_FACEBOOK,
        YYC,
        KOP,
        HTC,
        SZLB,
        AZ,
        KG,
        SM,
        SG,
        KW,
        CC,
        JF,
        XMW,
        MMY,
        JDKJ,
        QXZ,
        IPG,
        BDIOS,
        HMIOS,
        DJOYIOS,
        LBIOS,
        CPS,
        CPS1,
        CPS2,
        CPS3,
        UY,
        AF,
        GGG,
        YUH,
        RXY,
        SZJF,
        LLKJ,
        GPYX,
        GPYXIOS,
        QB,
        PYW,
        KDBUS,
        NJMP,
        OW,
        MGW,
        FORGAME,
        DW,
        JHW,
        QQL,
        YLY,
        TTYY,
        YXHY,
        YXHYLTQQ,
        YXHYQNM,
        ANDROID_MOBIZ,
        IOS_MOBIZ,
        LSTY,
        JDKJIOS,
        PG51ZS,
        NAVER,
        GOOGLE_NAVER,
        SYKJ07073,
        EJIE1,
        EJIE2,
        EJIE3,
        EJIE4,
        EJIE5,
        EJIE6,
        EJIE7,
        EJIE8,
        EJIE9,
        EJIE10,
        EJIE11,
        EJIE12,
        EJIE13,
        EJIE14,
        EJIE15,
        EJIE16,
        EJIE17,
        EJIE18,
        EJIE19,
        EJIE20,
        EJIE21,
        EJIE22,
        EJIE23,
        EJIE24,
        EJIE25,
        EJIE26,
        YW,
        SMRHMH,
        SMRHMJ,
        SMRHMHEJ,
        SMRHMJEJ,
        LWQH,
        LWQX,
        SELDERIOIOS,
        SELDERIOANDROID,
        SELDERIOFACEBOOKIOS,
        SELDERIOFACEBOOKANDROID,
        LWWXQQ,
        LWXLQY,

        PYW_NEW,


        ANQV,

        PPTV,
        TEST1,
        //应合 2015-1-25
        YINGHE,
        AY,
        /// <summary>
        /// Adding new channels after this member keeps every existing channel's number unchanged.
        /// </summary>
        ANDROID_DORVAFEN,
    }

    public enum ViewType
    {
        /// <summary>
        /// TypeBlock is 0 and TypePVPTop is 4.
        /// </summary>
        TypeBlock,
        TypeFriends,
        TypeChat,
        TypePVP,
        TypePVPTop
    }

    public enum ZhenYAction
    {
        /// <summary>
        /// Selected, Selected1 and Selected2 are 0, 1 and 2, and OpenUI is last at 4.
        /// </summary>
        Selected,
        Selected1,
        Selected2,
        GetRewards,
        OpenUI

    }
}

namespace Xft
{

    public enum XftEventType 
    {
        /// <summary>
        /// Sound is 0, so it is the default event kind.
        /// </summary>
        Sound,
        CameraShake,
        Light,
        RadialBlur,
        Glow
    }

    public enum BOMBTYPE
    {
        /// <summary>
        /// BOMBTYPE, GAFTTYPE and DIRECTION_TYPE reuse names such as Planar, but they are separate
        /// types. A value of one converts to another only by cast, which keeps the number:
        /// Cylindrical is 2 here but 3 in DIRECTION_TYPE.
        /// </summary>
        Planar,
        Spherical,
        Cylindrical
    }

    public enum BOMBDECAYTYPE
    {
        /// <summary>
        /// None is 0, so an unset decay field means no decay kind is chosen.
        /// </summary>
        None,
        Linear,
        Exponential
    }

    public enum GAFTTYPE
    {
        Planar,
        Spherical
    }

    public enum DIRECTION_TYPE
    {
        Planar,
        Cone,
        Sphere,
        Cylindrical
    }

    /// <summary>
    /// 随着 速度存活时间，自动扩散 
    /// </summary>
    public enum AFFECTORTYPE
    {   
        RotateAffector, //旋转
        UVAffector,     //流动uv
        UVRotAffector,  //裁剪uv
        ScaleAffector,  //大小
        ColorAffector,  //颜色
        GravityAffector,    //重力
        BombAffector,       //冲击波
        AirFieldAffector,   //气场
        JetAffector,    //旋转排斥
        VortexAffector, //旋涡
        TurbulenceAffector, //扰动
    }

    public enum COLLITION_TYPE
    {
        /// <summary>
        /// Sphere is 0 and CollisionLayer is 1.
        /// </summary>
        Sphere, //弹跳
        CollisionLayer //只是图层碰撞
    }

    public enum EMITTYPE
    {
        /// <summary>
        /// POINT is 0, so it is the default emitter shape. Mesh, unlike the others, is not all
        /// capitals.
        /// </summary>
        POINT,
        BOX,
        SPHERE,
        CIRCLE,
        LINE,
        Mesh,
    }

    public enum MAGTYPE
    {
        Fixed,
        Curve
    }

    public enum COLOR_GRADUAL_TYPE
    {
        /// <summary>
        /// CLAMP is 0 and is the default of an unset field.
        /// </summary>
        CLAMP,
        LOOP,
        REVERSE
    }

    /// <summary>
    /// 拖尾开始绘制的位置 
    /// </summary>
    public enum ORIPOINT
    {
        /// <summary>
        /// CENTER is 0, the default start point for a trail.
        /// </summary>
        CENTER, //chongx
        LEFT_UP,    //左上角
        LEFT_BOTTOM,    //左下角
        RIGHT_BOTTOM,   //右下角
        RIGHT_UP,   //右上脚
        BOTTOM_CENTER,  //正下方
        TOP_CENTER,     //正上方
        LEFT_CENTER,    //正左方
        RIGHT_CENTER,   //正右方
    }

    public enum RSTYPE
    {
        /// <summary>
        /// NONE is 0, so an unset field reads as NONE.
        /// </summary>
        NONE,
        SIMPLE,
        CURVE
    }

    public enum STYPE
    {
        BILLBOARD,
        BILLBOARD_SELF,
        XZ
    }

    /// <summary>
    /// All four fields are ushort, so each holds 0 to 65535. Storing an int needs an explicit cast,
    /// and an unchecked cast wraps out-of-range values. A default EanFrame has all four fields at
    /// zero.
    /// </summary>
    public struct EanFrame
    {
        public ushort X;
        public ushort Y;
        public ushort Width;
        public ushort Height;
    }
}
