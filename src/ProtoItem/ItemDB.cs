/*
 * Defines the item data model that protobuf-net reads, plus static helpers for item IDs, text keys
 * and sprite keys. ItemBaseInfo is the root of a ProtoInclude hierarchy, so a serialized record
 * can come back as any registered subtype. Its untagged fields such as Nums, Level and IsGet are
 * not serialized and keep their defaults until other code sets them. XiaKeBaseInfo adds character
 * data and resolves skill and PeiYuan text through MDBFactory lookups, with localized strings from
 * Txt, FactoryNGUI and MLableType. The remaining classes are array tables whose FileName constants
 * start with the same "db/" prefix as DBConfig.FileDBDir.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace ProtoItem
{
    /// <summary>
    /// Holds only the root folder; the FileName constants below spell out "db/" literally, so
    /// changing FileDBDir alone does not move them.
    /// </summary>
    public class DBConfig
    {
        public const string FileDBDir = "db/";

    }
    /// <summary>
    /// Each ProtoInclude tag from 10 to 24 identifies one subtype on the wire and must stay
    /// distinct from the base ProtoMember tags 1 to 7. Changing a tag or its mapped type breaks
    /// decoding of existing data. Attribute order does not matter, so 23 and 24 can appear out of
    /// sequence.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(10, typeof(ItemLiPinInfo))]
    [ProtoInclude(11, typeof(ItemBagInfo))]
    [ProtoInclude(23, typeof(EquipAdvance))]
    [ProtoInclude(12, typeof(XiaKeBaseInfo))]
    [ProtoInclude(13, typeof(BuffInfo))]
    [ProtoInclude(14, typeof(SkillInfo))]
    [ProtoInclude(15, typeof(EquipInfo))]
    [ProtoInclude(16, typeof(BaoWuInfo))]
    [ProtoInclude(17, typeof(TianFuInfo))]
    [ProtoInclude(18, typeof(PeiYuanInfo))]
    [ProtoInclude(19, typeof(ItemEqpSuiPianInfo))]
    [ProtoInclude(20, typeof(ItemBaoWuSuiPianInfo))]
    [ProtoInclude(21, typeof(ItemXiaLingInfo))]
    [ProtoInclude(24, typeof(PetBaseInfo))]
    [ProtoInclude(22, typeof(SoulInfo))]
    public class ItemBaseInfo
    {

        /// <summary>
        /// Sprite key is "it-" followed by the ID, so 8888 gives "it-8888".
        /// </summary>
        public static string GetSprName(int idItem)
        {
            return "it-" + idItem;
        }

        /// <summary>
        /// Text key is ItemTxtHead plus the ID, so 9999 looks up "Item9999"; the name properties
        /// below use the same pattern with fixed IDs.
        /// </summary>
        public static string GetItemName(int idItem)
        {
            return Txt.GetString(ItemTxtHead + idItem);
        }

        public static string MoneyName => Txt.GetString(ItemTxtHead + IDMoney);

        public static string GoldName => Txt.GetString(ItemTxtHead + IDGold);

        public static string ExpXiakeName => Txt.GetString(ItemTxtHead + IDExpXiake);

        public static string ShengWangName => Txt.GetString(ItemTxtHead + IDShengWang);

        public static string RongYuName => Txt.GetString(ItemTxtHead + IDRongYu);

        public static string HunYuName => Txt.GetString(ItemTxtHead + IDXiaHun);

        public static string TiliName => Txt.GetString(ItemTxtHead + IDTiLi);

        public static string NailiName => Txt.GetString(ItemTxtHead + IDNaiLi);

        /// <summary>
        /// These IDs serve both as item IDs and as suffixes of ItemTxtHead text keys, so the name
        /// properties above depend on them; IsGoldItem treats the ones with at most five digits as
        /// gold-type.
        /// </summary>
        public const int IDMoney = 8888;
        public const int IDGongXian = 11111;
        public const int IDAtk = 999;
        public const int IDXiLian = 7000002;
        public const int IDExpBaoWuBook = 5001001;
        public const int IDExpBaoWuEquip = 5001003;
        public const int IDJingHuaBaoWuBook = 5001005;
        public const int IDJingHuaWuEquip = 5001006;
        public const int IDGold = 9999;
        public const int IDStarLevel = 888;
        public const int IDPVPProtect = 7000004;
        public const int IDChatWorld = 7000019;
        public const string ItemTxtHead = "Item";
        public const int IDExpXiake = 7777;
        public const int IDShengWang = 6666;
        public const int IDRongYu = 22222;
        public const int IDXiaHun = 5555;
        public const int IDTiLi = 4444;
        public const int IDNaiLi = 3333;
        /// <summary>
        /// Quality levels 1 to 7; Quality itself is a plain int and is not clamped to this range
        /// here.
        /// </summary>
        public const byte Qulity7 = 7;
        public const byte Qulity6 = 6;
        public const byte Qulity5 = 5;
        public const byte Qulity4 = 4;
        public const byte Qulity3 = 3;
        public const byte Qulity2 = 2;
        public const byte Qulity1 = 1;
        #region 属性
        /// <summary>
        /// Tags 1 to 5 plus 6 and 7 below are the serialized base fields; subtype data travels
        /// separately under the ProtoInclude tags, so subtypes may reuse numbers from 1 up.
        /// </summary>
        [ProtoMember(1)]
        public int ID;

        [ProtoMember(2)]
        public string Name;
        [ProtoMember(3)]
        public int Quality;

        [ProtoMember(4)]
        public int LevelBase;
        [ProtoMember(5)]
        public string Desc;
        #endregion

        #region 额外属性
        [ProtoMember(6)]
        public bool IsCollect = false;

        /// <summary>
        /// 暂时保留属性
        /// </summary>
        [ProtoMember(7)]
        public int[] LevelGetID;
        //是否解锁 由服务器决定
        public bool IsGet = false;
        
        /// <summary>
        /// Fields from here down have no ProtoMember, so deserialization never fills them; of
        /// these, Clone copies only NameSuiPian and SuiPianSprName.
        /// </summary>
        public int Nums = 0;
        public int Level = 0;
        public int LevelBig = 0;
        public int Exp = 0;
        public int ExpMax = 0;
        public string NameSuiPian = string.Empty;
        public string SuiPianSprName = string.Empty;
        #endregion
        /// <summary>
        /// Debug text; Quality and Level are not included, unlike the XiaKeBaseInfo version.
        /// </summary>
        public override string ToString()
        {
            return "ID:" + ID + ",Name:" + Name + ",Nums=" + Nums + ",Desc=" + Desc;
        }

        /// <summary>
        /// Virtual and returns ID in the base; a subtype override changes which icon ID callers
        /// get.
        /// </summary>
        public virtual int IconID => ID;

        /// <summary>
        /// The two player IDs show UserConfig.RoleName instead of the table Name, so ID 1000002
        /// ignores Name. The static IDPlayer0 and IDPlayer1 are read at call time.
        /// </summary>
        public string NameQuality
        {
            get
            {
                if (ID == XiaKeBaseInfo.IDPlayer0 || ID == XiaKeBaseInfo.IDPlayer1)
                {
                    return Txt.GetQualityStr(Quality, UserConfig.RoleName);
                }
                else
                {
                    return Txt.GetQualityStr(Quality, Name);
                }
            }
        }
        /// <summary>
        /// Same player check, but other items go through MLableType.GetQualityColor while players
        /// use Txt.GetQualityColor, so the two branches may format differently.
        /// </summary>
        public string NameQualityShow
        {
            get
            {
                if (ID == XiaKeBaseInfo.IDPlayer0 || ID == XiaKeBaseInfo.IDPlayer1)
                {
                    return Txt.GetQualityColor(Quality, UserConfig.RoleName);
                }
                else
                {
                    return MLableType.GetQualityColor(Quality, Name);
                }
            }
        }

        /// <summary>
        /// Looks up the label "XKQulity-" plus Quality, then formats it by the same Quality through
        /// GetQualityStr.
        /// </summary>
        public string QualityStr => Txt.GetQualityStr(Quality, Txt.GetString("XKQulity-" + Quality));

        /// <summary>
        /// Appends the localized "EquipPopupFont9" text after the given value.
        /// </summary>
        public static string GetPopupInfoValue(string sFlag)
        {
            return sFlag + Txt.GetString("EquipPopupFont9");
        }
        /// <summary>
        ///  克隆出未拥有的道具
        /// </summary>
        public virtual ItemBaseInfo Clone()
        {
            // Copies the tagged base fields, IsCollect and the two SuiPian strings. Nums, Level,
            // LevelBig, Exp, ExpMax, IsGet and LevelGetID stay at their defaults, so the copy has
            // count 0 until a caller sets Nums, as VIPShopGoodsItem.ItemInfo does.
            ItemBaseInfo item = new ItemBaseInfo();
            item.ID = this.ID;
            item.IsCollect = this.IsCollect;
            item.Name = this.Name;
            item.Quality = this.Quality;
            item.LevelBase = this.LevelBase;
            item.Desc = this.Desc;

            item.NameSuiPian = this.NameSuiPian;
            item.SuiPianSprName = this.SuiPianSprName;
            return item;
        }

        public string NameShow => Name;

        /// <summary>
        ///联动控件 应统一为碎片控件
        /// </summary>
        public bool IsSuiPian
        {
            get
            {
                // The type comes from UIFactory.GetIDType on the ID alone, so the answer follows
                // the ID, not the runtime subtype. BaoWu counts as true along with the three
                // SuiPian types, and any other type gives false.
                UIPropties.ItemIDType type = UIFactory.GetIDType(ID);
                switch (type)
                {
                    case UIPropties.ItemIDType.BaoWu:
                    case UIPropties.ItemIDType.EquipSuiPian:
                    case UIPropties.ItemIDType.BaoWuSuiPian:
                    case UIPropties.ItemIDType.XiaKeSuiPian:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// 根据物品id  只为区别金币类型
        /// </summary>
        public static bool IsGoldItem(int itemID)
        {
            // Decides by the number of characters in the decimal ID: 9999 (four) and 22222 (five)
            // return true, while 7000002 (seven) returns false. A minus sign counts too, so -1
            // (two characters) returns true.
            string id = itemID.ToString();
            if (id.Length <= 5)
                return true;
            return false;
        }
    }
    /// <summary>
    /// 伙伴
    /// </summary>
    [ProtoContract]
    public class XiaKeBaseInfo : ItemBaseInfo
    {
        #region Const
        /// <summary>
        /// IDBossStart is the exclusive upper bound used by IsMainPlayer; FileName is this table's
        /// path under the db folder.
        /// </summary>
        public const int IDStart = 100;
        public const string FileName = "db/xiake.db";
        public const int IDBossStart = 1010001;
        public const int IDPlayerLevelStart = 1001001;
        public const int IDPlayerLevelEnd = 1001020;
        public const int IDPlayerFashonStart = 1001501;
        public const int IDPlayerFashonEnd = 1001550;
        /// <summary>
        /// 天 赋 加成  相性
        /// </summary>
        public const byte SchoolGood = 1;
        /// <summary>
        /// SchoolGood, SchoolBad and SchoolNormal are distinct byte codes 1, 2 and 3.
        /// </summary>
        public const byte SchoolBad = 2;
        public const byte SchoolNormal = 3;
        #endregion

        #region 基本属性
        /// <summary>
        /// Tags 1 to 19 here belong to the XiaKeBaseInfo subtype message, so they do not clash with
        /// the base tags 1 to 7.
        /// </summary>
        [ProtoMember(1)]
        public int SchoolID;
        /// <summary>
        /// 显示在门派显示框的 名字
        /// </summary>
        [ProtoMember(2)]
        public string NameMenPai;
        /// <summary>
        /// 是否可炼化
        /// </summary>
        [ProtoMember(3)]
        public bool IsLianHua;
        /// <summary>
        /// 完全体的显示 大立绘
        /// </summary>
        [ProtoMember(4)]
        public bool IsBigStrong;
        /// <summary>
        /// 合成需要的碎片数
        /// </summary>
        [ProtoMember(5)]
        public string MakeNumsNeed;

        [ProtoMember(6)]
        public int StrongNeedID;
        [ProtoMember(7)]
        public int SkillBaseID;
        [ProtoMember(8)]
        public int SkillID;
        [ProtoMember(9)]
        public string[] SkillTiaFu;
        /// <summary>
        /// 配缘 针对上阵下路的 触发属性加成id/技能id
        /// </summary>
        [ProtoMember(10)]
        public int[] SkillPeiYuan;
        /// <summary>
        /// 玩家人性别   1男 2女 针对到位
        /// </summary>
        [ProtoMember(11)]
        public int Sex;
        /// <summary>
        /// 吞噬返还的数源晶    换成唯一通用道具数量
        /// </summary>
        [ProtoMember(12)]
        public int NumsBackHunYu;

        /// <summary>
        /// 亲近的 forID
        /// </summary>
        [ProtoMember(13)]
        public int FriendlyID;
        /// <summary>
        /// 副属性 配置
        /// </summary>
        [ProtoMember(14)]
        public int PropMinorID;
        /// <summary>
        /// 类别
        /// </summary>
        [ProtoMember(15)]
        public int XKType;
        /// <summary>
        /// buff miss的音效资源
        /// </summary>
        [ProtoMember(16)]
        public int TypeBuffMiss;
        /// <summary>
        /// buff 各自的音效资源
        /// </summary>
        [ProtoMember(17)]
        public int TypeSound;
        /// <summary>
        /// buff 各自对应的资源id
        /// </summary>
        [ProtoMember(18)]
        public string SoundRes;
        /// <summary>
        /// 声音击中类型：0-没声音，1-击中
        /// </summary>
        [ProtoMember(19)]
        public int XKTypeHit;
        #endregion

        #region 额外属性
        /// <summary>
        /// 慎用
        /// </summary>
        public int[] PropValue;
        #endregion
        #region 额外操作
        /// <summary>
        /// Static fields rather than constants, so IsMainPlayer and ItemBaseInfo.NameQuality read
        /// their current values; assigning them changes both.
        /// </summary>
        public static int IDPlayer0 = 1000001;
        public static int IDPlayer1 = 1000002;
        public static int IDPlayerLevelBig = 1001002;
        public static int IDPlayer0Max = 1001007;
        public static int IDPlayer1Max = 1001014;
        public static bool IsMainPlayer(int id)
        {
            // IDs 0 or 1, either player ID, or anything from IDPlayerLevelBig upward count, but
            // only below IDBossStart. 1000001 is true; 1005000 is true (at least 1001002 and below
            // 1010001); 1010001 is false; 500 is false.
            return (id <= 1 || id == IDPlayer0 || id == IDPlayer1 || id >= IDPlayerLevelBig) && id < IDBossStart;
        }

        /// <summary>
        /// XKType 3 marks the main character; MaxLevel below branches on this.
        /// </summary>
        public bool IsMainXiaKe => XKType == 3;
        /// <summary>
        /// 是否是 通天塔 老头
        /// </summary>
        public bool IsSpec => XKType == 1;

        /// <summary>
        /// 玩家主角卡 副将卡
        /// </summary>
        public int MaxLevel
        {
            // XKType 3 uses the player level cap from LvUpInfo. Every other character is capped at
            // the Level of MDBFactory.Instance.XiaKePlayer, so its cap follows that entry as it
            // changes.
            get
            {
                if (IsMainXiaKe)
                {
                    return MDBFactory.Instance.LvUpInfo.LevelMaxPlayer;
                }
                else
                {
                    return MDBFactory.Instance.XiaKePlayer.Level;
                }
            }
        }


        /// <summary>
        /// Debug text that adds Quality and SchoolID to the base fields.
        /// </summary>
        public override string ToString()
        {
            return "ID:" + ID + ",Name:" + Name + ",Quality:" + Quality + ",SchoolID:" + SchoolID + ",LevelBase:" + LevelBase;
        }

        /// <summary>
        /// Text key is "XKType-" plus SchoolID, resolved through FactoryNGUI rather than Txt.
        /// </summary>
        public string SchoolStr => FactoryNGUI.GetString("XKType-" + SchoolID);

        /// <summary>
        /// Returns the bare FactoryNGUI label, without the GetQualityStr formatting of
        /// ItemBaseInfo.QualityStr. Which version runs depends on whether the reference is typed as
        /// XiaKeBaseInfo.
        /// </summary>
        public string QualityStr => FactoryNGUI.GetString("XKQulity-" + Quality);

        /// <summary>
        /// Formats PropValue with the default "=" separator.
        /// </summary>
        public string ProptisStr => ProptisStrong(PropValue);

        public static string ProptisStrong(int[] pValue)
        {
            return ProptisStrong(pValue, "=");
        }

        /// <summary>
        /// Builds one line per array index, passing the index as the property slot with its value
        /// and the flag. Each line ends in a newline, so three values give three lines and a
        /// trailing newline, and an empty array gives an empty string.
        /// </summary>
        public static string ProptisStrong(int[] pValue, string flag)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < pValue.Length; i++)
            {
                sb.Append(Txt.GetPropNameValue(i, pValue[i], flag) + "\n");
            }
            return sb.ToString();
        }

        public string[] TianFuStrBase
        {
            get
            {
                List<string> nowStr = new List<string>(0);
                foreach (string item in SkillTiaFu)
                {
                }
                return nowStr.ToArray();
            }
        }
        public string[] TianFuStr
        {
            get
            {
                List<string> nowStr = new List<string>(0);
                foreach (string item in SkillTiaFu)
                {
                }
                return nowStr.ToArray();
            }
        }

        public string[] PeiYuanStrBase
        {
            get
            {
                List<string> nowStr = new List<string>(0);
                foreach (int item in SkillPeiYuan)
                {
                    // IDs with no PeiYuanInfo are skipped, so the result can be shorter than
                    // SkillPeiYuan and its positions need not line up with it.
                    PeiYuanInfo peiyuan = MDBFactory.Instance.GetPeiyuanInfo(item);
                    if (peiyuan != null)
                    {
                        nowStr.Add(peiyuan.Name);
                    }
                }
                return nowStr.ToArray();
            }
        }

        public string[] PeiYuanStr
        {
            get
            {
                List<string> nowStr = new List<string>(0);
                foreach (int item in SkillPeiYuan)
                {
                    PeiYuanInfo peiyuan = MDBFactory.Instance.GetPeiyuanInfo(item);
                    if (peiyuan != null)
                    {
                        // Each entry is "Name:Desc" with its own trailing newline, for joining
                        // straight into one block of text.
                        nowStr.Add(peiyuan.Name + ":" + peiyuan.Desc + "\n");
                    }
                }
                return nowStr.ToArray();
            }
        }

        public string SkillBaseStr
        {
            get
            {
                // Returns "Name:Desc" of the base skill, or the literal "Skill null" when the
                // lookup gives null.
                SkillInfo skill = MDBFactory.Instance.GetSkillInfo(SkillBaseID);
                if (skill != null)
                {
                    return skill.Name + ":" + skill.Desc;
                }
                else
                {
                    return "Skill null";
                }
            }
        }
        public string SkillStr
        {
            get
            {
                // Same as SkillBaseStr but looks up SkillID.
                SkillInfo skill = MDBFactory.Instance.GetSkillInfo(SkillID);
                if (skill != null)
                {
                    return skill.Name + ":" + skill.Desc;
                }
                else
                {
                    return "Skill null";
                }
            }
        }

        public XiaKeBaseInfo Clone()
        {
            // Copies the base and subtype tagged fields plus the SuiPian strings. SkillTiaFu and
            // SkillPeiYuan are shared by reference with the source, so editing an element changes
            // both. PropValue and the untagged base fields such as Nums and IsGet start at their
            // defaults.
            XiaKeBaseInfo item = new XiaKeBaseInfo();
            item.Name = this.Name;
            item.ID = this.ID;
            item.IsCollect = this.IsCollect;
            item.Quality = this.Quality;
            item.LevelBase = this.LevelBase;
            item.Desc = this.Desc;

            item.SchoolID = this.SchoolID;
            item.NameMenPai = this.NameMenPai;
            item.IsLianHua = this.IsLianHua;
            item.IsBigStrong = this.IsBigStrong;
            item.MakeNumsNeed = this.MakeNumsNeed;
            item.StrongNeedID = this.StrongNeedID;
            item.SkillBaseID = this.SkillBaseID;
            item.SkillID = this.SkillID;
            item.SkillTiaFu = this.SkillTiaFu;
            item.SkillPeiYuan = this.SkillPeiYuan;
            item.Sex = this.Sex;
            item.NumsBackHunYu = this.NumsBackHunYu;

            item.FriendlyID = this.FriendlyID;
            item.PropMinorID = this.PropMinorID;
            item.XKType = this.XKType;
            item.TypeBuffMiss = this.TypeBuffMiss;
            item.TypeSound = this.TypeSound;
            item.SoundRes = this.SoundRes;
            item.XKTypeHit = this.XKTypeHit;

            item.SuiPianSprName = this.SuiPianSprName;
            item.NameSuiPian = this.NameSuiPian;
            return item;
        }
        #endregion

    }


    /// <summary>
    /// One record pairs LevelBase and Quality with four int arrays; the class has no computed
    /// members, so all reading logic lives with its callers.
    /// </summary>
    [ProtoContract]
    public class XiaKeStrongNeedInfo
    {
        public const string FileName = "db/xk/xksts-";
        [ProtoMember(1)] public int LevelBase;
        [ProtoMember(2)] public int[] MoneyNeed;
        [ProtoMember(3)] public int[] ExpNeed;
        [ProtoMember(4)] public int[] MoneyBack;
        [ProtoMember(5)] public int[] ExpBack;
        [ProtoMember(6)] public int Quality;
    }

    /// <summary>
    /// 01
    /// </summary>
    [ProtoContract]
    public class XiakeSpecTrainArchivList
    {
        /// <summary>
        /// Four arrays side by side: names, level counts, NaiLi maximums and descriptions.
        /// </summary>
        public const string FileName = "db/xiake-spec-archi.db";
        [ProtoMember(1)] public string[] Name;
        [ProtoMember(2)] public int[] LevelNumsNeed;
        [ProtoMember(3)] public int[] NaiLiMax;
        [ProtoMember(4)] public string[] Desc;
    }

    /// <summary>
    /// 02
    /// </summary>
    [ProtoContract]
    public class XiaKeSpecTrainLevelInfo
    {
        /// <summary>
        /// LevelUpProb is a float array while the other five arrays hold ints.
        /// </summary>
        public const string FileName = "db/xk/xksplv-";
        [ProtoMember(1)] public int[] ExpNeed;
        [ProtoMember(2)] public float[] LevelUpProb;
        [ProtoMember(3)] public int[] HP;
        [ProtoMember(4)] public int[] Attack;
        [ProtoMember(5)] public int[] DefNei;
        [ProtoMember(6)] public int[] DefWai;
    }
}
