/*
 * Shows roles one page at a time. UpdateList stores the array, computes the page count, resets to
 * page 0 and sets a flag that LateUpdate consumes on a later frame. LateUpdate adds exactly
 * itemNums goTemple cells for the current page, giving cells past the array's end a null role. It
 * then refreshes the grid and the optional page indicator, and PageRoll triggers the same rebuild.
 */
using UnityEngine;
using System.Collections.Generic;



public class MRoleList : MonoBehaviour
{
    public GameObject goTemple;


    MRoleInfo[] items;
    private List<MPlayerIcon> listPlayer;
    public static bool IsUpdateList;

    public void UpdateList(MRoleInfo[] itemsUpdate)
    {
        MNGUITools.UpdateGrid(this.gameObject, true);
        items = null;
        items = itemsUpdate;
        isUpdate = true;
        // Ceiling division: 17 roles at 8 per page give 2 pages plus 1, so 3. An empty array gives
        // 0 pages.
        iPageNums = itemsUpdate.Length / itemNums;
        if (itemsUpdate.Length % itemNums > 0)
        {
            iPageNums++;
        }
        iPageCurrent = 0;

    }

    public void InitFromLocal()
    {
        UpdateList(MRoleInfo.Paners.ToArray());
    }


    /// <summary>
    /// Cells per page; it must be above 0. UpdateList divides by it, and LateUpdate needs at least
    /// one cell to set selectedItem.
    /// </summary>
    public int itemNums = 8;
    private int iPageNums;
    private int iPageCurrent;
    void Start()
    {
        MNGUITools.HiddenObject(goTemple);
    }
    public void OnDisable()
    {
        MNGUITools.UpdateGrid(this.gameObject, true);
    }

    public void UpdateRole()
    {
        if (listPlayer == null)
        {
            return;
        }
    }

    private void PageRoll(bool isLeft)
    {
        if (isLeft)
        {
            if (iPageCurrent > 0)
            {
                iPageCurrent--;
                isUpdate = true;
                MNGUITools.UpdateGrid(gameObject, true);
            }
        }
        else
        {
            // iPageNums - 1 is the last page index, so with 0 or 1 pages a right roll does
            // nothing.
            if (iPageCurrent < iPageNums - 1)
            {
                iPageCurrent++;
                isUpdate = true;
                MNGUITools.UpdateGrid(gameObject, true);
            }
        }
        MDebug.Log(iPageCurrent + "/" + iPageNums);
    }

    bool isUpdate = false;
    public MUIPage page;
    void LateUpdate()
    {
        if (isUpdate)
        {
            isUpdate = false;
            MPlayerIcon selectedItem = null;
            if (listPlayer == null)
            {
                listPlayer = new List<MPlayerIcon>(0);
            }
            int iItemIndex = iPageCurrent * itemNums;
            for (int i = iItemIndex; i < iItemIndex + itemNums; i++)
            {
                GameObject goItem = NGUITools.AddChild(gameObject, goTemple);
                MPlayerIcon icon = goItem.GetComponent<MPlayerIcon>();
                // Tags count from 2 across pages. For example, page index 1 at 8 per page tags its
                // cells 10 to 17.
                icon.sTag = (2 + i).ToString();
                if (i == iItemIndex)
                {
                    selectedItem = icon;
                }
                if (i < items.Length)
                {
                    icon.RoleInfo = items[i];
                    listPlayer.Add(icon);
                }
                else
                {
                    icon.RoleInfo = null;
                }
                icon.InitTransfer(i == iItemIndex);
            }
            MNGUITools.UpdateGrid(gameObject, false);
            selectedItem.UpdateInfo();
            if (page != null)
            {
                page.UpdatePage(iPageCurrent + 1, iPageNums);
            }
        }

    }
}
