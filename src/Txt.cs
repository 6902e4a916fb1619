/*
 * Builds display strings for the UI. Most helpers look up a localized text by key through
 * MLocalTxt.GetString and wrap it in NGUI colour markup of the form [rrggbb]text[-]. Others return
 * fixed tokens or compose a key from a prefix and a number. All members are static, so every
 * caller shares the same colour values.
 */
using UnityEngine;

public class Txt
{
    static public string lable_test = "中国";
    static public string lable_next = "下一个Senes";
    static public string label_login = "登录游戏";
    static public string label_find_pwd = "找回密码";
    static public string label_register = "注册账号";
    static public string label_guest = "游客进入";

    /// <summary>
    /// Action name strings, kept in this order in a shared static array.
    /// </summary>
    static public string[] action_name = new string[] { "idle", "run", "act1", "win", "die" };

    /// <summary>
    /// Colour values are six-digit hex strings without a leading '#', because GetColorTxt and the
    /// named helpers put them straight inside square brackets.
    /// </summary>
    static public string ColorQianBlue = "00ffff";

    static public string ColorYellow = "FF9933";
    static public string ColorRed = "ff3300";
    static public string ColorGray = "999999";
    static public string ColorMagenta = "ff33cc";
    static public string ColorVilet = "cc33ff";
    static public string ColorGreen = "99FF66";
    static public string ColorBlue = "3366ff";
    static public string ColorOrange = "fdb43b";
    static public string ColorChartName = "a6734d";

    /// <summary>
    /// Returns the text unchanged; the quality argument does not affect the result.
    /// </summary>
    static public string GetQualityStr(int quality, string str)
    {
        return str;
    }

    /// <summary>
    /// Only qualities 3 to 6 get a colour. For example, quality 6 gives orange markup and quality 3
    /// gives green. Any other value, including 0 or negative numbers, returns the text with no
    /// markup.
    /// </summary>
    static public string GetQualityColor(int quality, string str)
    {
        switch (quality)
        {
            case 6:
                return GetColorTxt(str, ColorOrange);
            case 5:
                return GetColorTxt(str, ColorVilet);
            case 4:
                return GetColorTxt(str, ColorBlue);
            case 3:
                return GetColorTxt(str, ColorGreen);
            default:
                return str;
        }
    }

    //添加成功标签
    static public string GetSuccString()
    {
        return GetGreenTxt(GetString("Succeed"));
    }

    /// <summary>
    /// Example: GetColorTxt("Hi", ColorRed) gives "[ff3300]Hi[-]", where "[-]" closes the colour so
    /// that following text goes back to the previous one.
    /// </summary>
    public static string GetColorTxt(string text, string color)
    {
        return "[" + color + "]" + text + "[-]";
    }
    //colortx等级
    static public string GetLevelTxt(
        short level)
    {
        // Concatenating with empty strings converts the short to text before it is coloured.
        return GetGreenTxt("" + level + "");
    }

    static public string GetBuyTimeTip(string Name)
    {
        return GetString("VIPClean4") + Name + GetString("VIPClean5");
    }
    /// <summary>
    /// Every key-based helper here goes through this single lookup, so the behaviour for missing
    /// keys is whatever MLocalTxt.GetString does.
    /// </summary>
    static public string GetString(string key)
    {
        return MLocalTxt.GetString(key);
    }
    static public string GetVipNeedTip(int vipNeed)
    {
        // The localized prefix is green and the required level is red with "!" appended, so 3
        // gives the prefix followed by red "3!".
        return GetGreenString("VIPClean6") + GetRedTxt(vipNeed.ToString() + "!");
    }
    //添加成功标签
    static public string GetOkString(string key)
    {
        return GetGreenTxt(GetString(key));
    }
    static public string GetYellowString(string key)
    {
        return GetYellowTxt(GetString(key));
    }
    static public string GetErrorString(string key)
    {
        return GetRedTxt(GetString(key));
    }
    static public string GetStringNextLine(string key)
    {
        // Appends a newline so that consecutive results stack on separate lines.
        return GetString(key) + "\n";
    }

    static public string GetMagentaTxt(string text)
    {
        return "[" + ColorMagenta + "]" + text + "[-]";
    }

    static public string GetGreenTxt(string text)
    {
        return "[" + ColorGreen + "]" + text + "[-]";
    }
    static public string GetGreenString(string sKey)
    {
        return GetGreenTxt(GetString(sKey));
    }
    static public string GetChartNameString(string sKey)
    {
        return "[" + ColorChartName +"]" +GetString(sKey) + "[-]";
    }
    /// <summary>
    /// If the localized table has a "FirstURL" entry, the address is built from that host passed
    /// through Util.DNSUrl2IP, then the "FirstURLPort" text and a trailing slash. Otherwise it
    /// falls back to MSysUpdate.FirstURL. The check runs on every read, so nothing is cached.
    /// </summary>
    static public string FirstURL
    {
        get
        {
            if (MLocalTxt.localText.IsContains("FirstURL"))
            {
                return "http://" + Util.DNSUrl2IP(GetString("FirstURL")) + GetString("FirstURLPort") + "/";
            }
            return MSysUpdate.FirstURL;
        }
    }
    static public string GetGrayTxt(string text)
    {
        return "[" + ColorGray + "]" + text + "[-]";
    }
    static public string GetRedTxt(string text)
    {
        return "[" + ColorRed + "]" + text + "[-]";
    }

