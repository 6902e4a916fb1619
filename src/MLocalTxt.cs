using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The client's local string table, behind Txt.GetString. It is read once, on first use, from
/// StreamingAssets/localtxt.txt: one "key=value" a line, '#' starts a comment line, and "\n" in a
/// value stands for a line break. A key the table does not hold comes back as the key itself.
/// </summary>
public static class MLocalTxt
{
    public const string FileName = "localtxt.txt";

    /// <summary>
    /// The loaded key/value pairs.
    /// </summary>
    public class LocalTextTable
    {
        private Dictionary<string, string> dicText = new Dictionary<string, string>();

        public bool IsContains(string key)
        {
            return key != null && dicText.ContainsKey(key);
        }

        public string GetValue(string key)
        {
            string value;
            if (key != null && dicText.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }

        public int Count
        {
            get { return dicText.Count; }
        }

        /// <summary>
        /// Adds the lines of a table; a later line for the same key replaces the earlier one.
        /// </summary>
        public void Load(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            string[] lines = text.Split('\n');
            foreach (string raw in lines)
            {
                string line = raw.TrimEnd('\r');
                if (line.Length == 0 || line[0] == '#')
                {
                    continue;
                }
                int index = line.IndexOf('=');
                if (index <= 0)
                {
                    continue;
                }
                string key = line.Substring(0, index).Trim();
                string value = line.Substring(index + 1).Replace("\\n", "\n");
                dicText[key] = value;
            }
        }
    }

    private static LocalTextTable mLocalText;

    public static LocalTextTable localText
    {
        get
        {
            if (mLocalText == null)
            {
                mLocalText = new LocalTextTable();
                ReadTable(mLocalText);
            }
            return mLocalText;
        }
    }

    private static void ReadTable(LocalTextTable table)
    {
        try
        {
            string path = Path.Combine(Application.streamingAssetsPath, FileName);
            if (File.Exists(path))
            {
                table.Load(File.ReadAllText(path));
            }
            else
            {
                MDebug.Log(path + " not exist");
            }
        }
        catch (Exception e)
        {
            MDebug.LogError(e.Message);
        }
    }

    /// <summary>
    /// Drops the loaded table so the next lookup reads the file again.
    /// </summary>
    public static void Reload()
    {
        mLocalText = null;
    }

    public static string GetString(string key)
    {
        string value = localText.GetValue(key);
        return value ?? key;
    }
}
