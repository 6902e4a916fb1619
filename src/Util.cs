using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Helpers shared by the whole game: the Lua take-over guards, scene-object helpers (effects,
/// children, layers, activation), the DES cipher of the pay JSON, small text files and host name
/// resolution.
/// </summary>
public static class Util
{
    #region Lua take-over

    /// <summary>
    /// The guard at the top of a method: <c>if (Util.LuaToTakeOver(ModuleName + ".Start", gameObject)) return;</c>.
    /// True only when a loaded script defines the function <paramref name="name"/> (for example
    /// "mequipchiptab_lua.OnEnable") and it returns true for these arguments; the C# body is then
    /// skipped. Without the game's Lua manager, without the function, with a false, nil or empty
    /// result, or when the script fails, it is false and the C# body runs.
    /// </summary>
    public static bool LuaToTakeOver(string name, params object[] args)
    {
        object[] results = CallLua(name, args);
        if (results == null || results.Length == 0)
        {
            return false;
        }
        return results[0] is bool && (bool)results[0];
    }

    /// <summary>
    /// Like LuaToTakeOver for methods that return a value: the script returns <c>true, value...</c>
    /// and the values after the flag come back in <paramref name="ret"/> (callers read ret[0]).
    /// A script that returns its values without the flag (first result neither a boolean nor nil)
    /// takes over too, with all results in ret. Whole numbers from Lua come back as int, which is
    /// what the callers cast to.
    /// </summary>
    public static bool LuaToTakeOverRet(string name, ref object[] ret, params object[] args)
    {
        object[] results = CallLua(name, args);
        if (results == null || results.Length == 0 || results[0] == null)
        {
            return false;
        }
        object[] values;
        if (results[0] is bool)
        {
            if (!(bool)results[0])
            {
                return false;
            }
            values = new object[results.Length - 1];
            Array.Copy(results, 1, values, 0, values.Length);
        }
        else
        {
            values = (object[])results.Clone();
        }
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = LuaValueToClr(values[i]);
        }
        ret = values;
        return true;
    }

    private static object[] CallLua(string name, object[] args)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        try
        {
            if (Game.Instance == null || Game.Instance.gameMgr == null || Game.Instance.gameMgr.luaMgr == null)
            {
                return null;
            }
            return Game.Instance.gameMgr.luaMgr.CallLuaFunction(name, args ?? new object[0]);
        }
        catch (Exception e)
        {
            Debug.LogError("Lua " + name + " failed: " + e.Message);
            return null;
        }
    }

    private static object LuaValueToClr(object value)
    {
        if (value is long)
        {
            long l = (long)value;
            if (l >= int.MinValue && l <= int.MaxValue)
            {
                return (int)l;
            }
        }
        else if (value is double)
        {
            double d = (double)value;
            if (d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue)
            {
                return (int)d;
            }
        }
        return value;
    }

    #endregion

    #region Scene objects

    /// <summary>
    /// Creates an effect from a prefab path (PublicDataManager.pathParticles + name) at the world
    /// position <paramref name="pos"/>, under the panel <paramref name="panelName"/> when that panel
    /// is open, so it goes away with it. Returns null when the prefab cannot be loaded.
    /// </summary>
    public static GameObject CreateObj(string path, Vector3 pos, string panelName)
    {
        GameObject prefab = ResourcesLoader.Instance.Load(path, PublicDataManager.Instance.extension_prefab, panelName) as GameObject;
        if (prefab == null)
        {
            Debug.Log("CreateObj: no prefab " + path);
            return null;
        }
        GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (obj == null)
        {
            return null;
        }
        MUIPanel panel = UIFactory.Instance != null ? UIFactory.Instance.GetPanel(panelName) : null;
        if (panel != null)
        {
            obj.transform.parent = panel.transform;
            obj.transform.localScale = Vector3.one;
            NGUITools.SetLayer(obj, panel.gameObject.layer);
        }
        obj.transform.position = pos;
        return obj;
    }

    public static void Activate(Transform t)
    {
        if (t != null)
        {
            t.gameObject.SetActive(true);
        }
    }

    public static void Deactivate(Transform t)
    {
        if (t != null)
        {
            t.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Puts child under parent at the parent's origin, unrotated and unscaled. The layer is left
    /// as it is (callers set it with SetLayer).
    /// </summary>
    public static void AddChild(GameObject parent, GameObject child)
    {
        if (parent == null || child == null)
        {
            return;
        }
        Transform t = child.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }

    /// <summary>
    /// Sets the layer of go and of everything under it.
    /// </summary>
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null)
        {
            return;
        }
        NGUITools.SetLayer(go, layer);
    }

    /// <summary>
    /// A short jolt: the widget starts 12 units to the side and eases back to where it is.
    /// </summary>
    public static void NGUIShake(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        Vector3 origin = go.transform.localPosition;
        TweenPosition tp = TweenPosition.Begin(go, 0.3f, origin);
        tp.from = origin + new Vector3(12f, 0f, 0f);
        tp.to = origin;
        tp.method = UITweener.Method.EaseOut;
    }

    #endregion

    #region DES (pay JSON)

    /// <summary>
    /// Key of the pay JSON that the client and the game server share (PayOrderVerifyRequest and
    /// ClientRechargeRequest encryptionJson, ClientRechargeRespon.backJson). DES takes 8 bytes:
    /// the key's UTF-8 bytes are both the key and the IV.
    /// </summary>
    public static string DECKey
    {
        get { return "mPay2Key"; }
    }

    /// <summary>
    /// DES-CBC with PKCS7 padding over the UTF-8 text; the result is Base64.
    /// </summary>
    public static string DESEncrypt(string text, string key)
    {
        if (text == null)
        {
            text = string.Empty;
        }
        using (DES des = CreateDES(key))
        using (ICryptoTransform enc = des.CreateEncryptor())
        {
            byte[] input = Encoding.UTF8.GetBytes(text);
            byte[] output = enc.TransformFinalBlock(input, 0, input.Length);
            return Convert.ToBase64String(output);
        }
    }

    /// <summary>
    /// The reverse of DESEncrypt: Base64 in, UTF-8 text out.
    /// </summary>
    public static string DESDecrypt(string text, string key)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        using (DES des = CreateDES(key))
        using (ICryptoTransform dec = des.CreateDecryptor())
        {
            byte[] input = Convert.FromBase64String(text);
            byte[] output = dec.TransformFinalBlock(input, 0, input.Length);
            return Encoding.UTF8.GetString(output);
        }
    }

    private static DES CreateDES(string key)
    {
        byte[] keyBytes = new byte[8];
        byte[] src = Encoding.UTF8.GetBytes(key ?? string.Empty);
        Array.Copy(src, keyBytes, Math.Min(8, src.Length));
        DES des = DES.Create();
        des.Mode = CipherMode.CBC;
        des.Padding = PaddingMode.PKCS7;
        des.Key = keyBytes;
        des.IV = keyBytes;
        return des;
    }

    #endregion

    #region Text and files

    /// <summary>
    /// The UTF-8 text of data split into its lines (a leading byte order mark is dropped).
    /// </summary>
    public static List<string> ByteStreamToList(byte[] data)
    {
        List<string> list = new List<string>();
        if (data == null || data.Length == 0)
        {
            return list;
        }
        using (StreamReader reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                list.Add(line);
            }
        }
        return list;
    }

    /// <summary>
    /// The lines of path/fileName; empty when the file does not exist.
    /// </summary>
    public static List<string> ReadTxtFile(string path, string fileName)
    {
        string file = Path.Combine(path, fileName);
        if (!File.Exists(file))
        {
            return new List<string>();
        }
        return ByteStreamToList(File.ReadAllBytes(file));
    }

    /// <summary>
    /// Writes path/fileName anew (creating the folder): the head line when it is not empty, then
    /// the content.
    /// </summary>
    public static void WriteTxtFile(string path, string fileName, string head, string content)
    {
        if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        StringBuilder sb = new StringBuilder();
        if (!string.IsNullOrEmpty(head))
        {
            sb.Append(head).Append('\n');
        }
        sb.Append(content ?? string.Empty);
        File.WriteAllText(Path.Combine(path ?? string.Empty, fileName), sb.ToString(), new UTF8Encoding(false));
    }

    #endregion

    /// <summary>
    /// The IP address of a host name (IPv4 preferred). An address is returned as given, and so is
    /// a name that does not resolve.
    /// </summary>
    public static string DNSUrl2IP(string host)
    {
        if (string.IsNullOrEmpty(host))
        {
            return host;
        }
        IPAddress ip;
        if (IPAddress.TryParse(host, out ip))
        {
            return host;
        }
        try
        {
            IPAddress[] ips = Dns.GetHostAddresses(host);
            foreach (IPAddress a in ips)
            {
                if (a.AddressFamily == AddressFamily.InterNetwork)
                {
                    return a.ToString();
                }
            }
            if (ips.Length > 0)
            {
                return ips[0].ToString();
            }
        }
        catch (Exception e)
        {
            Debug.Log("DNSUrl2IP " + host + ": " + e.Message);
        }
        return host;
    }
}
