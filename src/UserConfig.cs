/*
 * Holds static client state for the session and the device: account and server selection, role
 * currencies and stamina, VIP thresholds, learned entries, connection addresses, and sound and
 * display switches. Values arrive either from network packets or from MPrefs. The
 * MBinaryReader-based Update methods read packets in stream order and also raise UI refresh flags
 * and optional floating tips. Init reads MPrefs at startup, the Save methods write values back,
 * and CommitSave flushes them. In SDK mode the account fields are not loaded from MPrefs, and
 * NickName comes from the SDK login info.
 */
using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// 用户登陆配置文件接受类，以及其他平台基础信息
/// </summary>
public class UserConfig
{
    /// <summary>
    /// Reference UI height that ScaleHSys divides the screen height by.
    /// </summary>
    public const float ScreenHeight = 800f;			//最功界面高度  
    public const float ScreenWidth = 480f;			//最大界面宽度
    public static string Version = "1.0.0";         //版本号  泰国用
    public static string ResVersion = "1";          //资源版本号

    //------泰国手机打包配置-----------------------------------------------
    private const string DeviceIOS = "ios";
    private const string DeviceAppStore = "appstore";
    private const string DeviceAndroid = "android";

    /// <summary>
    /// Login info handed over by the SDK; null means there is no SDK login, which IsGetUUID,
    /// NickName and ClearUUID rely on.
    /// </summary>
    public static GameEvent.LoginInfo UUIDSdk;

    public const string SMSTarget = "106588992";
    public const string CpID = "YOUR_CP_ID";
    public const string CpServiceID = "YOUR_CP_SERVICE_ID";
    public const byte UserListMax = 10;
    /// <summary>
    /// MPrefs keys for the saved account; Init and SaveAccountInfo must use the same keys or the
    /// saved account is not found.
    /// </summary>
    public const string UserKeyPrefs = "UserName";
    public const string UserPwdKeyPrefs = "UserPwd";
    public static string ZYPositionName;			//阵位名称

    public static bool IsInGame = false;
    public static bool IsFirstLogin = false;

    /* 身上携带的货币信息,以及体力相关 */
    private static short iGoldNumsPrice;//号仓库一格赌价格

    private static bool isFirstEnterMap;		//是否为进入该地图场景的第一次，

    //接口数据注意下 jar解析---------------数据接受变量-------------------------------
    private static int iGoldScore = 0;
    public static int GoldScore;
    private static int iMoney = 0;				//身上金钱
    public static int Gold = 0;					//黄金
    private static int iLinYun = 0;				//灵韵(竞技点)

    private static short sTili = 0;
    private static short sTiliMax = 0;
    private static byte bMapIdCurrent = 0;
    private static byte bZhenYingID = 0;
    private static int iShengWang = 0;			//声望
    private static int iUserID = 0;				//唯一ID号
    //------------------------------------------------------------------------用户VIP数值
    private static int iGoldSum = 0;				//黄金总额
    /// <summary>
    /// Cumulative gold needed for each VIP level, filled by UpdateVIP. The VIP getters treat it as
    /// ascending thresholds and read it directly, so UpdateVIP must have run before VipLevel,
    /// GoldVipCurrent, GoldVipNext or AddGold are used.
    /// </summary>
    private static int[] iVipGoldNeed;				//vip 对应等级的总额

    /* 账户信息,以及本机信息 */
    public static MServerInfo serverCurrent;//当前的服务器信息
    public static string UserName = string.Empty;//用户昵称
    public static string UserPwd = string.Empty;//用户名
    public static string RoleName = string.Empty;
    public static short ServerID = -1;
    public static string ServerName = string.Empty;
    public static int IconVersion = 0;
    /// <summary>
    /// Learned entries kept as one string of sProfebs_id items joined with no separator. The string
    /// is saved per role under a key made of RoleID followed by LearnSpec.
    /// </summary>
    private static string LearnSpec;			//已经学习过的taollua

    private static string sClientId = "YOUR_CLIENT_ID";  //机器位置ID
    private static string sDeviceId = "android";  //机器位置ID

    #region----------公共接口
    /// <summary> 屏幕高度相对界面高度的缩放比例 </summary>
    public static float ScaleHSys
    {
        get
        {
            // Example: a 1600-pixel-high screen gives 2.0. The division is done in float because
            // ScreenHeight is a float constant.
            return Screen.height / ScreenHeight;
        }
    }

    public static string ChannelID
    {
        get
        {
            // Same text as ChannelName, the string form of SelmelinUI.BVersion.
            return ChannelName;
        }
    }

