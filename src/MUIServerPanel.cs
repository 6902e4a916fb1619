/*
 * Runs the server list. ShowServerPanel opens PanelServerList, fills its MUIList and hides the
 * wait bar. SelectServer records the choice, refreshes the account panel and closes itself;
 * without an SDK it also starts the game at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MUIServerPanel : MUIPanel
{
    public MUIList listUI;

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go,string.Empty ))
        {
        }
    }

    public void ShowServerList(List<System.Object> listServer)
    {

        listUI.UpdateList(listServer);
        UIFactory.Instance.HiddenWaitBar();
    }

    public static void ShowServerPanel(List<System.Object> listServer)
    {
        MUIServerPanel sp = UIFactory.Instance.InitPanel("PanelServerList").GetComponent<MUIServerPanel>();
        sp.ShowServerList(listServer);
    }

    public void SelectServer(MServerInfo serverInfo)
    {
        UserConfig.SelectServer(serverInfo);
        MUIAccountPanel.UpdateAcountInfo();
        DestoryPanel();
        if (!MSysUpdate.IsUseSdk)
        {
            MUIAccountPanel.StartGameFromServerList();
        }
    }
    /// <summary>
    /// Replaces OnDestroy without calling the base version.
    /// </summary>
    public override void OnDestroy()
    {

    }
}
