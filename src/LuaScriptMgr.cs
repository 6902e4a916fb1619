using System;
using System.Collections.Generic;
using System.IO;
using NLua;
using UnityEngine;

/// <summary>
/// The game's Lua manager (Game.Instance.gameMgr.luaMgr), on NLua. At start it runs every .lua
/// file under StreamingAssets/lua/ (sub-folders too, in path order) in one Lua state; the
/// scripts define module tables of functions, e.g. <c>mgame_lua.GetIsDisableVIP</c>, that the
/// C# code calls by name to let Lua take a method over.
/// </summary>
public class LuaScriptMgr : IDisposable
{
    /// <summary>
    /// Folder of the scripts, under StreamingAssets.
    /// </summary>
    public const string LuaFolder = "lua";

    private Lua lua;
    private readonly object lockLua = new object();

    public LuaScriptMgr()
    {
        lua = new Lua();
    }

    public static string LuaPath
    {
        get { return Path.Combine(Application.streamingAssetsPath, LuaFolder); }
    }

    /// <summary>
    /// Runs every .lua file under folder. A script that fails is logged and the others still
    /// load.
    /// </summary>
    public void LoadScripts(string folder)
    {
        if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
        {
            Debug.Log("Lua: no script folder " + folder);
            return;
        }
        string[] files = Directory.GetFiles(folder, "*.lua", SearchOption.AllDirectories);
        Array.Sort(files, StringComparer.Ordinal);
        foreach (string file in files)
        {
            try
            {
                lock (lockLua)
                {
                    lua.DoFile(file);
                }
                Debug.Log("Lua: loaded " + file);
            }
            catch (Exception e)
            {
                Debug.LogError("Lua: " + file + " failed: " + e.Message);
            }
        }
    }

    /// <summary>
    /// Calls the function name ("module.Func", or a global "Func") with args and returns what
    /// it returns (an empty array when it returns nothing). Null when no loaded script defines
    /// the function, or when the call fails (the error is logged): the C# body then runs.
    /// Lua numbers come back as long (integers) or double.
    /// </summary>
    public object[] CallLuaFunction(string name, params object[] args)
    {
        if (lua == null || string.IsNullOrEmpty(name))
        {
            return null;
        }
        lock (lockLua)
        {
            LuaFunction func = GetFunction(name);
            if (func == null)
            {
                return null;
            }
            try
            {
                object[] results = func.Call(args ?? new object[0]);
                return results ?? new object[0];
            }
            catch (Exception e)
            {
                Debug.LogError("Lua: " + name + " failed: " + e.Message);
                return null;
            }
            finally
            {
                func.Dispose();
            }
        }
    }

    /// <summary>
    /// Walks the dotted path table by table; null as soon as a part is missing or is not a
    /// table, or when the last part is not a function. (Looking a dotted path up in one go
    /// would make the Lua API fail on a missing module.)
    /// </summary>
    private LuaFunction GetFunction(string name)
    {
        string[] parts = name.Split('.');
        object value = lua[parts[0]];
        for (int i = 1; i < parts.Length; i++)
        {
            LuaTable table = value as LuaTable;
            if (table == null)
            {
                DisposeValue(value);
                return null;
            }
            value = table[parts[i]];
            table.Dispose();
        }
        LuaFunction func = value as LuaFunction;
        if (func == null)
        {
            DisposeValue(value);
        }
        return func;
    }

    private static void DisposeValue(object value)
    {
        IDisposable d = value as IDisposable;
        if (d != null)
        {
            d.Dispose();
        }
    }

    public void Dispose()
    {
        lock (lockLua)
        {
            if (lua != null)
            {
                lua.Dispose();
                lua = null;
            }
        }
    }
}
