/*
 * A tab button that fades its background to full alpha over 0.2 s when selected and to 0.6 when
 * not, clearing goButtonBG before each change.
 */
using UnityEngine;

public class MImageLookTabItem : MTabItem {
    public static string ModuleName = "mimagelooktabitem_lua";
    public override void DoSelected(bool isSelectd)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DoSelected", gameObject, isSelectd)) return;
        goButtonBG = null;
        if (isSelectd)
        {
            TweenAlpha.Begin(spriteBG.gameObject, 0.2f, 1.0f);
        }
        else
        {
            TweenAlpha.Begin(spriteBG.gameObject, 0.2f, 0.6f);
        }
    }
}