    public static string PhoneNumber
    {
        get
        {
            // Read from and written to MPrefs on every access. The setter does not flush, so the
            // value persists only after a later CommitSave.
            return MPrefs.GetString("PhoneNumber", string.Empty);
        }
        set
        {
            MPrefs.SetString("PhoneNumber", value);
        }
    }

    public static string DeviceType
    {
        get
        {
            // The OSX editor counts as iOS, so editor runs on a Mac take the iOS path; every other
            // platform reports android.
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
            {
                return DeviceIOS;
            }
            return DeviceAndroid;
        }
    }

    public static string ChannelName
    {
        get
        {
            return SelmelinUI.BVersion.ToString();
        }
    }

    public static string ChannelName_DORVAFEN
    {
        get
        {
            return UIPropties.VersionChannel.ANDROID_DORVAFEN.ToString();
        }
    }

    public static string ChannelName_FACEBOOK
    {
        get
        {
            return UIPropties.VersionChannel.SELDERIOFACEBOOKANDROID.ToString();
        }
    }

    public static string ChannelName_MSEED
    {
        get
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
            {
                return UIPropties.VersionChannel.IOS_MSEED.ToString();
            }
            return UIPropties.VersionChannel.ANDROID_MSEED.ToString();
        }
    }

    public static string UserName_MSEED
    {
        get
        {
            // Kept only in MPrefs and empty until set. This setter writes without flushing, unlike
            // the _DORVAFEN and _FACEBOOK setters.
            return MPrefs.GetString("UserName_MSEED", string.Empty);
        }
        set
        {
            MPrefs.SetString("UserName_MSEED", value);
        }
    }

    public static string UserPwd_MSEED
    {
        get
        {
            return MPrefs.GetString("UserPwd_MSEED", string.Empty);
        }
        set
        {
            MPrefs.SetString("UserPwd_MSEED", value);
        }
    }

    public static string model
    {
        get
        {
            return "THAI Android";
        }
    }

    public static string imei
    {
        get
        {
            return "THAI Android";
        }
    }

    /// <summary> 清除一些 SDK 登录过来的缓存信息 </summary>
    public static void ClearUUID()
    {
        UUIDSdk = null;
        // Account fields are cleared only in SDK mode, the same mode in which Init skips loading
        // them from MPrefs.
        if (MSysUpdate.IsUseSdk)
        {
            UserName = string.Empty;
            UserPwd = string.Empty;
            ServerID = -1;
            ServerName = string.Empty;
            RoleID = 0;
            RoleName = string.Empty;
        }
    }

    /// <summary> 获取是否已经获取了SDK UUID </summary>
    public static bool IsGetUUID
    {
        get
        {
            return !(UUIDSdk == null);
        }
    }

    /// <summary> 获取当前的支付ID </summary>
    /// <returns></returns>
    public static string GetPayCode(string payCode)
    {
        // Concatenates a fixed prefix, CpID, CpServiceID, the given payCode and a fixed block. It
        // then appends the current role ID, ServerID and ChannelID, each passed through
        // MNGUITools.GetSendCode with 10, 3 and 3. MRoleInfo.RoleCurrent must be set before
        // calling.
        string sPay = "12" + CpID + CpServiceID + payCode + "1850000000000000000000" + MNGUITools.GetSendCode(MRoleInfo.RoleCurrent.ID.ToString(), 10) + MNGUITools.GetSendCode(ServerID.ToString(), 3) + MNGUITools.GetSendCode(ChannelID, 3);
        return sPay;
    }

    #region----------------------玩家数据持久化

    /// <summary>阵营ID</summary>
    public static byte ZhenYingID
    {
        get { return bZhenYingID; }
        set { bZhenYingID = value; }
    }

    /// <summary>
    /// 获取官衔阵营名称
    /// </summary>
    public static string GetJunXian(int id)
    {
        // For example, id 3 gives junxian3.
        return "junxian" + id;
    }

    //-------------------------金币数值
    /// <summary>
    /// 获取或设置 金币单价
    /// </summary>
    public static short GoldNumsPrice
    {
        get { return iGoldNumsPrice; }
        set { iGoldNumsPrice = value; }
    }
    #endregion

    #region----------本地化数据流
    public static bool IsFirstEnter
    {
        get { return isFirstEnterMap; }
        set { isFirstEnterMap = value; }
    }

    public static void Init()
    {
        MDebug.Log("Read System config-----------------------------");
        // Saved account fields are loaded only outside SDK mode. The -1 defaults for ServerID and
        // RoleID make IsLoginServerLast and IsCreatPlayer false when nothing was saved.
        if (!MSysUpdate.IsUseSdk)
        {
            UserName = MPrefs.GetString(UserKeyPrefs, string.Empty);
            UserPwd = MPrefs.GetString(UserPwdKeyPrefs, string.Empty);
            ServerID = MPrefs.GetShort("ServerID", -1);
            ServerName = MPrefs.GetString("ServerName", string.Empty);
            // The key is spelled RoldID here and in SaveAccountInfo; both spellings must stay
            // identical.
            RoleID = MPrefs.GetInt("RoldID", -1);
            RoleName = MPrefs.GetString("RoleName", string.Empty);
        }

        #region 本地信息

        bIsMusic = MPrefs.GetBool("Music", true);
        bIsSound = MPrefs.GetBool("Sound", true);
        PublicDataManager.openSkillEffect = MPrefs.GetBool("IsShowEffect", true);

        //初始化音效
        PublicAudioPlayer.isPlaySound = bIsSound;
        if ( bIsSound==false )
        {
            PublicAudioPlayer.CloseSound();
        }

        //初始化音乐
        PublicAudioPlayer.isPlayMusic = bIsMusic;
        if ( bIsMusic==false )
        {
            PublicAudioPlayer.CloseMusic();
        }
        #endregion

        MDebug.Log("ServerId:" + ServerID + ",Name:" + ServerName + ",User:" + UserName + ",RoleID:" + RoleID + ",RoleName:" + RoleName);
    }

    /// <summary>
    /// 获取当前人物已经学习过的所有js文件内容
    /// </summary>
    public static void ReadLearnData()
    {
        // The key includes RoleID, so this must run after RoleID holds the active role's ID.
        LearnSpec = MPrefs.GetString(RoleID + "LearnSpec", string.Empty);
    }

    /// <summary>
    /// 是否已经学习某各js脚本ID
    /// </summary>
    /// <returns></returns>
    public static bool IsLearnOver(string sProfebs, int idLearn)
    {
        string str = sProfebs + "_" + idLearn;
        if (HasLearnEntry(str))
        {
            return true;
        }
        return false;
    }

    private static bool HasLearnEntry(string str)
    {
        if (string.IsNullOrEmpty(LearnSpec))
        {
            return false;
        }
        // Entries are concatenated without a separator, so a hit counts only when the next
        // character is not a digit. Example: searching war_1 in war_12war_1 first finds index 0,
        // where the next character is 2, so the search moves on. It then finds index 6, which ends
        // the string and matches.
        int idx = LearnSpec.IndexOf(str);
        while (idx >= 0)
        {
            int end = idx + str.Length;
            if (end >= LearnSpec.Length || !char.IsDigit(LearnSpec[end]))
            {
                return true;
            }
            idx = LearnSpec.IndexOf(str, idx + 1);
        }
        return false;
    }

    /// <summary>
    /// 更新已经学习js脚本ID内容
    /// </summary>
    /// <param name="learnID"></param>
    public static void UpdateLearnSpec(string sProfebs, int learnID)
    {
        string str = sProfebs + "_" + learnID;
        // The first entry is stored as it is; later entries are appended only when not already
        // present. The string is saved and flushed either way.
        if (string.IsNullOrEmpty(LearnSpec))
        {
            LearnSpec = str;
        }
        else if (!HasLearnEntry(str))
        {
            LearnSpec += str;
        }
        MPrefs.SetString(RoleID + "LearnSpec", LearnSpec);
        CommitSave();
    }

    /// <summary>
    /// 重新学习、清空js数据
    /// </summary>
    public static void CleanLearnSpec()
    {
        LearnSpec = string.Empty;
        // Written for the current RoleID without CommitSave, so the change reaches storage only
        // with a later flush.
        MPrefs.SetString(RoleID + "LearnSpec", LearnSpec);
    }
    #endregion


    /// <summary>
    /// 读取页面上的提示信息
    /// </summary>
    /// <returns></returns>
    public static string GameTipString
    {
        get
        {
            // Picks a tip text whose key is NpcTip followed by the number returned by
            // MNGUITools.GetRandom(0, 14).
            int iModeSpec = MNGUITools.GetRandom(0, 14);
            return Txt.GetString("NpcTip" + iModeSpec);
        }
    }

    public static void UpdateUserInfo(string userName)
    {
        MRoleInfo roleCurrent = MRoleInfo.RoleCurrent;
    }

    public static void UpdateServerInfo()
    {
    }

    public static bool UpdateUserToTop(string userName)
    {
        return false;
    }

    public static void UpdateUserName(string userNameOld, string userNew)
    {
    }

    public static void UpdateUserPWD(string userName, string userPwd)
    {
    }

    public static void ClearUserInfo(string userName)
    {
        SaveUserList(userName);
    }

    private static void SaveUserList(string userName)
    {
        MDebug.Log("Save:------------------------------------------");
        CommitSave();
    }
    #endregion

    #region------------------------连接服务器地址列表

    /// <summary>
    /// Server addresses from the last UpdateConnectIP; ConnectIP uses only the first entry.
    /// </summary>
    private static System.Collections.ArrayList aListConnectIP = new System.Collections.ArrayList(5);

    public static void AddConnectIP(string sIP)
    {
        // In test mode nothing is added, so ConnectIP falls back to MUrl.IP.
        if (!MUrl.IsTest)
        {
            aListConnectIP.Add(sIP);
        }
    }

    /// <summary>
    /// 最优秀服务器列表
    /// </summary>
    /// <returns></returns>
    public static string ConnectIP()
    {
        if (aListConnectIP == null || aListConnectIP.Count <= 0)
        {
            // Fallback when the list is empty: MUrl.IP with port 20000 appended.
            return MUrl.IP + ":20000";
        }
        return (string)aListConnectIP[0];
    }
    public static void ClearIPList()
    {
        aListConnectIP.Clear();
    }
    #endregion

    #region-----------------------配置文件修改及本地持久化

    /// <summary>
    /// 保存用户设置
    /// </summary>
    public static void SaveConfig()
    {
        SaveAccountInfo();
        // Writes the account first, then the client ID; each part flushes on its own.
        SaveComInfo();
    }

    /// <summary>
    /// 选择一个服务器
    /// </summary>
    /// <param name="serverInfo">选择一个服务器</param>
    public static void SelectServer(MServerInfo serverInfo)
    {
        // Takes the server, role ID and role name from the chosen server info and persists them at
        // once, so a restart reloads this selection through Init.
        serverCurrent = serverInfo;

        ServerName = serverInfo.Name;
        ServerID = serverInfo.ID;
        RoleID = serverInfo.RoleID;
        RoleName = serverInfo.RoleName;

        SaveAccountInfo();
    }

    /// <summary>
    /// 保存账户信息
    /// </summary>
    public static void SaveAccountInfo()
    {
        MPrefs.SetString(UserKeyPrefs, UserName);
        MPrefs.SetString(UserPwdKeyPrefs, UserPwd);
        MPrefs.SetString("RoldID", iRoleID.ToString());
        MPrefs.SetString("RoleName", RoleName + string.Empty);
        MPrefs.SetString("ServerID", ServerID.ToString());
        MPrefs.SetString("ServerName", ServerName + string.Empty);
        // The FB login flag is always stored; FBUserId is stored only while logged in.
        MPrefs.SetString("isFBLogin", FB.IsLoggedIn.ToString());
        if (FB.IsLoggedIn)
            MPrefs.SetString("FBUserId", FB.UserId);

        CommitSave();
    }

    public static void EffectShowSwitch()
    {
        // Toggles the effect flag and persists it together with the music and sound flags.
        PublicDataManager.openSkillEffect = !PublicDataManager.openSkillEffect;
        SaveSetting();
    }

    /// <summary>
    /// 保存声音设置
    /// </summary>
    public static void SaveSetting()
    {
        MPrefs.SetBool("Music", bIsMusic);
        MPrefs.SetBool("Sound", bIsSound);
        MPrefs.SetBool("IsShowEffect", PublicDataManager.openSkillEffect);

        CommitSave();
    }

    public static void CommitSave()
    {
        MPrefs.Save();
    }

    /// <summary>
    /// 保存客户端ID
    /// </summary>
    public static void SaveComInfo()
    {
        //保存客户端ID
        MPrefs.SetString("ClientId", sClientId);
        MPrefs.Save();
    }

    public static string ClientId
    {
        get { return sClientId; }
        set { sClientId = value; }
    }

    public static string registerId
    {
        get
        {
            // Returns the stored id, or an empty string when none is saved.
            if (MPrefs.GetString("registerId", string.Empty) != string.Empty)
                return MPrefs.GetString("registerId", string.Empty);
            return string.Empty;
        }
        set
        {
            MPrefs.SetString("registerId", value);
            MPrefs.Save();
        }
    }

    public static string DeviceId
    {
        get
        {
            return model + "_" + model + "_" + imei;
        }
        set
        {
            sDeviceId = value;
        }
    }
    #endregion

    #region-----------------------------账户相关

    public static void ClearRoleID()
    {
        // Setting the role ID to 0 makes IsCreatPlayer false.
        iRoleID = 0;
    }

    #endregion

    #region-----------------------2014-12-19号添加接口
    private static int iRoleID = 0;					//角色ID
    public static int RoleID
    {
        set { iRoleID = value; }
        get { return iRoleID; }
    }

    public static bool IsLoginServerLast
    {
        get
        {
            // True only when a server name is stored and ServerID is not negative.
            return !(string.IsNullOrEmpty(ServerName) || ServerID < 0);
        }
        set
        {
        }
    }

    public static bool IsCreatPlayer
    {
        get
        {
            // A positive role ID means a role exists; both 0 and the -1 default count as none.
            return RoleID > 0;
        }
        set
        {
        }
    }

    //------------------------------------成员资料变量
    //
    public static void UpdateGoldScore(MBinaryReader br)
    {
        // Replaces the score with the packet value and flags MGoldScore for refresh.
        iGoldScore = br.ReadInt();

        MGoldScore.isUpdate = true;
    }
    //------------------------------------成员资料变量
    public static int Money
    {
        set
        {
            iMoney = value;
            // Negative results are clamped to 0, so MoneyReduce never leaves a negative balance.
            if ( iMoney<=0 )
            {
                iMoney = 0;
            }
        }
        get
        {
            return iMoney;
        }
    }
    //------------------------------体力
    public static short Tili
    {
        get
        {
            return sTili;
        }
        set
        {
            // Every assignment flags MTili for refresh, including the ones made by AddTili and
            // UpdateTili(MBinaryReader).
            MTili.IsUpdate = true;
            sTili = value;
            MDebug.Log("TiliUpdate:" + sTili);
        }
    }

    public static void AddTili(int tili, bool ShowTip)
    {
        MDebug.Log("Tili0" + sTili);
        // The sum is cast to short, so it wraps above 32767.
        Tili = (short)(Tili + tili);
        MDebug.Log("Tili1" + Tili);
        if (ShowTip && tili > 0)
        {
            FactoryNGUI.ShowFloatNumsTip(FactoryNGUI.GetString("Tili") + Txt.GetGreenTxt("+"+tili),true);
        }
    }

    public static void UpdateTili(int iValue, bool ShowTip)
    {
        MDebug.Log("UpdateTili000:"+iValue);
        if ( ShowTip )
        {
            // The tip shows only a gain. For example, stored 20 and new value 35 show +15, while a
            // drop shows nothing. The value is then written straight to the field.
            int addTiliNums = iValue - sTili;
            if (addTiliNums > 0)
            {
                FactoryNGUI.ShowFloatNumsTip(FactoryNGUI.GetString("Tili") + Txt.GetGreenTxt("+"+addTiliNums));
            }
        }
        sTili = (short)iValue;
        MTili.IsUpdate = true;
    }

    public static void UpdateTili(MBinaryReader br)
    {
        // The packet carries the maximum before the current value; reading them in any other order
        // swaps the two.
        short stiliMax = br.ReadShort();
        short stili = br.ReadShort();
        Tili = stili;
        TiliMax = stiliMax;

        MTili.IsUpdate = true;
        MDebug.Log("Tili:" + stili + "--------------------------------");
    }

    public static short TiliMax
    {
        set { sTiliMax = value; }
        get { return sTiliMax; }
    }

    //------------------------灵韵
    public static void UpdateLingYun(MBinaryReader br, bool tip)
    {
    }

    public static int LinYun
    {
        get { return iLinYun; }
        set
        {
            iLinYun = value;
        }
    }

    public static void AddLinYun(int linyun, bool ShowTip)
    {
        // Adds directly to the field without raising a refresh flag; the tip appears only for a
        // positive amount.
        iLinYun += linyun;
        if (ShowTip && linyun > 0)
        {
            FactoryNGUI.ShowFloatNumsTip(Txt.GetLingStr + Txt.GetNumsTipTxt(linyun), true);
        }
    }

    public static void AddMoney(int money, bool ShowTip)
    {
        // Adds to the field directly, bypassing the zero clamp in the Money setter; the tip
        // appears only for a positive amount.
        iMoney += money;
        MMoney.IsUpdate = true;
        if (ShowTip && money > 0)
        {
            FactoryNGUI.ShowFloatNumsTip(Txt.GetMoneyStr + Txt.GetNumsTipTxt(money), true);
        }
    }

    public static void AddGold(int money)
    {
        AddGold(money, true);
    }
    public static void AddGold(int money, bool ShowTip)
    {
        // The VIP level is compared before and after the running total grows, and a tip announces
        // the new level when it rises. Example: with thresholds 100 and 500 and a total of 450,
        // adding 60 moves the level from 1 to 2.
        int iVipLevelOld = VipLevel;
        Gold += money;
        iGoldSum += money;
        iGoldScore += money;
        MGold.IsUpdate = true;
        MVip.isUpdate = true;
        MGoldScore.isUpdate = true;
        int iVipLevelNew = VipLevel;
        if (iVipLevelNew > iVipLevelOld)
        {
            FactoryNGUI.ShowFloatTip(Txt.GetString("VipOpenTip") + Txt.GetGreenTxt("VIP"+iVipLevelNew+"!"));
        }
        if (ShowTip)
        {
            FactoryNGUI.ShowFloatNumsTip(Txt.GetGoldStr + Txt.GetNumsTipTxt(money), true);
        }
    }

    public static byte MapIDCurrent
    {
        set { bMapIdCurrent = value; }
        get { return bMapIdCurrent; }
    }

    public static void UpdateMapID(MBinaryReader br)
    {
        // A single byte is read, so map IDs range from 0 to 255.
        bMapIdCurrent = br.ReadByte();
    }

    public static void MoneyReduce(int nums)
    {
        // Goes through the Money setter, so the result is clamped at 0.
        Money = iMoney - nums;
        MMoney.IsUpdate = true;
    }
    public static void UpdateAllNums(MBinaryReader br, bool isTip)
    {
        // Each call reads its value from the same reader in turn, so this order must match the
        // order of the values in the packet.
        UpdateGold(br, isTip);
        UpdateMoney(br, isTip);
        UpdateLingYun(br, isTip);
        UpdateShengWang(br, isTip);
    }

    public static int UpdateMoney(MBinaryReader br)
    {
        return UpdateMoney(br, false);
    }
    public static int UpdateMoney(MBinaryReader br, bool ShowTip)
    {
        int addValue = 0;
        int iValue = br.ReadInt();
        // The change is measured against the stored money before it is replaced. For example, 300
        // stored and 250 received returns -50, and a tip shows any non-zero change.
        addValue = iValue - iMoney;
        Money = iValue;
        MMoney.IsUpdate = true;
        MDebug.Log("Money:" + addValue);
        if (ShowTip && addValue != 0)
        {
            FactoryNGUI.ShowFloatNumsTip(Txt.GetMoneyStr + Txt.GetNumsTipTxt(addValue), true);
        }
        MDebug.Log("Money:" + Money);
        return addValue;
    }

    public static int GoldSum
    {
        // Running total raised by AddGold and replaced by UpdateVIP; the VIP getters compare it
        // with the thresholds.
        get { return iGoldSum; }
    }

    public static void UpdateVIP(MBinaryReader br)
    {
        iGoldSum = br.ReadInt();
        byte vipLevel = br.ReadByte();
        // The level count comes from the packet and sizes the threshold array. A count of 0 leaves
        // the array empty, so VipLevel, GoldVipCurrent and GoldVipNext all return 0.
        iVipGoldNeed = new int[vipLevel];
        for (int i = 0; i < vipLevel; i++)
        {
            iVipGoldNeed[i] = br.ReadInt();
        }
    }

    /// <summary>
    /// VIP对应的代币
    /// </summary>
    public static int GoldVipCurrent
    {
        get
        {
            // Returns progress within the current level. Example: thresholds 100, 500 and 2000
            // with a total of 600 stop at 2000 and return 600 - 500 = 100. Below the first
            // threshold the whole total is returned, and beyond the last threshold the result is
            // 0.
            var iLength = iVipGoldNeed.Length;
            for (int i = 0; i < iLength; i++)
            {
                if (iGoldSum < iVipGoldNeed[i])
                {
                    if (i > 0)
                    {
                        return iGoldSum - iVipGoldNeed[i - 1];
                    }
                    return iGoldSum;
                }
            }
            return 0;
        }
    }
    /// <summary>
    /// Vip开启需要充值的代币
    /// </summary>
    public static int GoldVipNext
    {
        get
        {
            var iLength = iVipGoldNeed.Length;
            for (int i = 0; i < iLength; i++)
            {
                // With thresholds 100, 500 and 2000 and a total of 600, this returns 2000, the
                // cumulative target rather than the amount still missing. Past the last threshold
                // it returns 0.
                if (iGoldSum < iVipGoldNeed[i])
                {
                    return iVipGoldNeed[i];
                }
            }
            return 0;
        }
    }
    public static int VipLevel
    {
        get
        {
            var iLength = iVipGoldNeed.Length;
            for (int i = 0; i < iLength; i++)
            {
                // The level is the count of thresholds reached, capped at 10 when the array is
                // longer. With thresholds 100, 500 and 2000, a total of 600 gives level 2, and
                // reaching every threshold gives the array length.
                if (i >= 10 || iGoldSum < iVipGoldNeed[i])
                {
                    return i;
                }
            }
            return iLength;
        }
    }

    public static int UpdateGold(MBinaryReader br)
    {
        return UpdateGold(br, false);
    }
    public static int UpdateGold(MBinaryReader br, bool ShowTip)
    {
        // The old gold is kept to compute the returned change, the same way UpdateMoney computes
        // its change.
        int iGoldOld = Gold;
        Gold = br.ReadInt();
        MGold.IsUpdate = true;
        int addValue = Gold - iGoldOld;
        MDebug.Log("gold:" + addValue);
        if (ShowTip && addValue != 0)
        {
            FactoryNGUI.ShowFloatNumsTip(Txt.GetGoldStr + Txt.GetNumsTipTxt(addValue), true);
        }
        return addValue;
    }

    public static int ShengWang
    {
        get { return iShengWang; }
        set
        {
            iShengWang = value;
        }
    }

    public static void AddShengWang(int shengwang, bool ShowTip)
    {
        iShengWang += shengwang;
        if (ShowTip && shengwang > 0)
        {
            FactoryNGUI.ShowFloatNumsTip(Txt.GetShengStr + Txt.GetNumsTipTxt(shengwang), true);
        }
    }

    public static void UpdateShengWang(MBinaryReader br, bool ShowTip)
    {
        int iShengWangOld = iShengWang;
        iShengWang = br.ReadInt();
        int addValue = iShengWang - iShengWangOld;
        if (ShowTip && addValue != 0)
        {
            FactoryNGUI.ShowFloatNumsTip(Txt.GetShengStr + Txt.GetNumsTipTxt(addValue), true);
        }
    }

    public static int UserID
    {
        get { return iUserID; }
        set { iUserID = value; }
    }

    /// <summary>
    /// 设置BOSS战斗速度选项
    /// </summary>
    public static int BattleSpeedIndex
    {
        get
        {
            // Stored per role, so the key changes with RoleID; an unset value returns 0.
            return MPrefs.GetInt("BattleSpeedIndex_"+RoleID, 0);
        }
        set
        {
            MPrefs.SetInt("BattleSpeedIndex_" + RoleID, value);
            MPrefs.Save();
        }
    }

    /// <summary>
    /// 战斗集气时是否显示快进效果
    /// </summary>
    public static bool BattleShowFastForwardEffect
    {
        get
        {
            // Defaults to true until a value is saved; unlike BattleSpeedIndex, this setting is
            // not per role.
            return MPrefs.GetBool("BattleShowFastForwardEffect", true);
        }
        set
        {
            MPrefs.SetBool("BattleShowFastForwardEffect", value);
            MPrefs.Save();
        }
    }

    /// <summary>
    ///DORVAFEN
    /// </summary>
    public static string Email
    {
        get
        {
            return MPrefs.GetString("Email", string.Empty);
        }
        set
        {
            // Each of these account setters writes to MPrefs and flushes at once.
            MPrefs.SetString("Email", value);
            MPrefs.Save();
        }
    }

    public static string UserName_DORVAFEN
    {
        get
        {
            return MPrefs.GetString("UserName_DORVAFEN", string.Empty);
        }
        set
        {
            MPrefs.SetString("UserName_DORVAFEN", value);
            MPrefs.Save();
        }
    }

    public static string UserPwd_DORVAFEN
    {
        get
        {
            return MPrefs.GetString("UserPwd_DORVAFEN", string.Empty);
        }
        set
        {
            MPrefs.SetString("UserPwd_DORVAFEN", value);
            MPrefs.Save();
        }
    }

    /// <summary>
    /// FACEBOOK
    /// </summary>
    public static string UserName_FACEBOOK
    {
        get
        {
            return MPrefs.GetString("UserName_FACEBOOK", string.Empty);
        }
        set
        {
            MPrefs.SetString("UserName_FACEBOOK", value);
            MPrefs.Save();
        }
    }

    public static string UserPwd_FACEBOOK
    {
        get
        {
            return MPrefs.GetString("UserPwd_FACEBOOK", string.Empty);
        }
        set
        {
            MPrefs.SetString("UserPwd_FACEBOOK", value);
            MPrefs.Save();
        }
    }
    /// <summary>
    /// 获取昵称
    /// </summary>
    public static string NickName
    {
        get
        {
            // In SDK mode, the name set through the setter wins, then the SDK uin, or an empty
            // string when there is no SDK login info. Outside SDK mode, UserName is returned.
            if (MSysUpdate.IsUseSdk)
            {
                if (UUIDSdk == null)
                {
                    return string.Empty;
                }
                if (string.IsNullOrEmpty(sNickName))
                {
                    return UUIDSdk.uin;
                }
                return sNickName;
            }
            return UserName;
        }
        set
        {
            sNickName = value;
        }
    }
    /// <summary>
    /// Set through NickName and consulted only in SDK mode.
    /// </summary>
    public static string sNickName = string.Empty;

    public static bool IsLoginLast
    {
        get
        {
            // True only when both a user name and a password are stored.
            return !(string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(UserPwd));
        }
        set
        {
        }
    }

    #endregion

    #region--------------------------------服务器建立连接时，更新建立连接的IP地址表
    /// <summary>
    /// 更新IP源
    /// </summary>
    public static void UpdateConnectIP(MBinaryReader br)
    {
        Int16 iLength = br.ReadInt16();
        MDebug.Log("Len:"+iLength);
        // The list is rebuilt from scratch: an Int16 count, followed by that many strings read
        // with ReadMUTF.
        ClearIPList();
        for (int i = 0; i < iLength; i++)
        {
            AddConnectIP(br.ReadMUTF());
        }
    }
    #endregion

    public static byte JunPosCurrent;
    public static byte JunPosMax;

    public static bool IsMaxJun
    {
        // True when the current rank has reached or passed the maximum; both start at 0, so this
        // is true until they are set.
        get { return JunPosCurrent >= JunPosMax; }
    }

    /// <summary>
    /// Untyped slot shared through ObjMenu and read back as a role by MenuRoleInfo.
    /// </summary>
    private static object oTemp;//主角信息
    public static object ObjMenu
    {
        set
        {
            oTemp = value;
        }
        get
        {
            return oTemp;
        }
    }

    public static MRoleInfo MenuRoleInfo
    {
        get
        {
            if (oTemp == null)
            {
                return null;
            }
            // Returns null both when nothing is stored and when the stored object is not an
            // MRoleInfo.
            return oTemp as MRoleInfo;
        }
    }

    private static object oTemp1 = null;
    public static object ObjTemp1
    {
        get
        {
            return oTemp1;
        }
        set
        {
            oTemp1 = value;
        }
    }

    private static bool bIsShowJoyButon = true;
    public static bool ShowJoyButon
    {
        set
        {
            bIsShowJoyButon = value;
        }
        get
        {
            return bIsShowJoyButon;
        }
    }

    private static bool bIsShowChat = true;
    public static bool ShowChat
    {
        set
        {
            bIsShowChat = value;
        }
        get
        {
            return bIsShowChat;
        }
    }

    private static bool bIsMusic = true;
    public static bool IsMusic
    {
        set
        {
            bIsMusic = value;
        }
        get
        {
            return bIsMusic;
        }
    }

    private static bool bIsSound = true;
    public static bool IsSound
    {
        set
        {
            bIsSound = value;
        }
        get
        {
            return bIsSound;
        }
    }
    public static void QuitApp()
    {
        Application.Quit();
    }

    /// <summary>
    /// 是否需要播放CG
    /// </summary>
    public static bool IsNeedCG
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// 获取当前 CG-ID
    /// </summary>
    public static short CgID
    {
        get
        {
            return sCgID;
        }
        set
        {
            sCgID = value;
        }
    }
    private static short sCgID = -1;
    /// <summary>
    /// 清除 CG-ID
    /// </summary>
    public static void ClearCG()
    {
        // -1 is the unset value, matching the field's initial value.
        sCgID = -1;
    }

    /// <summary>
    /// 获取当前用户等级
    /// </summary>
    public static int UserLevel
    {
        get
        {
            MRoleInfo roleCurrent = MRoleInfo.RoleCurrent;
            if (roleCurrent != null)
            {
                return roleCurrent.RoleLevel;
            }
            else
            {
                // Without a current role, the fixed value 100000 is returned.
                return 100000;
            }
        }
    }

    /// <summary>
    /// 判断用户名是否是玩家自己名字
    /// </summary>
    /// <param name="Name"></param>
    /// <returns></returns>
    public static bool IsMyName(string Name)
    {
        // Case-sensitive ordinal comparison; a null Name gives false.
        return RoleName.Equals(Name);
    }

    /// <summary>
    /// 是否显示游戏公告
    /// </summary>
    public static bool IsShowStatement
    {
        set
        {
            MPrefs.SetBool("IsShowStatement", value);
            MPrefs.Save();
        }
        get
        {
            // Defaults to true until a value is saved.
            return MPrefs.GetBool("IsShowStatement", true);
        }
    }

    /// <summary>
    /// 是否第一次安装
    /// </summary>
    public static bool IsOneInstall
    {
        set
        {
            MPrefs.SetBool("IsOneInstall", value);
            MPrefs.Save();
        }
        get
        {
            // Reads true until false is saved, so a fresh device reports a first install.
            return MPrefs.GetBool("IsOneInstall", true);
        }
    }
}
