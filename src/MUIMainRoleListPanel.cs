using UnityEngine;

/// <summary>
/// Frame of the hero bag that hosts the hero and soul tabs; their rows (MMyRoleItem, MMySoulItem)
/// load their icons under this panel's name.
/// </summary>
public class MUIMainRoleListPanel : MUIPanel
{
    public static string ModuleName = "muimainrolelistpanel_lua";
}
