/*
 * Drives a tabbed panel whose first tab defaults to "1LoveKiss", passes ring updates to its kiss
 * sub-panel and opens another panel from one button. Each method first offers the call to the Lua
 * module named by ModuleName through Util.LuaToTakeOver, and runs its C# body only when that
 * returns false. The static SeletPanel finds the live instance through UIFactory and sends tab
 * changes to it.
 */
using UnityEngine;
using System;
using ProtoItem;
using ProtoGameRespon;

/// <summary>
/// 爱情小屋面板
/// </summary>
public class MUILoveHouse : MUIPanel
{
    public UILabel Batton0Lable;
    public MUILoveKisPanel loveKissPanel;

    public MUISelected tabMatchmakerTemple;
    public static string ModuleName = "muilovehouse_lua";
    public static string sTabDefault = "1LoveKiss";

    public void UpdateRing()
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateRing", new System.Object[] { gameObject })) return;
        loveKissPanel.UpdateRing();
    }

    public override void Start()
    {
        if (Util.LuaToTakeOver(ModuleName + ".Start", new System.Object[] { gameObject })) return;
        base.Start();
        SdkConectorDataEye.TrackOnEvent(Txt.GetString("Statistics5"));

        // Start selects whatever the static sTabDefault holds and then resets it, so a value
        // written there before the panel starts applies to one opening only.
        tabMatchmakerTemple.SelectCurrent(sTabDefault);
        sTabDefault = "1LoveKiss";
        setButton0Lable("LoveHouse5");
    }

    public void setButton0Lable(string key)
    {
        if (Util.LuaToTakeOver(ModuleName + ".setButton0Lable", new System.Object[] { gameObject, key })) return;
        Batton0Lable.text = Txt.GetString(key);
    }

    public void SeletTab(string sTab)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SeletTab", new System.Object[] { gameObject, sTab })) return; tabMatchmakerTemple.SelectCurrent(sTab);
    }

    public override void HandleClick(UnityEngine.GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new System.Object[] { gameObject, go })) return;
        if (UIFactory.IsClick(go, "0BUTTON"))
        {
            MUISongHuaPanel.ShowXiuShu();
        }
        else if (UIFactory.IsClick(go, "1BUTTON"))
        {
            return;
        }
    }

    #region 功能函数
    public static void SeletPanel(string sNameMenu)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SeletPanel", new System.Object[] { sNameMenu })) return;
        // If the panel registered as PanelLoveHouse is missing or is not a MUILoveHouse, the
        // as-cast gives null and the next line throws.
        MUILoveHouse mui = UIFactory.Instance.GetPanel("PanelLoveHouse") as MUILoveHouse;
        mui.select(sNameMenu);
    }

    public void select(string sNameMenu)
    {
        if (Util.LuaToTakeOver(ModuleName + ".select", new System.Object[] { gameObject, sNameMenu })) return;
        tabMatchmakerTemple.SelectCurrent(sNameMenu);
    }
    #endregion
}
