/*
 * Builds a grid of help entries. UpdateList stores the list, calls MNGUITools.UpdateGrid with true
 * and sets isUpdate. The next Update adds one goTemple child per entry, gives each its MHelpInfo,
 * and then calls UpdateGrid with false.
 */
using UnityEngine;
using System.Collections.Generic;

public class MHelpList : MBaseList
{
    private List<MHelpInfo> listHelp;



    public void UpdateList(List<MHelpInfo> helps)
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
            MHelp help = goItem.GetComponent<MHelp>();
            help.HelpInfo = listHelp[i];
        }
        MNGUITools.UpdateGrid(gameObject, false);
    }


}
