/*
 * Write-only PlayerList property: assigning it keeps the reply in luckInfo, sets the title, copies
 * each player name into an object list for listName's UpdateList, and hides the wait bar.
 */
using System.Collections.Generic;
using UnityEngine;


public class MUILuckPlayerListPanel : MUIPanel
{
    public UILabel lableTitle;
    public MUIList listName;
    string[] sPlayerList;
    public ProtoGameRespon.LuckyPlayerList luckInfo;

    public ProtoGameRespon.LuckyPlayerList PlayerList
    {
        set
        {
            luckInfo = value;
            sPlayerList = value.playerName;
            lableTitle.text = value.Title;
            List<object> listTemp = new List<object>(0);
            foreach(string ss in sPlayerList)
            {
                listTemp.Add(ss);
            }
            listName.UpdateList(listTemp);
            UIFactory.Instance.HiddenWaitBar();
        }
    }
}
