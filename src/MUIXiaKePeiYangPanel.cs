using UnityEngine;

/// <summary>
/// Hero training panel (PanelXiaKePeiYang, opened from the gift bag); its icon rows
/// (MFashionIconItem) load their icons under this panel's name.
/// </summary>
public class MUIXiaKePeiYangPanel : MUIPanel
{
    public static string ModuleName = "muixiakepeiyangpanel_lua";
}
