using UnityEngine;

/// <summary>
/// Menu bar of the game frame; FocusMenu marks the entry of a panel as the current one.
/// </summary>
public class MUIGameMenuList : MonoBehaviour
{
    public string sMenuCurrent = string.Empty;

    public void FocusMenu(string sPanelName)
    {
        sMenuCurrent = sPanelName;
    }
}
