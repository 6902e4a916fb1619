/*
 * Loads one collection category the first time the panel is enabled, then shows how many of its
 * items are owned. OnEnable asks MDBFactory for the category picked by this object's name (MJ or
 * SQ), passing HD as the callback. HD fills the list, counts owned and total items, and sets the
 * fill bar and label. Later enables skip the request and redraw the bar from the stored counts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoItem;

public class MBaoWuTabPanel : MUIPanel
{
    public MUIList mMyList;

    public List<CollectionList> MylistInfo;
    private bool isRead = false;

    private int CountAll;
    private int IsHD;
    public UISprite MyRoleValue;
    public UILabel MyTxtRole;

    public static string ModuleName = "mbaowutabpanel_lua";
    public void OnEnable()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", this.gameObject)) return;

        // The request is made only while the list is empty, so enabling the panel again after data
        // arrived does not fetch again.
        if (mMyList.listItem == null || mMyList.listItem.Count <= 0)
        {
            //调用ViewItemCollection
            if (this.gameObject.name == "MJ")
            {
                MDBFactory.Instance.ViewItemCollection(3, 1, HD);
            }
            else if (this.gameObject.name == "SQ")
            {
                MDBFactory.Instance.ViewItemCollection(3, 2, HD);
            }
        }
        // isRead is set only in HD, so the counts are shown here only after data has arrived once.
        if (isRead == true)
        {
            MyRoleValue.fillAmount = (float)IsHD / (float)CountAll;
            MyTxtRole.text = IsHD + "/" + CountAll;
        }
    }


    public void HD(List<CollectionList> list)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HD", this.gameObject, list)) return;

        isRead = true;
        MylistInfo = list;
        List<object> tempHD = new List<object>();
        for (int i = 0; i < MylistInfo.Count; i++)
        {
            tempHD.Add(MylistInfo[i]);
        }
        mMyList.UpdateList(tempHD);

        //计算当前、总计的数量
        CountAll = 0;
        IsHD = 0;
        for (int j = 0; j < MylistInfo.Count; j++)
        {
            // For example, groups of 3 and 5 items give CountAll 8. With 2 owned, the bar fills to
            // 0.25 and the label reads "2/8".
            CountAll += MylistInfo[j].ListObj.Count;
        }
        for (int a = 0; a < MylistInfo.Count; a++)
        {
            for (int b = 0; b < MylistInfo[a].ListObj.Count; b++)
            {
                if (MylistInfo[a].ListObj[b].IsGet == true)
                {
                    IsHD++;
                }
            }
        }
        MyRoleValue.fillAmount = (float)IsHD / (float)CountAll;
        MyTxtRole.text = IsHD + "/" + CountAll;
    }


}
