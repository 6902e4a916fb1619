using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using ProtoGameRespon;
using ProtoGameRequest;
using ProtoItem;

/// <summary>
/// The client's data store. Every reply of the game server goes through DealRespon before the
/// request's own callback runs, so the panels redraw from what is kept here: the player, the team,
/// the bags, chat, marriage, gang and the shop lists. It also holds the local tables read from
/// StreamingAssets/db (items, heroes, equipment, level lists ...), the hand-over values one panel
/// leaves for the next, and the requests that several panels share (battles, collections, mail).
/// </summary>
public class MDBFactory : MonoBehaviour
{
    private static MDBFactory mInstance;

    public static MDBFactory Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("MDBFactory");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<MDBFactory>();
            }
            return mInstance;
        }
    }

    public void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    /// <summary>
    /// Level of the player's own hero (0 before the player data arrived).
    /// </summary>
    public static int PlayerLevel
    {
        get
        {
            if (mInstance == null || mInstance.XiaKePlayer == null)
            {
                return 0;
            }
            return mInstance.XiaKePlayer.Level;
        }
    }

    #region 服务器数据
    public MPlayerInfo PlayerInfo;
    public MPosList TeamList;
    public MBagXiaKe BagXiake;
    public MBagEquip BagEquip;
    public MBagBaoWu BagBaoWu;
    public MBagLipin BagLipin;
    public MBagItemTools BagItems;
    public MBagItemTools BagShopItems;
    public MParnerList ParnerList;
    public MXiaLingInfo[] XiaLingList;
    public MBagSoul BagSoul;
    public MBagPet BagPet;
    public MBagXiakeSpec BagXiakeSpec;
    public MBagEquipAdvance BagEquipAdvance;
    public XiaKeShopList ShopXiaKeList;
    public ChatListInfo listChatRespon;
    public MerryPlayerDetail mMerryPlayerDetail;
    public DailyPayList mDailyPayList;
    public HDFunctionListInfo HDFuctionList;
    public MGangBaseInfo GangBaseInfo;
    public GangMemberList GangMemberList;
    public GameStatusPushInfo GameStatus;
    public StageListInfo StageList = new StageListInfo();
    public MStageBettleInfo StageBettleInfo;
    #endregion

    #region 本地表
    public LvUpInfo LvUpInfo;
    public VIPDataInfo VIPDataInfo;
    public VIPGiftsList VIPGiftsList;
    public GangDataInfo GangData;
    public EquipStrongInfo StrongEquipInfo;
    public EquipXiLianInfo XiLianEquipInfo;

    private Dictionary<int, ItemBaseInfo> dicItemBase = new Dictionary<int, ItemBaseInfo>();
    private Dictionary<int, EquipFullInfo> dicEquipFull = new Dictionary<int, EquipFullInfo>();
    private bool isTableRead = false;
    #endregion

    #region 界面传递的临时数据
    public MXiaKeInfo XiaKeInfoTemp;
    public MXiaLingInfo XiaLingInfoTemp;
    public MEquipInfo EquipInfoTemp;
    public MEquipSuiPian EquipSuiPianInfoTemp;
    public EquipInfo SeeEquipInfoTemp;
    public bool EquipListUpdateTemp = false;
    public int RoleListStageTemp = 0;
    public int TeamPosIdTemp = 0;
    public int LineUpStageTemp = 0;
    public int PanelObjectCheckBoxStage = 0;
    public int IntensifyOrRefineType = 0;
    public string PanelInfoStage = string.Empty;
    public string ImageLookStageTemp = "0_0";
    public int RankTypeTemp = 0;
    public int BuildIDTemp = 0;
    public int ChaptIDCurrent = 1;
    public string currCodeNo = string.Empty;
    public bool isBuyingMonthCard = false;
    public int RobHeartStoneLiftTime = 0;
    public List<MEquipInfo> SelectEquip = new List<MEquipInfo>();
    public List<MXiaKeInfo> SelectXiake = new List<MXiaKeInfo>();
    public List<MXiaKeInfo> SellXiake = new List<MXiaKeInfo>();
    #endregion

    #region 新手引导
    /// <summary>
    /// Tutorial progress: the tutorial being played (its current step is learnIndexCurrent), the
    /// step's panel once it reported itself and the object a panel pointed out as its target.
    /// </summary>
    public class LearnState
    {
        public LearnListInfo learnDataCurrent;
        public GameObject goPanel;
        public GameObject goClick;
    }

    public LearnState LearnCurrentBaseList = new LearnState();

    public LearnInfo LearnCurrentBase
    {
        get
        {
            LearnListInfo list = LearnCurrentBaseList.learnDataCurrent;
            if (list == null || list.LearnList == null || list.learnIndexCurrent >= list.LearnList.Length)
            {
                return null;
            }
            return list.LearnList[list.learnIndexCurrent];
        }
    }
    #endregion

    //-----------------------------------------------------------------------------------------
    #region 玩家
    /// <summary>
    /// The player's own hero: the one in the hero bag marked as main player.
    /// </summary>
    public MXiaKeInfo XiaKePlayer
    {
        get
        {
            if (BagXiake == null)
            {
                return null;
            }
            List<object> list = BagXiake.ListBagXiaKe();
            if (list == null)
            {
                return null;
            }
            foreach (object obj in list)
            {
                MXiaKeInfo xk = obj as MXiaKeInfo;
                if (xk != null && xk.IsMainPlayer)
                {
                    return xk;
                }
            }
            return null;
        }
    }

    public int VipLevel
    {
        get
        {
            return PlayerInfo == null ? 0 : PlayerInfo.VipLevel;
        }
    }

    public bool IsMe(long playerId)
    {
        return playerId == (long)UserConfig.RoleID;
    }

    private int GangTitleMy
    {
        get
        {
            if (PlayerInfo == null || PlayerInfo.GangID <= 0 || GangMemberList == null || GangMemberList.MemberList == null)
            {
                return 0;
            }
            foreach (GangMemberInfo info in GangMemberList.MemberList)
            {
                if (IsMe(info.PlayerID))
                {
                    return info.GangTitleID;
                }
            }
            return 0;
        }
    }

    //帮主
    public bool IsGangBoss
    {
        get { return GangTitleMy == 1; }
    }

    //副帮主
    public bool IsGangBossVP
    {
        get { return GangTitleMy == 2; }
    }

    //普通帮众
    public bool IsGangMember
    {
        get { return GangTitleMy >= 3; }
    }

    /// <summary>
    /// The pay channel sent with the player login and every pay order.
    /// </summary>
    public string GetPayType()
    {
        if (MSysUpdate.IsUseSdk)
        {
            return UserConfig.ChannelName;
        }
        return "playPay";
    }
    #endregion

    //-----------------------------------------------------------------------------------------
    #region 处理服务器返回
    /// <summary>
    /// Applies every payload of a reply (or push) to the store: ProtoRespon.DoUpdate, run by
    /// MSocketService for every reply before the request's callback, so the callback already sees
    /// the new state.
    /// </summary>
    public void DealRespon(ProtoRespon pr)
    {
        if (pr == null)
        {
            return;
        }

        //玩家
        if (pr.PlayerInfo != null)
        {
            PlayerInfo = pr.PlayerInfo;
        }
        if (pr.PosList != null)
        {
            TeamList = pr.PosList;
        }
        //背包
        if (pr.BagXiake != null)
        {
            BagXiake = pr.BagXiake;
            RoleListStageTemp = 1;
        }
        if (pr.XiaLingList != null)
        {
            XiaLingList = pr.XiaLingList;
        }
        if (pr.BagEquip != null)
        {
            // A bag without its fragments keeps the ones held (they come only in SuiPianEquip).
            if (BagEquip != null && pr.BagEquip.ListSuiPian == null) pr.BagEquip.ListSuiPian = BagEquip.ListSuiPian;
            BagEquip = pr.BagEquip;
            EquipListUpdateTemp = true;
        }
        if (pr.SuiPianEquip != null && BagEquip != null)
        {
            BagEquip.ListSuiPian = pr.SuiPianEquip;
        }
        if (pr.BagBaoWu != null)
        {
            BagBaoWu = pr.BagBaoWu;
        }
        if (pr.SuiPianBaowu != null && BagBaoWu != null)
        {
            BagBaoWu.ListSuiPian = pr.SuiPianBaowu;
        }
        if (pr.BagLipin != null)
        {
            BagLipin = pr.BagLipin;
        }
        if (pr.BagItem != null)
        {
            // The shop list (1131) and the bag are both an item list; the command tells them apart.
            if (pr.ProtoCMD == CommandID.ShopGoodsListRequest)
            {
                BagShopItems = pr.BagItem;
            }
            else
            {
                BagItems = pr.BagItem;
            }
        }
        if (pr.BagXiakeSpec != null)
        {
            BagXiakeSpec = pr.BagXiakeSpec;
        }
        if (pr.ParnerList != null)
        {
            ParnerList = pr.ParnerList;
        }
        if (pr.BagSoulRespon != null)
        {
            BagSoul = pr.BagSoulRespon;
        }
        if (pr.MBagPetRespon != null)
        {
            BagPet = pr.MBagPetRespon;
        }
        if (pr.BagEquipAdvaceRespon != null)
        {
            BagEquipAdvance = pr.BagEquipAdvaceRespon;
        }
        //商店侠客
        if (pr.ShopXiakeList != null)
        {
            ShopXiaKeList = pr.ShopXiakeList;
        }
        //关卡
        if (pr.PVEStageList != null)
        {
            StageList.UpdateList(pr.PVEStageList);
            if (pr.PVEStageList.Length == 1 && pr.PVEStageList[0] != null)
            {
                ChaptIDCurrent = pr.PVEStageList[0].ChaptID;
            }
        }
        //聊天
        if (pr.ChatListRespon != null)
        {
            if (listChatRespon == null)
            {
                listChatRespon = new ChatListInfo();
            }
            listChatRespon.UpdateSystemInfo(pr.ChatListRespon);
        }
        if (pr.ChatSystemRespon != null)
        {
            if (listChatRespon == null)
            {
                listChatRespon = new ChatListInfo();
            }
            listChatRespon.UpdateSystemInfo(pr.ChatSystemRespon);
        }
        //婚姻
        if (pr.PlayerDetailRespon != null && IsMe(pr.PlayerDetailRespon.IconInfo != null ? pr.PlayerDetailRespon.IconInfo.PlayerID : 0))
        {
            mMerryPlayerDetail = pr.PlayerDetailRespon;
        }
        //每日充值
        if (pr.DailyPayListRespon != null)
        {
            mDailyPayList = pr.DailyPayListRespon;
        }
        //活动功能
        if (pr.HDFunctionListRespon != null)
        {
            HDFuctionList = pr.HDFunctionListRespon;
        }
        //帮派
        if (pr.GangInfoRespon != null)
        {
            GangBaseInfo = pr.GangInfoRespon;
        }
        if (pr.GangMemberListRespon != null)
        {
            GangMemberList = pr.GangMemberListRespon;
        }
        if (pr.GameStatusPushRespon != null)
        {
            GameStatus = pr.GameStatusPushRespon;
        }
        // The frame shows the player's new figures (after a buy, a use, a battle...).
        if (pr.PlayerInfo != null && UIFactory.Instance != null && UIFactory.Instance.GameFramePanel != null)
        {
            UIFactory.Instance.GameFramePanel.UpdatePlayerInfo();
        }
        // An open equipment or hero list shows the bag as the reply left it (after a sale, a piece taken off...).
        MEquipTab equipTab = pr.BagEquip != null ? FindObjectOfType<MEquipTab>() : null;
        if (equipTab != null)
        {
            equipTab.OnEnable();
        }
        MMyXiaKeTab xiaKeTab = pr.BagXiake != null ? FindObjectOfType<MMyXiaKeTab>() : null;
        if (xiaKeTab != null)
        {
            xiaKeTab.OnEnable();
        }
    }

    /// <summary>
    /// Start reply of an activity battle (1051): the battle to play.
    /// </summary>
    public void DealHuoDongBettleRespon(MPacketRespon pInfo)
    {
        MStageBettleInfo bettleInfo = new MStageBettleInfo();
        bettleInfo.ChaptID = HuoDongStartRequest.MapID;
        if (pInfo.ProtoRespon.PveResultInfo != null && pInfo.ProtoRespon.PveResultInfo.Length > 0)
        {
            bettleInfo.ResultServer = pInfo.ProtoRespon.PveResultInfo[0];
            bettleInfo.BattleDataInfo = bettleInfo.ResultServer.BattleDataInfo;
            bettleInfo.IsWin = bettleInfo.ResultServer.IsWin;
        }
        bettleInfo.LevelUpTip = pInfo.ProtoRespon.LevelUpTip;
        StageBettleInfo = bettleInfo;
        InitBettle(StartBettle, Txt.GetString("HuoDong"), string.Empty);
    }

    /// <summary>
    /// Quick-finish reply of an activity battle: only the result, no battle is played.
    /// </summary>
    public void DealHuoDongBettleFinishRespon(MPacketRespon pInfo)
    {
        MStageBettleInfo bettleInfo = new MStageBettleInfo();
        bettleInfo.ChaptID = HuoDongStartRequest.MapID;
        if (pInfo.ProtoRespon.PveResultInfo != null && pInfo.ProtoRespon.PveResultInfo.Length > 0)
        {
            bettleInfo.ResultServer = pInfo.ProtoRespon.PveResultInfo[0];
            bettleInfo.IsWin = bettleInfo.ResultServer.IsWin;
        }
        bettleInfo.LevelUpTip = pInfo.ProtoRespon.LevelUpTip;
        bettleInfo.IsOnlyShow = true;
        StageBettleInfo = bettleInfo;
    }
    #endregion

    //-----------------------------------------------------------------------------------------
    #region 清理
    /// <summary>
    /// Forgets the player: used when going back to the cover or logging in again.
    /// </summary>
    public void ClearData()
    {
        PlayerInfo = null;
        TeamList = null;
        ShopXiaKeList = null;
        mMerryPlayerDetail = null;
        mDailyPayList = null;
        HDFuctionList = null;
        GangBaseInfo = null;
        GangMemberList = null;
        GameStatus = null;
        StageList = new StageListInfo();
        StageBettleInfo = null;
        XiaKeInfoTemp = null;
        XiaLingInfoTemp = null;
        EquipInfoTemp = null;
        EquipSuiPianInfoTemp = null;
        SeeEquipInfoTemp = null;
        currCodeNo = string.Empty;
        isBuyingMonthCard = false;
        LearnCurrentBaseList = new LearnState();
        ClearChatData();
    }

    /// <summary>
    /// Empties the bags before the player data is asked for again (reconnect, new login).
    /// </summary>
    public void ClearBagData()
    {
        BagXiake = null;
        BagEquip = null;
        BagBaoWu = null;
        BagLipin = null;
        BagItems = null;
        BagShopItems = null;
        ParnerList = null;
        XiaLingList = null;
        BagSoul = null;
        BagPet = null;
        BagXiakeSpec = null;
        BagEquipAdvance = null;
        SelectEquip.Clear();
        SelectXiake.Clear();
        SellXiake.Clear();
    }

    public void ClearChatData()
    {
        listChatRespon = null;
    }
    #endregion

    //-----------------------------------------------------------------------------------------
    #region 背包查询
    public MXiaKeInfo GetXiaKeByUID(long uuid)
    {
        if (BagXiake == null)
        {
            return null;
        }
        foreach (object obj in BagXiake.ListBagXiaKe())
        {
            MXiaKeInfo xk = obj as MXiaKeInfo;
            if (xk != null && xk.UUID == uuid)
            {
                return xk;
            }
        }
        return null;
    }

    public MEquipInfo GetEquipByUID(long uuid)
    {
        if (BagEquip == null)
        {
            return null;
        }
        foreach (object obj in BagEquip.ListBagEquip())
        {
            MEquipInfo eq = obj as MEquipInfo;
            if (eq != null && eq.UUID == uuid)
            {
                return eq;
            }
        }
        return null;
    }

    /// <summary>
    /// How many of an item the tool bag holds.
    /// </summary>
    public int GetItemNumsBag(int idItem)
    {
        int nums = 0;
        if (BagItems == null || BagItems.ListItemBag == null)
        {
            return nums;
        }
        foreach (object obj in BagItems.ListItemBag)
        {
            MItemToolsInfo info = obj as MItemToolsInfo;
            if (info != null && info.IDItem == idItem)
            {
                nums += info.Nums;
            }
        }
        return nums;
    }

    /// <summary>
    /// Which upgrade tips an equipment shows: strengthen while it is below its level cap and the
    /// player's level, refine once the player reached the refine level (19).
    /// </summary>
    public MEquipInfoStatus GetEquipStatus(MEquipInfo equipInfo)
    {
        if (equipInfo == null)
        {
            return null;
        }
        MEquipInfoStatus status = new MEquipInfoStatus();
        status.IsStrStatus = equipInfo.Level < equipInfo.LevelMax && equipInfo.Level < PlayerLevel;
        status.IsBigStatus = PlayerLevel >= 19 && equipInfo.PosID > 0;
        return status;
    }
    #endregion

    //-----------------------------------------------------------------------------------------
    #region 本地表查询
    public ItemBaseInfo GetItemBase(int id)
    {
        ItemBaseInfo item;
        if (dicItemBase.TryGetValue(id, out item))
        {
            return item;
        }
        return null;
    }

    public XiaKeBaseInfo GetXiakeBaseInfo(int id)
    {
        return GetItemBase(id) as XiaKeBaseInfo;
    }

    public XiaKeBaseInfo GetXiakeInfo(int id)
    {
        return GetXiakeBaseInfo(id);
    }

    public string GetXiakeName(int id)
    {
        XiaKeBaseInfo info = GetXiakeBaseInfo(id);
        return info == null ? string.Empty : info.Name;
    }

    public EquipInfo GetEquipInfo(int id)
    {
        return GetItemBase(id) as EquipInfo;
    }

    public EquipFullInfo GetEquipFullInfo(int id)
    {
        EquipFullInfo info;
        if (dicEquipFull.TryGetValue(id, out info))
        {
            return info;
        }
        return null;
    }

    public BaoWuInfo GetBaowuInfo(int id)
    {
        return GetItemBase(id) as BaoWuInfo;
    }

    public SkillInfo GetSkillInfo(int id)
    {
        return GetItemBase(SkillKey(id)) as SkillInfo;
    }

    public TianFuInfo GetTianfuInfo(int id)
    {
        return GetItemBase(TianfuKey(id)) as TianFuInfo;
    }

    public PeiYuanInfo GetPeiyuanInfo(int id)
    {
        return GetItemBase(PeiyuanKey(id)) as PeiYuanInfo;
    }

    public BuffInfo GetBuffInfo(int id)
    {
        return GetItemBase(BuffKey(id)) as BuffInfo;
    }

    public ItemBagInfo GetItemBagInfo(int id)
    {
        return GetItemBase(id) as ItemBagInfo;
    }

    /// <summary>
    /// Level of a couple's "XiaLv" bond from its fate value level index (1-based, as shown).
    /// </summary>
    public int GetXiaLvLevel(int level)
    {
        return level < 0 ? 0 : level;
    }

    // Skills, talents, pairings and buffs number from 1 like the items do, so each table is kept
    // under its own key range in the shared item dictionary.
    private const int KeySkill = 100000000;
    private const int KeyTianfu = 200000000;
    private const int KeyPeiyuan = 300000000;
    private const int KeyBuff = 400000000;

    private static int SkillKey(int id) { return KeySkill + id; }
    private static int TianfuKey(int id) { return KeyTianfu + id; }
    private static int PeiyuanKey(int id) { return KeyPeiyuan + id; }
    private static int BuffKey(int id) { return KeyBuff + id; }

    private static readonly string[] NumChn = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

    /// <summary>
    /// Writes a number in Chinese numerals, e.g. "12" as "十二", "25" as "二十五".
    /// </summary>
    public string NumToChn(string num)
    {
        int value;
        if (!int.TryParse(num, out value) || value < 0 || value >= 100)
        {
            return num;
        }
        if (value < 10)
        {
            return NumChn[value];
        }
        int ten = value / 10;
        int one = value % 10;
        string s = (ten == 1 ? string.Empty : NumChn[ten]) + "十";
        if (one > 0)
        {
            s += NumChn[one];
        }
        return s;
    }
    #endregion

    //-----------------------------------------------------------------------------------------
    #region 读取本地表
    /// <summary>
    /// Reads the local tables (items, heroes, equipment, skills ... and the level, VIP and gang
    /// settings) from StreamingAssets/db once, then calls done.
    /// </summary>
    public void InitPlayerData(Action done)
    {
        if (isTableRead)
        {
            if (done != null) done();
            return;
        }
        StartCoroutine(ReadTables(done));
    }

    private IEnumerator ReadTables(Action done)
    {
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/xiake.db", delegate(byte[] data) { AddItemTable<XiaKeBaseInfo>(data, 0); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/equip.db", delegate(byte[] data) { AddItemTable<EquipInfo>(data, 0); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/baowu.db", delegate(byte[] data) { AddItemTable<BaoWuInfo>(data, 0); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/item-bag.db", delegate(byte[] data) { AddItemTable<ItemBagInfo>(data, 0); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/item-lipin.db", delegate(byte[] data) { AddItemTable<ItemLiPinInfo>(data, 0); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/xiake-suipian.db", delegate(byte[] data) { AddItemTable<ItemXiaLingInfo>(data, 0); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/baowu-suipian.db", delegate(byte[] data) { AddItemTable<ItemBaoWuSuiPianInfo>(data, 0); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/equip-suipian.db", delegate(byte[] data) { AddItemTable<ItemEqpSuiPianInfo>(data, 0); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/skill.db", delegate(byte[] data) { AddItemTable<SkillInfo>(data, KeySkill); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/tianfu.db", delegate(byte[] data) { AddItemTable<TianFuInfo>(data, KeyTianfu); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/peiyuan.db", delegate(byte[] data) { AddItemTable<PeiYuanInfo>(data, KeyPeiyuan); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/buff.db", delegate(byte[] data) { AddItemTable<BuffInfo>(data, KeyBuff); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/equipfull.db", DealEquipFullData));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/lvup.db", delegate(byte[] data) { LvUpInfo = MFile.ReadAsObject<LvUpInfo>(data); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/vip.db", delegate(byte[] data) { VIPDataInfo = MFile.ReadAsObject<VIPDataInfo>(data); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/vipgifts.db", delegate(byte[] data) { VIPGiftsList = MFile.ReadAsObject<VIPGiftsList>(data); }));
        yield return StartCoroutine(MFile.ReadFileFromStreamAsset("db/gang.db", delegate(byte[] data) { GangData = MFile.ReadAsObject<GangDataInfo>(data); }));
        isTableRead = true;
        if (done != null) done();
    }

    /// <summary>
    /// Reads a table in TestLoadObj's layout: an Int16 count, then for each record an Int16
    /// length and its protobuf bytes.
    /// </summary>
    public static List<T> ReadTable<T>(byte[] data)
    {
        List<T> list = new List<T>();
        MemoryStream ms = new MemoryStream(data);
        MBinaryReader br = new MBinaryReader(ms);
        int numsdata = (int)br.ReadShort();
        for (int i = 0; i < numsdata; i++)
        {
            int numGetData = (int)br.ReadShort();
            byte[] item = new byte[numGetData];
            br.Read(item, 0, numGetData);
            list.Add(MFile.ReadAsObject<T>(item));
        }
        br.Close();
        ms.Close();
        return list;
    }

    private void AddItemTable<T>(byte[] data, int keyBase) where T : ItemBaseInfo
    {
        foreach (T item in ReadTable<T>(data))
        {
            dicItemBase[keyBase + item.ID] = item;
        }
    }

    private void DealEquipFullData(byte[] data)
    {
        foreach (EquipFullInfo item in ReadTable<EquipFullInfo>(data))
        {
            dicEquipFull[item.ID] = item;
        }
    }

    /// <summary>
    /// Reads a file of StreamingAssets (e.g. "db/xialvlevel.db") and hands its bytes to readDeal.
    /// </summary>
    public void ReadFileObj(NetEvent.WWWReadDelegate readDeal, string dbFile)
    {
        StartCoroutine(MFile.ReadFileFromStreamAsset(dbFile, readDeal));
    }

    /// <summary>
    /// The level list of a chapter, "db/level/lvlist-N"; chapter -1 is the first (story) level.
    /// </summary>
    public void ReadLevelList(int chaptID, Action<LevelList> deal)
    {
        string fName = "db/level/lvlist-" + (chaptID < 0 ? "first" : chaptID.ToString());
        StartCoroutine(MFile.ReadFileFromStreamAsset(fName, delegate(byte[] data)
        {
            LevelList levelList = MFile.ReadAsObject<LevelList>(data);
            if (deal != null) deal(levelList);
        }));
    }

    /// <summary>
    /// Strengthen values of an equipment ("db/eqp/eqps-ID") into StrongEquipInfo, then done.
    /// Without an equipment the table is cleared.
    /// </summary>
    public void ReadEquipStrongInfo(EquipInfo equip, Action done)
    {
        if (equip == null)
        {
            StrongEquipInfo = null;
            if (done != null) done();
            return;
        }
        StartCoroutine(MFile.ReadFileFromStreamAsset("db/eqp/eqps-" + equip.ID, delegate(byte[] data)
        {
            StrongEquipInfo = MFile.ReadAsObject<EquipStrongInfo>(data);
            if (done != null) done();
        }));
    }

    /// <summary>
    /// Refine ranges of an equipment ("db/eqp/eqpbs-XiLianNeedID") into XiLianEquipInfo, then done.
    /// </summary>
    public void ReadEquipXiLianInfo(EquipInfo equip, Action done)
    {
        if (equip == null)
        {
            XiLianEquipInfo = null;
            if (done != null) done();
            return;
        }
        StartCoroutine(MFile.ReadFileFromStreamAsset("db/eqp/eqpbs-" + equip.XiLianNeedID, delegate(byte[] data)
        {
            XiLianEquipInfo = MFile.ReadAsObject<EquipXiLianInfo>(data);
            if (done != null) done();
        }));
    }
    #endregion

    //-----------------------------------------------------------------------------------------
    #region 请求
    private LevelInfo levelBettle;

    /// <summary>
    /// Fights a stage once (1008): the reply carries the battle, which is then played.
    /// </summary>
    public void RequestBettle(LevelInfo lvInfo, MUIStageLevelPanel panel, int nums)
    {
        levelBettle = lvInfo;
        PVEStageStartRequest req = new PVEStageStartRequest();
        req.LevelID = lvInfo.ID;
        req.LevelDiff = lvInfo.LevelDiffIndex;
        req.Nums = nums;
        req.IsQuickFinish = false;
        req.ProtoCMD = CommandID.GetPVEResult;
        MSocketService.Instance.SendProBuf(req, DealBettleRespon);
    }

    /// <summary>
    /// Sweeps a stage nums times (1008, quick finish): no battle, the rewards are shown and the
    /// result goes back to the open panels as a battle's does.
    /// </summary>
    public void RequestBettleFinish(LevelInfo lvInfo, MUIStageLevelPanel panel, int nums)
    {
        levelBettle = lvInfo;
        PVEStageStartRequest req = new PVEStageStartRequest();
        req.LevelID = lvInfo.ID;
        req.LevelDiff = lvInfo.LevelDiffIndex;
        req.Nums = nums;
        req.IsQuickFinish = true;
        req.ProtoCMD = CommandID.GetPVEResult;
        MSocketService.Instance.SendProBuf(req, DealBettleFinishRespon);
    }

    private void DealBettleRespon(MPacketRespon pInfo)
    {
        UIFactory.Instance.HiddenWaitBar();
        if (pInfo.ProtoRespon.IsRetError || pInfo.ProtoRespon.PveResultInfo == null || pInfo.ProtoRespon.PveResultInfo.Length == 0)
        {
            return;
        }
        PveStageResult result = pInfo.ProtoRespon.PveResultInfo[0];
        MStageBettleInfo bettleInfo = new MStageBettleInfo();
        bettleInfo.Init(levelBettle, levelBettle.LevelDiffIndex);
        bettleInfo.ChaptID = ChaptIDCurrent;
        bettleInfo.ResultServer = result;
        bettleInfo.BattleDataInfo = result.BattleDataInfo;
        bettleInfo.IsWin = result.IsWin;
        bettleInfo.LevelUpTip = pInfo.ProtoRespon.LevelUpTip;
        StageBettleInfo = bettleInfo;
        InitBettle(StartBettle, levelBettle.Name, string.Empty);
    }

    private void DealBettleFinishRespon(MPacketRespon pInfo)
    {
        UIFactory.Instance.HiddenWaitBar();
        if (pInfo.ProtoRespon.IsRetError || pInfo.ProtoRespon.PveResultInfo == null)
        {
            return;
        }
        MStageBettleInfo bettleInfo = new MStageBettleInfo();
        bettleInfo.Init(levelBettle, levelBettle.LevelDiffIndex);
        bettleInfo.ChaptID = ChaptIDCurrent;
        if (pInfo.ProtoRespon.PveResultInfo.Length > 0)
        {
            bettleInfo.ResultServer = pInfo.ProtoRespon.PveResultInfo[0];
            bettleInfo.IsWin = bettleInfo.ResultServer.IsWin;
        }
        bettleInfo.LevelUpTip = pInfo.ProtoRespon.LevelUpTip;
        bettleInfo.IsOnlyShow = true;
        StageBettleInfo = bettleInfo;
        UIFactory.Instance.FloatTipOk("PVEFinishOk", true);
        UIFactory.Instance.BackToFromPVEBettle(bettleInfo.IsWin);
    }

    /// <summary>
    /// Asks for a recorded battle (1106) and plays it.
    /// </summary>
    public void RequestBettleReplay(string uuidReplay)
    {
        BettleReplayRequest req = new BettleReplayRequest();
        req.UUIDReplay = uuidReplay;
        req.TypeReplay = 0;
        req.ProtoCMD = CommandID.BettleReplayRequest;
        MSocketService.Instance.SendProBuf(req, DealBettleReplay);
    }

    private void DealBettleReplay(MPacketRespon pInfo)
    {
        UIFactory.Instance.HiddenWaitBar();
        BettleReplayResult replay = pInfo.ProtoRespon.BettleReplayResultRespon;
        if (replay == null || replay.BattleDataInfo == null)
        {
            return;
        }
        MStageBettleInfo bettleInfo = new MStageBettleInfo();
        bettleInfo.BattleDataInfo = replay.BattleDataInfo;
        bettleInfo.IsOnlyShow = true;
        StageBettleInfo = bettleInfo;
        InitBettle(StartBettle, Txt.GetString("BettleReplay"), string.Empty);
    }

    private NetEvent.LoadPanelHiddenDelegate dealBettleLoaded;

    /// <summary>
    /// Shows the loading screen for a battle; when it hides, onLoaded runs (usually StartBettle).
    /// </summary>
    public void InitBettle(NetEvent.LoadPanelHiddenDelegate onLoaded, string sTitle, string sIcon)
    {
        dealBettleLoaded = onLoaded;
        UIFactory.Instance.ShowLoading(sTitle, sIcon, BettleLoaded);
    }

    private void BettleLoaded()
    {
        NetEvent.LoadPanelHiddenDelegate deal = dealBettleLoaded;
        dealBettleLoaded = null;
        if (deal != null) deal();
    }

    /// <summary>
    /// Plays StageBettleInfo.
    /// </summary>
    public void StartBettle()
    {
        if (StageBettleInfo == null)
        {
            UIFactory.Instance.HiddenLoading();
            return;
        }
        Game.Instance.StartBattle();
    }

    /// <summary>
    /// The collection book of one kind (1 heroes, 2 equipment, 3 treasures) and page (1068).
    /// </summary>
    public void ViewItemCollection(int typeMain, int typeSub, Action<List<CollectionList>> deal)
    {
        CollectInfoRequest req = new CollectInfoRequest();
        req.TypeIDMain = typeMain;
        req.TypeIDSub = typeSub;
        req.ProtoCMD = CommandID.CollectInfoRequest;
        MSocketService.Instance.SendProBuf(req, delegate(MPacketRespon pInfo)
        {
            UIFactory.Instance.HiddenWaitBar();
            List<CollectionList> list = new List<CollectionList>();
            CollectInfo info = pInfo.ProtoRespon.CollectInfoRespon;
            if (info != null && info.ListCollection != null)
            {
                list.AddRange(info.ListCollection);
            }
            if (deal != null) deal(list);
        });
    }

    private long idFriendAdd;
    private string nameFriendAdd;
    private NetEvent.DealProtoRespon dealFriendAdd;

    /// <summary>
    /// Asks the player to confirm, then sends the friend request (1064, action 1 = add).
    /// </summary>
    public void AlertRequestAddFriend(NetEvent.DealProtoRespon deal, long idPlayer, string namePlayer)
    {
        dealFriendAdd = deal;
        idFriendAdd = idPlayer;
        nameFriendAdd = namePlayer;
        UIFactory.Instance.AlertConfirmInfo(Txt.GetString("FriendAdd0"), Txt.GetString("FriendAdd1") + namePlayer, Txt.GetString("Confirm"), Txt.GetString("Cancel"), ConfirmAddFriend);
    }

    private void ConfirmAddFriend()
    {
        MSocketService.Instance.SendFriendOperationRequest(idFriendAdd, 1, nameFriendAdd, string.Empty, dealFriendAdd);
    }

    /// <summary>
    /// Opens the mail writer addressed to a player.
    /// </summary>
    public void SendMail(long idPlayer, string namePlayer)
    {
        GameObject goPanel = UIFactory.Instance.InitPanel("PanelNewMail", false);
        if (goPanel == null)
        {
            return;
        }
        UINewMail mail = goPanel.GetComponentInChildren<UINewMail>();
        if (mail != null)
        {
            MRoleInfo role = new MRoleInfo();
            role.ID = (int)idPlayer;
            role.Name = namePlayer;
            mail.RoleSelected(role);
        }
    }
    #endregion

    //-----------------------------------------------------------------------------------------
    #region 新手引导
    /// <summary>
    /// On entering the game: a tutorial already running shows its step again; otherwise the first
    /// tutorial of db/learn.db that UserConfig does not record as done for this role starts.
    /// </summary>
    public void UpdateLearnInfo()
    {
        if (LearnCurrentBaseList.learnDataCurrent != null)
        {
            ShowLearnStep();
            return;
        }
        ReadFileObj(DealLearnData, "db/learn.db");
    }

    private void DealLearnData(byte[] data)
    {
        foreach (LearnListInfo list in ReadTable<LearnListInfo>(data))
        {
            if (!UserConfig.IsLearnOver(list.Name, list.ID))
            {
                StartLearn(list);
                return;
            }
        }
    }

    /// <summary>
    /// Starts a tutorial at its first step and shows it.
    /// </summary>
    public void StartLearn(LearnListInfo listInfo)
    {
        LearnState st = LearnCurrentBaseList;
        st.learnDataCurrent = listInfo;
        listInfo.learnIndexCurrent = 0;
        st.goPanel = null;
        st.goClick = null;
        UICamera.onClick -= OnLearnClick;
        UICamera.onClick += OnLearnClick;
        ShowLearnStep();
    }

    /// <summary>
    /// Shows the current step in the tip (closed when the tutorial is over). A step that needs
    /// the main panel waits until it opens.
    /// </summary>
    public void ShowLearnStep()
    {
        LearnInfo step = LearnCurrentBase;
        MUIGameFramePanel frame = UIFactory.Instance.GameFramePanel;
        if (step == null || (step.IsNeedMainPanel && (frame == null || !frame.IsMainPanelShow)))
        {
            UIFactory.Instance.DestoryPanel(UIFactory.PanelNewFucntionTip);
            if (step != null)
            {
                UIFactory.Instance.AddEventDeleg(UIFactory.PanelGameMain, ShowLearnStep);
            }
            return;
        }
        UIFactory.Instance.ShowNewFucntionTip(LearnCurrentBaseList.learnDataCurrent.Name, step.Desc, ShowLearnStep);
    }

    public bool IsPanelLearn()
    {
        return LearnCurrentBase != null;
    }

    /// <summary>
    /// True when goPanel is the current step's panel; the step then goes on there.
    /// </summary>
    public bool CheckPanelLearn(GameObject goPanel)
    {
        LearnInfo step = LearnCurrentBase;
        if (step == null || goPanel == null || goPanel.name != step.PanelName)
        {
            return false;
        }
        LearnCurrentBaseList.goPanel = goPanel;
        return true;
    }

    /// <summary>
    /// A panel points out the object the current step wants clicked: taken when it lies in the
    /// step's panel and bears one of the step's names (any name when the step names none).
    /// </summary>
    public bool CheckLearnClick(GameObject goClick)
    {
        LearnInfo step = LearnCurrentBase;
        if (step == null || goClick == null || (step.ClickName != null && step.ClickName.Length > 0 && Array.IndexOf(step.ClickName, goClick.name) < 0)
            || !CheckPanelLearn(FindLearnPanel(goClick, step.PanelName)))
        {
            return false;
        }
        LearnCurrentBaseList.goClick = goClick;
        return true;
    }

    /// <summary>
    /// The step's panel has reached it: a step with nothing to click is done there.
    /// </summary>
    public bool UpdateLearnBaseNext(GameObject goPanel)
    {
        if (!CheckPanelLearn(goPanel))
        {
            return false;
        }
        LearnInfo step = LearnCurrentBase;
        if ((step.ClickName == null || step.ClickName.Length == 0) && LearnCurrentBaseList.goClick == null)
        {
            LearnMoveNext();
            ShowLearnStep();
        }
        return true;
    }

    /// <summary>
    /// The panel of the current step (one that reported itself) finished its part of it.
    /// </summary>
    public void UpdateLearnNext()
    {
        if (LearnCurrentBase == null || LearnCurrentBaseList.goPanel == null)
        {
            return;
        }
        LearnMoveNext();
        ShowLearnStep();
    }

    /// <summary>
    /// Goes to the next step; after the last one the tutorial is recorded as done for this role.
    /// </summary>
    public void LearnMoveNext()
    {
        LearnState st = LearnCurrentBaseList;
        LearnListInfo list = st.learnDataCurrent;
        if (list == null)
        {
            return;
        }
        list.learnIndexCurrent++;
        st.goPanel = null;
        st.goClick = null;
        if (LearnCurrentBase == null)
        {
            st.learnDataCurrent = null;
            UICamera.onClick -= OnLearnClick;
            UserConfig.UpdateLearnSpec(list.Name, list.ID);
        }
    }

    /// <summary>
    /// Every click: the step's target (the object its panel pointed out, else an object of one of
    /// the step's names inside the step's panel) moves the step on.
    /// </summary>
    private void OnLearnClick(GameObject go)
    {
        LearnInfo step = LearnCurrentBase;
        if (step == null || go == null)
        {
            return;
        }
        GameObject goClick = LearnCurrentBaseList.goClick;
        bool isTarget = goClick != null ? go == goClick
            : step.ClickName != null && Array.IndexOf(step.ClickName, go.name) >= 0 && FindLearnPanel(go, step.PanelName) != null;
        if (isTarget)
        {
            LearnMoveNext();
            ShowLearnStep();
        }
    }

    /// <summary>
    /// go or the first of its parents named sPanel.
    /// </summary>
    private static GameObject FindLearnPanel(GameObject go, string sPanel)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            if (t.name == sPanel)
            {
                return t.gameObject;
            }
        }
        return null;
    }

    public void OnDestroy()
    {
        UICamera.onClick -= OnLearnClick;
    }
    #endregion

    //-----------------------------------------------------------------------------------------
    /// <summary>
    /// The stage lists of the chapters the server sent (1035), by chapter. A stage sent again keeps
    /// the table record (db/level) its previous copy had.
    /// </summary>
    public class StageListInfo
    {
        private Dictionary<int, PVEStagetList> dicChapt = new Dictionary<int, PVEStagetList>();

        public void UpdateList(PVEStagetList[] lists)
        {
            foreach (PVEStagetList list in lists)
            {
                if (list != null)
                {
                    PVEStagetList old;
                    if (dicChapt.TryGetValue(list.ChaptID, out old) && list.StageList != null)
                    {
                        foreach (PveStageInfo stage in list.StageList)
                        {
                            PveStageInfo before = old.GetStageInfo(stage.StageID);
                            if (before != null && stage.StageInfo == null) stage.StageInfo = before.StageInfo;
                        }
                    }
                    dicChapt[list.ChaptID] = list;
                }
            }
        }

        public PveStageInfo GetStageInfo(int chaptID, int stageID)
        {
            PVEStagetList list;
            if (!dicChapt.TryGetValue(chaptID, out list) || list.StageList == null)
            {
                return null;
            }
            return list.GetStageInfo(stageID);
        }
    }
}
