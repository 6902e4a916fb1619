/*
 * Shows an equipment collection category and the share of it the player owns. On first enable it
 * requests the category from MDBFactory, chosen by this object's name, with HD as the callback. HD
 * stores and lists the groups and counts owned items against all items. Later enables reuse those
 * counts to redraw the bar and label.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoItem;

public class MEquipTabPanel : MUIPanel
{
    public MUIList mMyList;

    public List<CollectionList> MylistInfo;
    private bool isRead = false;

    private int CountAll;
    private int IsHD;
    public UISprite MyRoleValue;
    public UILabel MyTxtRole;

    public static string ModuleName = "mequiptabpanel_lua";
    public void OnEnable()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", this.gameObject)) return;

        // A list that already has items is not requested again.
        if (mMyList.listItem == null || mMyList.listItem.Count <= 0)
        {
            //调用ViewItemCollection
            if (this.gameObject.name == "WQ")
            {
                MDBFactory.Instance.ViewItemCollection(2, 1, HD);
            }
            else if (this.gameObject.name == "KJ")
            {
                MDBFactory.Instance.ViewItemCollection(2, 3, HD);
            }
            else if (this.gameObject.name == "TK")
            {
                MDBFactory.Instance.ViewItemCollection(2, 2, HD);
            }
            else if (this.gameObject.name == "XL")
            {
                MDBFactory.Instance.ViewItemCollection(2, 4, HD);
            }
        }
        // Before HD has run, the bar and label keep their scene values.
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
            // Groups holding 4 and 6 items with 3 owned give CountAll 10, a fillAmount of 0.3 and
            // the text "3/10".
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
