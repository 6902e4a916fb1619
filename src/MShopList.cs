/*
 * Fills a grid with one MGoods child per MGoodsInfo. UpdateList only stores the list and raises a
 * flag, and the children are built in the next LateUpdate.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoGameRespon;

public class MShopList : MBaseList
{
    private List<MGoodsInfo> goodsList;

    public void UpdateList(List<MGoodsInfo> goodsList)
    {
        MNGUITools.UpdateGrid(this.gameObject, true);
        this.goodsList = goodsList;
        isUpdate = true;
    }
    void LateUpdate()
    {
        if (!isUpdate)
        {
            return;
        }
        // The flag is cleared before building, so an UpdateList call made later schedules a fresh
        // rebuild.
        isUpdate = false;
        foreach (MGoodsInfo mInfo in goodsList)
        {
            GameObject goItem = NGUITools.AddChild(this.gameObject, goTemple);
            MGoods mItem = goItem.GetComponent<MGoods>();
            mItem.GoodsInfo = mInfo;
        }
        MNGUITools.UpdateGrid(this.gameObject, false);
    }

 
}
