/*
 * On Start, offers control to the Lua module's OnEnable hook. If the module declines and a tab
 * selector is set, it selects the tab named by sTabDefault, "ZY".
 */
using UnityEngine;

using ProtoTip;
using ProtoRoleFight;
using ProtoTaskActive;

public class MUIHeroPavilionPanel : MUIPanel 
{
    public static string ModuleName = "MUIHeroPavilionPanel_lua";
    public static string sTabDefault = "ZY";
    public MUISelected tabHeroSelect;

    public override void Start()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", this.gameObject)) return;
        if (tabHeroSelect != null)
        {
            tabHeroSelect.SelectCurrent(sTabDefault);
        }
    }
}
