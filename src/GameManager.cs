using System;

/// <summary>
/// The game manager Game owns (Game.Instance.gameMgr): it holds the Lua manager, whose scripts
/// it loads when it is made, and runs the Lua callbacks that scripts of the UI name.
/// </summary>
public class GameManager : IDisposable
{
    public LuaScriptMgr luaMgr;

    public GameManager()
    {
        luaMgr = new LuaScriptMgr();
        luaMgr.LoadScripts(LuaScriptMgr.LuaPath);
    }

    /// <summary>
    /// Runs the Lua function named by a script's callback field (e.g. MUITimerLeft's
    /// LuaCallFuction, "module.Func"). An unset name or a function no script defines does
    /// nothing.
    /// </summary>
    public void OnLuaCallDeleg(string funcName, object[] args)
    {
        if (string.IsNullOrEmpty(funcName) || luaMgr == null)
        {
            return;
        }
        luaMgr.CallLuaFunction(funcName, args ?? new object[0]);
    }

    public void Dispose()
    {
        if (luaMgr != null)
        {
            luaMgr.Dispose();
            luaMgr = null;
        }
    }
}
