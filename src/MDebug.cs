/*
 * Static logging entry points over Unity's Debug class. LogError(Exception) and TestLog write
 * through Debug.LogError, and LogException writes through Debug.LogException. Methods with empty
 * bodies, such as Log and LogOk, drop their input.
 */
using System;
using UnityEngine;

public class MDebug
{
    public static bool IsTestHttp = false;

    public static String sDebug = "log:";

    public static void LogError(string info)
    {
        Debug.Log(info);
    }
    public static void LogWarning(string info)
    {
    }

    public static void LogError(Exception info)
    {
        Debug.LogError(info);
    }

    public static void LogException(Exception info)
    {
        Debug.LogException(info);
    }

    public static void Log(int info)
    {
    }

    public static void Log(Exception info)
    {

    }

    public static void LogOk(string info)
    {

    }

    public static void LogNew(string info)
    {

    }

    public static void Log(string info)
    {
    }

    public static void TestLog(string info)
    {
        Debug.LogError(info);
    }
}
