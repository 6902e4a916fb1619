/*
 * Builds a grid of login notices. It follows the same flow as the help list: UpdateList stores the
 * list and sets isUpdate, and the next Update adds one goTemple child per entry and refreshes the
 * grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class MNoticeLoginList : MBaseList
{
    private List<MNoticeLoginInfo> listHelp;



    public void UpdateList(List<MNoticeLoginInfo> helps)
    {
        listHelp = helps;
        MNGUITools.UpdateGrid(gameObject, true);
        isUpdate = true;
    }
    public void Update()
    {
        if (!isUpdate)
        {
            return;
        }

        isUpdate = false;
        for (int i = 0; i < listHelp.Count; i++)
        {
            GameObject goItem = NGUITools.AddChild(gameObject, goTemple);
            MNoticeLogin help = goItem.GetComponent<MNoticeLogin>();
            // Writes a 1-based Index into the shared info object before Info's setter copies it
            // into the index label. The first notice therefore shows 1.
            listHelp[i].Index = i + 1;
            help.Info = listHelp[i];
        }
        MNGUITools.UpdateGrid(gameObject, false);
    }


}
