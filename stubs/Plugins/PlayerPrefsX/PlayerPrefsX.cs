// Stand-in for PlayerPrefsX (the community ArrayPrefs2 script): string arrays kept on PlayerPrefs as JSON.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerPrefsX
{
    public static bool SetStringArray(string key, string[] stringArray)
    {
        PlayerPrefs.SetString(key, MiniJSON.JsonText.Write(stringArray ?? new string[0]));
        return true;
    }

    /// <summary>An empty array when the key is missing or holds no array.</summary>
    public static string[] GetStringArray(string key)
    {
        if (!PlayerPrefs.HasKey(key)) return new string[0];
        var list = MiniJSON.Json.Deserialize(PlayerPrefs.GetString(key)) as IList;
        if (list == null) return new string[0];
        var result = new string[list.Count];
        for (int i = 0; i < list.Count; i++) result[i] = list[i] as string;
        return result;
    }

    /// <summary>Appends the values to the array stored under the key (created when missing).</summary>
    public static bool AddStringToArray(string key, string[] values)
    {
        var all = new List<string>(GetStringArray(key));
        if (values != null) all.AddRange(values);
        return SetStringArray(key, all.ToArray());
    }

    /// <summary>Removes every occurrence of the value; false when it was not there.</summary>
    public static bool RemoveStringFromArray(string key, string value)
    {
        var all = new List<string>(GetStringArray(key));
        if (all.RemoveAll(s => s == value) == 0) return false;
        return SetStringArray(key, all.ToArray());
    }
}
