/*
 * Holds one role's data, and in its static members the shared partner roster. The static helpers
 * find partners by ID or by team slot, add up team attack, and snapshot or roll back slot
 * positions through PosLast and isChange. Instance members read role fields from an MBinaryReader
 * in fixed orders and expose stats, including derived values such as the HP ratio. Every write to
 * PosID marks the role as changed, and the snapshot and rollback helpers depend on that flag.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class MRoleInfo : MBaseItem
{
    #region 静态属性
    /// <summary>
    /// When true, RoleCurrent builds a test role on its first read instead of returning null.
    /// </summary>
    public static bool isTestVersion = false;
    public UILabel uiName;
    public UILabel uiProfessor;
    public UILabel uiLevel;
    public UISprite uSpriteIcon;

    public GameObject goIcon;
    public GameObject goText;

    private static MRoleInfo mRoleInfo;
    private static List<MRoleInfo> listPaners;
    /// <summary>
    /// The setter marks value as the main player in slot 1 and copies its ID and name into
    /// UserConfig. It reads value's members, so value must not be null.
    /// </summary>
    public static MRoleInfo RoleCurrent
    {
        get
        {
            if (isTestVersion)
            {
                if (mRoleInfo == null)
                {
                    MRoleInfo roleInfo = MRoleInfo.CreatInfo("Test", 1, 71, 3);
                    mRoleInfo = roleInfo;
                }
            }

            return mRoleInfo;
        }
        set
        {
            mRoleInfo = value;
            mRoleInfo.IsMainPlayer = true;
            mRoleInfo.PosID = 1;
            UserConfig.RoleID = mRoleInfo.ID;
            UserConfig.RoleName = mRoleInfo.Name;
        }
    }

    /// <summary>
    /// For example, FBX id 5 gives "touxiang5".
    /// </summary>
    public static string GetPlayerIcon(int iFbxID)
    {
        return "touxiang" + iFbxID;
    }

    public static int GetPlayerProfessorID(int iFbxID)
    {
        return iFbxID;
    }

    public static int GetFbx(int professor, int sex)
    {
        return 0;
    }
    public static MRoleInfo CreatInfo(string name, short level, int id, short professor)
    {
        MRoleInfo mri = new MRoleInfo();
        mri.InitPropties(name, level, id, professor);
        return mri;

    }
    /// <summary>
    /// Builds a new list on every read, so changing the result leaves the roster untouched.
    /// Main-player entries are left out.
    /// </summary>
    public static List<MRoleInfo> PanersNoPlayer
    {
        get
        {
            List<MRoleInfo> panerNo = new List<MRoleInfo>(0);
            foreach (MRoleInfo mri in Paners)
            {
                if (mri.IsMainPlayer)
                {
                    continue;
                }
                panerNo.Add(mri);
            }
            return panerNo;
        }
       
    }

    public static List<MRoleInfo> Paners
    {
        get
        {
            // Created lazily on first read. The other static helpers use listPaners directly, so
            // Paners must have been read or set before they are called.
            if (listPaners == null) { listPaners = new List<MRoleInfo>(); }
            return listPaners;
        }
        set
        {
            listPaners = value;
        }
    }

    public static void ClearPosIndex()
    {
        foreach (MRoleInfo mri in listPaners)
        {
            mri.PosID = 0;
            mri.PosLast = 0;
        }
    }
    public static void ClearCDTime()
    {
        foreach (MRoleInfo mri in listPaners)
        {
            mri.CDTime = 0;
            
        }
    }

    /// <summary>
    /// Copies each PosID into PosLast and clears isChange. Any later PosID write sets isChange
    /// again, which marks that role for the rollback in SavePosIndex.
    /// </summary>
    public static void MarkPosIndex()
    {
        foreach (MRoleInfo mri in listPaners)
        {
            mri.PosLast = mri.PosID;
            mri.isChange = false;
        }
    }
    public static void ClearMarkPosIndex()
    {
        foreach (MRoleInfo mri in listPaners)
        {
            mri.PosLast = 0;
            mri.isChange = false;
        }
    }
    /// <summary>
    /// Setting true keeps the current slots and drops the snapshot. Setting false returns every
    /// changed role to PosLast; that restoring write sets isChange again, so the flag is cleared
    /// afterwards. Example: marked in slot 2, moved to 4, then false puts it back in 2.
    /// </summary>
    public static bool SavePosIndex
    {
        set
        {
            if (value)
            {
                foreach (MRoleInfo mri in listPaners)
                {
                    mri.PosLast = 0;
                }
            }
            else
            {
                foreach (MRoleInfo mri in listPaners)
                {
                    if (mri.isChange)
                    {
                        mri.PosID = mri.PosLast;
                    }
                    mri.PosLast = 0;
                    mri.isChange = false;
                }

            }
        }
    }
    public static void AddParner(MRoleInfo mri)
    {
        Paners.Add(mri);
    }
    /// <summary>
    /// Returns the first partner with that ID, or null when there is none.
    /// </summary>
    public static MRoleInfo GetParnerByID(int id)
    {
        foreach (MRoleInfo mri in listPaners)
        {
            if (mri.ID == id)
            {
                return mri;
            }
        }
        return null;
    }
    /// <summary>
    /// Slot 0 means off the team, so a pIndex of 0 returns the first off-team partner in the
    /// roster.
    /// </summary>
    public static MRoleInfo GetParner(int pIndex)
    {

        foreach (MRoleInfo mri in listPaners)
        {
            if (mri.PosID == pIndex)
            {
                return mri;
            }
        }
        return null;
    }
    /// <summary>
    /// Needs RoleCurrent to be set, or test mode to be on, because its AttackNums is read before
    /// the loop.
    /// </summary>
    public static int AtkTeam
    {
        get
        {
            // Main player's attack plus each other non-null partner's.
            int atk = RoleCurrent.AttackNums;
            foreach (MRoleInfo m in listPaners)
            {
                if (m != null && !m.IsMainPlayer)
                {
                    atk += m.AttackNums;
                }
            }
            return atk;
        }
    }

    public static void ClearInfoStatus()
    {
        foreach (MRoleInfo mri in listPaners)
        {
            if (mri != null)
            {
                mri.IsGet = false;
            }
        }
    }

    /// <summary>
    /// Reads a byte count, then one short per slot. A positive value puts that partner in slot i+1,
    /// -2 puts the main player there, and any other value changes nothing. A positive ID must exist
    /// in the roster, because the lookup result is used without a null check. Example: [5, -2, 0]
    /// puts partner 5 in slot 1 and the main player in slot 2.
    /// </summary>
    public static void UpdateZhen(MBinaryReader br)
    {
        byte len = br.ReadByte();
        MDebug.Log("Zhen Len:" + len);
        string zhenLog = string.Empty;
        for (int i = 0; i < len; i++)
        {
            short roleId = br.ReadShort();
            if (roleId > 0)
            {
                MRoleInfo role = GetParnerByID(roleId);
                role.PosID = (byte)(i + 1);
            }
            else if (roleId == -2)
            {
                RoleCurrent.PosID = (byte)(i + 1);
            }
            zhenLog += "[" + (i + 1) + "=" + roleId + "]_";
        }
        MDebug.Log(zhenLog);
    }

    public static void UpdateParner(MBinaryReader br)
    {
    }

    #endregion

    #region 动态属性
    long lCdTime;
    byte bPosID;
    /// <summary>
    /// The slot snapshot used by MarkPosIndex and SavePosIndex; it is 0 when no snapshot is held.
    /// </summary>
    public byte PosLast;
    /// <summary>
    /// Set by every PosID write, including writes of an unchanged value.
    /// </summary>
    public bool isChange;
    bool isOnline;
    byte bVip;

    int iAttackNums;
    public string sAtkNums;

    int iHPMax;
    int iHP;
    long iExp;
    long iExpMax;
    string sRank;
    string sGangName;

    string sLevelStr;
    bool bIsLevelUp;
    short bFbxId;
    int iReputation;
    bool isMain;
    public bool IsOtherPlayer;
    #endregion

    #region  成长属性
    long iExpTemp;
    long iExpTempMax;
    string sPriteName = string.Empty;
    string sProfessor = string.Empty;
    short[] iEquipFbxId;
    short sRoleLevel = 1;
    short sTopIndex;
    public byte JingMaiID;
    public byte JingMaiIDCurrent;
    public int TempValue;
    public bool IsHidden;
    public byte ZhenYingID;
    public bool IsShowEquipEffrect;
    public short[] EquipChangeID;
    public int ScorePVP;
    public string ScoreMoneyCambel;
    public bool IsChampian;
    public bool IsPast;

    #endregion

    #region 函数

    /// <summary>
    /// The FBX id, the professor label and the icon all come from professor. For example, professor
    /// 3 gives the label key "Professor3" and the sprite "touxiang3". Equipment is reset to eleven
    /// entries of 1, unlike the seven zeros EquipID creates by default.
    /// </summary>
    public void InitPropties(string name, short level, int id, int professor)
    {
        FbxID = (short)professor;
        Name = name;
        RoleLevel = level;
        ID = id;
        Professor = FactoryNGUI.GetString("Professor" + GetPlayerProfessorID(professor));
        SpriteName = GetPlayerIcon(professor);
        short initEquip = 1;
        EquipID = new short[] { initEquip, initEquip, initEquip, initEquip, initEquip, initEquip, initEquip, initEquip, initEquip, initEquip, initEquip };
    }
    public long CDTime
    {
        get
        {
            return lCdTime;
        }
        set
        {
            lCdTime = value;
        }
    }
    /// <summary>
    /// Any write sets isChange, even one that keeps the same slot. This is the flag that
    /// SavePosIndex uses when it rolls positions back.
    /// </summary>
    public byte PosID
    {
        get
        {
            return bPosID;
        }
        set
        {
            bPosID = value;
            isChange = true;
        }
    }
    /// <summary>
    /// Slot 0 takes the role off the team, since IsOnTeam tests PosID &gt; 0.
    /// </summary>
    public void QuitZhen()
    {
        PosID = 0;
    }


    public bool IsOnline
    {
        get
        {
            return true;
        }
        set
        {
            isOnline = value;
        }
    }



    /// <summary>
    /// Wire order per entry is a UTF name, a short FBX value and a short button index. The button
    /// index becomes ID and the FBX value goes into Icon.
    /// </summary>
    public static List<MRoleInfo> ReadMonsterList(MBinaryReader br)
    {
        List<MRoleInfo> list = new List<MRoleInfo>(0);
        byte len = br.ReadByte();
        MDebug.Log("Monster Len:" + len);

        for (int i = 0; i < len; i++)
        {

            string name = br.ReadMUTF();
            short Fbx = br.ReadShort();
            short buttonIndex = br.ReadShort();
            MRoleInfo role = new MRoleInfo();
            role.Name = name;
            role.ID = buttonIndex;
            role.Icon = Fbx;
            list.Add(role);
        }
        return list;
    }
    /// <summary>
    /// Wire order per entry is a UTF name, byte professor, byte level, bool online, int attack,
    /// byte VIP and byte ZhenYingID. ID is always 0 for these roles. The read order must match the
    /// sender exactly, or every later field is misread.
    /// </summary>
    public static List<MRoleInfo> ReadList(MBinaryReader br)
    {
        List<MRoleInfo> list = new List<MRoleInfo>(0);
        byte len = br.ReadByte();
        MDebug.Log("Read Len:" + len);

        for (int i = 0; i < len; i++)
        {

            string roleName = br.ReadMUTF();
            byte roleProfessor = br.ReadByte();
            byte roleLevel = br.ReadByte();
            bool isRoleOnline = br.ReadBoolean();
            int roleAttackNums = br.ReadInt();
            int roleVipLevel = br.ReadByte();
            byte zhenyingId = br.ReadByte();
            MRoleInfo newInfo = new MRoleInfo();
            newInfo.InitPropties(roleName, roleLevel, 0, roleProfessor);
            newInfo.ZhenYingID = zhenyingId;
            newInfo.IsOnline = isRoleOnline;
            newInfo.AttackNums = roleAttackNums;
            newInfo.VipLevel = (byte)roleVipLevel;
            list.Add(newInfo);
            MDebug.Log(newInfo.ToString());
        }
        return list;
    }
    public string ReadLevelUp(MBinaryReader br, long ExpGet)
    {
        return null;
    }
    public void ReadProps(MBinaryReader br)
    {
    }

    public string SpriteName
    {
        get
        {
            return sPriteName;
        }
        set
        {
            sPriteName = value;
        }
    }

    public byte VipLevel
    {
        get
        {
            return bVip;
        }
        set
        {
            bVip = value;
        }
    }



    public int AttackNums
    {
        get { return iAttackNums; }
        set { iAttackNums = value;  }
    }

    /// <summary>
    /// Shows a float tip only when asked to and when the value actually changed. For example, going
    /// from 100 to 130 shows a tip built from +30.
    /// </summary>
    public void UpdateAttackNums(MBinaryReader br,bool isShowTip )
    {
        int newValue = br.ReadInt();
        int diff = newValue - iAttackNums;
        iAttackNums = newValue;
        if (isShowTip && diff != 0)
        {
            FactoryNGUI.ShowFloatNumsTip(Txt.GetAttackStr + Txt.GetNumsTipTxt(diff),true);

        }
    }

    /// <summary>
    /// Does the same read as UpdateAttackNums but shows no tip, returning the difference so the
    /// caller can use it.
    /// </summary>
    public int ReadAttackNums(MBinaryReader br)
    {
        int newValue = br.ReadInt();
        int diff = newValue - iAttackNums;
        iAttackNums = newValue;
        return diff;
    }

    public int HPMax
    {
        get { return iHPMax; }
        set { iHPMax = value; }
    }
    public int HP
    {
        get { return iHP; }
        set { iHP = value; }
    }

    /// <summary>
    /// HP divided by HPMax in floating point. When HPMax is 0, this gives NaN or infinity instead
    /// of throwing.
    /// </summary>
    public float HPSliderValue
    {
        get
        {
            float currentHP = (float)HP;
            float maxHP = HPMax;
            return currentHP / maxHP;
        }
    }

    /// <summary>
    /// One int sets both current and maximum HP, so HPSliderValue becomes 1.
    /// </summary>
    public void ReadHP(MBinaryReader br)
    {
        int hp = br.ReadInt();
        HP = hp;
        HPMax = hp;
    }

    public void ReadExp(MBinaryReader br)
    {
        Exp = br.ReadLong();
        ExpMax = br.ReadLong();
    }

    /// <summary>
    /// Setting Exp on the main player also raises MExpItem.isUpdate.
    /// </summary>
    public long Exp
    {
        get { return iExp; }
        set { iExp = value; if (IsMainPlayer)MExpItem.isUpdate = true; }
    }
    public void UpdateHP(MBinaryReader br)
    {
        HPMax = br.ReadInt();
        HP = HPMax;
    }

    /// <summary>
    /// Reads two ints here, where ReadExp reads longs, and returns the gain cast to int. For
    /// example, 500 to 620 returns 120.
    /// </summary>
    public int UpdateExp(MBinaryReader br)
    {
        long oldValue = iExp;
        Exp = br.ReadInt();
        ExpMax = br.ReadInt();
        return (int)(iExp - oldValue);
    }

    /// <summary>
    /// Writes the field directly, so MExpItem.isUpdate is not raised.
    /// </summary>
    public void AddExp(int exp)
    {
        iExp += exp;
    }
    public long ExpMax
    {
        get { return iExpMax; }
        set { iExpMax = value; }
    }

    public string RankInfo
    {
        get { return sRank; }
        set { sRank = value; }
    }

    public string GangName
    {
        get { return sGangName; }
        set { sGangName = value; }
    }
    public string Professor
    {
        get { return sProfessor; }
        set { sProfessor = value; }
    }

    public string LevelStr
    {
        get { return sLevelStr; }
        set { sLevelStr = value; }
    }

    public string LevelUpFloatStr
    {
        get
        {

            string str = Txt.GetString("EquipLevelUp") + " " + sRoleLevel;
            return str;
        }
    }

    /// <summary>
    /// Returns null unless sLevelStr is non-empty and contains "#". Otherwise it returns the pieces
    /// split on "#".
    /// </summary>
    public string[] LevelStrTip
    {
        get
        {
            if (sLevelStr == null || sLevelStr.Length <= 0 || sLevelStr.IndexOf("#")<0)
            {
                return null;
            }
            return MNGUITools.SplitString(sLevelStr, "#");
        }
    }



    //升级检测
    public static void CheckLevelTip(bool IsAll)
    {
        // With IsAll, every role that levelled up gets a name tip and a LevelStr tip. Without it,
        // main players are skipped, and their IsLevelUp is left set. UserConfig is refreshed after
        // the loop.
        foreach (MRoleInfo role in Paners)
        {
            if (IsAll)
            {
                if (role.IsLevelUp)
                {
                    FactoryNGUI.ShowFloatTip(Txt.GetGreenTxt(role.Name) + "-" + role.LevelUpFloatStr + "!");
                    FactoryNGUI.ShowFloatNumsTip(Txt.GetGreenTxt(role.LevelStr), true);
                }
            }
            else
            {
                if (role.IsMainPlayer)
                {
                    continue;
                }
                if (role.IsLevelUp)
                {
                    FactoryNGUI.ShowFloatTip(Txt.GetGreenTxt(role.Name) + "-" + role.LevelUpFloatStr + "!");
                    FactoryNGUI.ShowFloatNumsTip(Txt.GetGreenTxt(role.LevelStr), true);
                }
            }
            role.IsLevelUp = false;
        }
        UserConfig.UpdateUserInfo(UserConfig.UserName);
    }

    public bool IsLevelUp
    {
        get { return bIsLevelUp; }
        set { bIsLevelUp = value; }
    }

    /// <summary>
    /// Reading repairs a stored level of 0 or below to 1.
    /// </summary>
    public short RoleLevel
    {
        get
        { if (sRoleLevel <= 0)
        { sRoleLevel = 1; }
            return sRoleLevel; }
        set { sRoleLevel = value; }
    }


    /// <summary>
    /// Compound addition on a short wraps on overflow in C#'s default unchecked context.
    /// </summary>
    public void AddLevel(byte level)
    {
        sRoleLevel += level;
    }

    public short FbxID
    {
        get { return bFbxId; }
        set { bFbxId = value; }
    }

    public int Reputation
    {
        get { return iReputation; }
        set { iReputation = value; }
    }

    public bool IsMainPlayer
    {
        get { return isMain; }
        set { isMain = value; }
    }

    public long ExpTemp
    {
        get { return iExpTemp; }
        set { iExpTemp = value; }
    }
    public long ExpTempMax
    {
        get { return iExpTempMax; }
        set { iExpTempMax = value; }
    }
    /// <summary>
    /// Lazily creates seven zeros when no array is set. InitPropties replaces it with eleven
    /// entries.
    /// </summary>
    public short[] EquipID
    {
        get
        {
            if (iEquipFbxId == null)
            {
                iEquipFbxId = new short[7];
            }
            return iEquipFbxId;
        }
        set
        {
            iEquipFbxId = value;
        }
    }

    /// <summary>
    /// Returns -1 only when no array exists yet, and does not create one. A part index beyond the
    /// array's end throws.
    /// </summary>
    public short GetEquipIDByPart(UIPropties.EquipPart part)
    {
        if (iEquipFbxId == null)
        {
            return -1;
        }
        return iEquipFbxId[(int)part];
    }

    /// <summary>
    /// Goes through EquipID, so the seven-entry default array is created first if needed.
    /// </summary>
    public void SetEquipID(UIPropties.EquipPart part, short id)
    {
        EquipID[(int)part] = id;
    }


    public string EquipToString
    {
        get
        {
            string str = string.Empty;
            for (int i = 0; i < EquipID.Length; i++)
            {
                str += EquipID[i] + ":";
            }
            return str;
        }
    }


    /// <summary>
    /// Declared without override, so it hides the inherited ToString. Calls made through an object
    /// or base-typed reference don't reach it, while ReadList's log call uses an MRoleInfo
    /// reference and does.
    /// </summary>
    public string ToString()
    {
        string str = Name + ":" + RoleLevel + ":" + ID + ":" + FbxID + ":" + Professor;
        str += "\nEquip:";
        if (EquipID != null)
        {
            for (int i = 0; i < EquipID.Length; i++)
            {
                str += EquipID[i] + ":";
            }
        }

        return str;

    }

    public short TopIndex
    {
        get { return sTopIndex; }
        set { sTopIndex = value; }
    }


    public bool IsOnTeam
    {
        get { return PosID > 0; }
    }
    /// <summary>
    /// Copies the identity, display, HP and equipment fields. The equipment array is cloned so
    /// later edits don't reach the source. Attack, Exp, PosID and the flags stay at their defaults.
    /// </summary>
    public MRoleInfo GetClone
    {
        get
        {
            MRoleInfo mri = new MRoleInfo();
            mri.ID = ID;

            mri.GangName = GangName;
            mri.Desc = Desc;
            mri.HP = HP;

            mri.Reputation = Reputation;
            mri.RankInfo = RankInfo;

            mri.FbxID = FbxID;
            mri.EquipID = EquipID.Clone() as short[];

            mri.RoleLevel = RoleLevel;
            mri.Professor = Professor;
            mri.Name = Name;
            mri.SpriteName = SpriteName;

            return mri;
        }
    }

    /// <summary>
    /// Fixed read order: short ID, short Icon, short FBX id, UTF name, byte level, int attack.
    /// </summary>
    public void ReadBase(MBinaryReader br)
    {
        ID = br.ReadShort();
        Icon = br.ReadShort();
        FbxID = br.ReadShort();
        Name = br.ReadMUTF();
        RoleLevel = br.ReadByte();
        AttackNums =  br.ReadInt();
    }

    /// <summary>
    /// If sName is null or empty after the name is read, the method returns before reading anything
    /// more of the entry. Otherwise InitPropties rebuilds the role using the FBX id as professor,
    /// which also resets the equipment.
    /// </summary>
    public void ReadPVPFinalInfo(MBinaryReader br)
    {
        IsPast = false;
        Name = br.ReadMUTF();
        if (sName == null || sName.Equals(string.Empty))
        {
            return;
        }
        FbxID = br.ReadByte();
        RoleLevel = br.ReadByte();
        ScoreMoneyCambel = br.ReadMUTF();
        ScorePVP = br.ReadByte();
        MDebug.Log(sName + ":" + FbxID + " ScorePVP=" + ScorePVP);
        InitPropties(sName, RoleLevel, 0, FbxID);
    }

    public bool IsNullRole
    {
        get { return sName == null || sName.Equals(string.Empty); }
    }

    private bool bIsGet;
    public bool IsGet
    {
        set { bIsGet = value; MDebug.Log("IsGet:" + value + ":" + Name); }
        get { return bIsGet; }
    }


    #endregion
}
