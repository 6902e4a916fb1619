using System;
using System.Text;
using UnityEngine;

/**
 * 用户配置信息
 */
public class MPrefs
{
    public MPrefs()
    {

    }

    public static String GetString(String key, String sDefault)
    {
        string sRs = (string)PlayerPrefs.GetString(key);
        if (sRs == null || sRs.Length <= 0)
            return sDefault;
        sRs = WWW.UnEscapeURL(sRs);
        if (sRs != null && sRs.Length > 0)
            return sRs;
        return sDefault;
    }

    public static bool GetBool(String key, bool sDefault)
    {
        string sRs = (string)PlayerPrefs.GetString(key);
        if (sRs == null || sRs.Length <= 0)
            return sDefault;
        sRs = WWW.UnEscapeURL(sRs);
        // Only "1" and "0" are recognised, as written by SetBool; any other stored text returns
        // the default.
        if (sRs != null && sRs.Length > 0 && sRs.Equals("1"))
            return true;
        if (sRs != null && sRs.Length > 0 && sRs.Equals("0"))
            return false;
        return sDefault;
    }

    public static int GetInt(String key, int iDefault)
    {
        string sRs = (string)PlayerPrefs.GetString(key);
        if (sRs == null || sRs.Length <= 0)
            return iDefault;
        sRs = WWW.UnEscapeURL(sRs);
        // int.Parse throws on text that is not a whole number, so a corrupt value raises instead
        // of falling back to the default.
        if (sRs != null && sRs.Length > 0)
            return int.Parse(sRs);
        return iDefault;
    }

    public static short GetShort(String key, int sDefault)
    {
        string sRs = (string)PlayerPrefs.GetString(key);
        if (sRs == null || sRs.Length <= 0)
            return (short)sDefault;
        sRs = WWW.UnEscapeURL(sRs);
        // A stored value outside the short range, such as "40000", throws OverflowException.
        if (sRs != null && sRs.Length > 0)
            return short.Parse(sRs);
        return (short)sDefault;
    }

    public static void SetString(String key, String sValue)
    {
        sValue = WWW.EscapeURL(sValue);
        PlayerPrefs.SetString(key, sValue);
    }

    public static void SetString(String key, int sValue)
    {
        SetString(key, sValue.ToString());
    }

    public static void SetBool(String key, bool sValue)
    {
        SetString(key, sValue ? "1" : "0");
    }

    public static void SetInt(String key, int sValue)
    {
        // Stores the digits unescaped; they read back the same through GetInt because unescaping
        // plain digits and a minus sign leaves them unchanged.
        PlayerPrefs.SetString(key, sValue.ToString());
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