    static public string GetBlueTxt(string text)
    {
        return "[" + ColorBlue + "]" + text + "[-]";
    }

    static public string GetQianBlueTxt(string text)
    {
        return "[" + ColorQianBlue + "]" + text + "[-]";
    }
    static public string GetNumsTipTxt(int nums)
    {
        // Zero counts as not positive, so 0 becomes red "0" with no sign, while 5 becomes green
        // "+5" and -2 becomes red "-2".
        if (nums > 0)
            return GetGreenTxt("+" + nums);
        return GetRedTxt(nums.ToString());
    }
    static public string GetNumsTipTxt(int nums, int numsMax)
    {
        // Red while the count is below the maximum, green once it is reached or exceeded. For
        // example, 3 and 5 give red "3/5", and 5 and 5 give green "5/5".
        if (nums < numsMax)
            return GetRedTxt(nums + "/" + numsMax);
        return GetGreenTxt(nums + "/" + numsMax);
    }
    static public string GetGangNameTxt(string text)
    {
        // Uses a fixed inline colour instead of one of the named colour fields.
        return "[683610]" + text + "[-]";
    }

    static public string GetYellowTxt(string text)
    {
        return "[" + ColorYellow + "]" + text + "[-]";
    }

    /// <summary>
    /// Short parenthesised tokens are returned as plain text and are not localized or coloured.
    /// </summary>
    static public string GetLockStr { get { return "(lk)"; } }
    static public string GetLevelUpTipStr { get { return "(lv)"; } }
    static public string GetUseStr { get { return "(us)"; } }
    static public string GetClearStr { get { return "(cl)"; } }
    static public string GetJunlinStr { get { return "(jl)"; } }
    static public string GetJunGongStr { get { return "(jg)"; } }
    /// <summary>
    /// These labels take a localized key, make it green (or red for the attack label) and add a
    /// colon, ready to be followed by a value.
    /// </summary>
    static public string GetTiliStr { get { return GetOkString("TxtTili") + ":"; } }
    static public string GetLingStr { get { return GetOkString("TxtLinyun") + ":"; } }
    static public string GetShengStr { get { return GetOkString("TxtSheng") + ":"; } }
    static public string GetExpStr { get { return GetOkString("TxtExp") + ":"; } }
    static public string GetStarStr { get { return "icon_xin"; } }
    static public string GetGoldStr { get { return GetOkString("TxtGold") + ":"; } }
    static public string GetAttackStr { get { return GetErrorString("TxtAtk") + ":"; } }
    static public string GetMoneyStr { get { return GetOkString("TxtMoney") + ":"; } }
    //显示阵营
    static public string GetZhenYing(int zyID)
    {
        // IDs of zero or below give an empty string. Positive IDs shift down by one, so ID 1 gives
        // "(zy0)" and ID 3 gives "(zy2)".
        if (zyID <= 0)
            return string.Empty;
        return "(zy" + (zyID - 1) + ")";
    }

    static public string GetYouhaoStr { get { return "(smile)"; } }

    static public string GetMapName(int mapId)
    {
        // Keys are built by appending the number to a fixed prefix, so map 12 looks up
        // "CityName12".
        return GetString("CityName" + mapId);
    }

    static public string GetPropName(int i)
    {
        return GetString("Prop" + i);
    }

    static public string GetPropNameValue(int i, int pValue)
    {
        return GetString("Prop" + i) + ":" + pValue;
    }

    /// <summary>
    /// The enum is cast to its integer value, so this builds the same "Prop" key as the int
    /// overload.
    /// </summary>
    static public string GetPropNameValue(ProtoItem.PropIndex i, int pValue)
    {
        return GetString("Prop" + (int)i) + ":" + pValue;
    }

    static public string GetPropNameValue(int i, int pValue, string sFlag)
    {
        // The caller-supplied separator replaces the default colon, so index 2, value 40 and " +"
        // produce the "Prop2" text followed by " +40".
        return GetString("Prop" + i) + sFlag + pValue;
    }

    static public string GetPropNameValue(ProtoItem.PropIndex i, int pValue, string sFlag)
    {
        return GetString("Prop" + (int)i) + sFlag + pValue;
    }

    static public string GetGuaName(int id)
    {
        return GetString("GuaItem" + id);
    }
    //判断等级不足    
    static public string GetLevelLimitError(int LevelMin)
    {
        // Only the level text from MNGUITools.GetLevelString is coloured red; the localized prefix
        // keeps its own formatting.
        return GetString("FuncTip0") + GetRedTxt(MNGUITools.GetLevelString(LevelMin));
    }
    //判断VIP不足
    static public string GetVipNotEnoughTip(int VipNeed)
    {
        return GetErrorString("VipTip0") + GetGreenTxt(VipNeed.ToString()) + "!";
    }

    //获取帮派名称
    static public string GetGangNameShow(string sGang)
    {
        // Null and empty names both fall through to the red localized "GangTip8" text, and any
        // non-empty name is returned as it is.
        if (sGang != null && sGang.Length > 0)
        {
            return sGang;
        }

        return GetErrorString("GangTip8");
    }
}
