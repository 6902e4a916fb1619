using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The log file of the SDK connectors: each line is appended, with the time, to OutLog.txt in
/// the writable folder (and also goes to the console).
/// </summary>
public static class OutLog
{
    public const string FileName = "OutLog.txt";

    private static readonly object lockFile = new object();

    public static void LogFile(string log)
    {
        Debug.Log(log);
        try
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + log + Environment.NewLine;
            lock (lockFile)
            {
                File.AppendAllText(Path.Combine(Application.persistentDataPath, FileName), line);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("OutLog: " + e.Message);
        }
    }
}
