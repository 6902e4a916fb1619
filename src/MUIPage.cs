using System;
using UnityEngine;

/// <summary>
/// Pager "current/max". PageRoll moves one page and calls RollDeleg for the new page.
/// </summary>
public class MUIPage : MonoBehaviour
{
    public UILabel lablePage;

    /// <summary>
    /// Called after the page changed.
    /// </summary>
    public Action RollDeleg;

    private int iPageCurrent = 1;
    private int iPageMax = 1;

    public int PageCurrentNums
    {
        get { return iPageCurrent; }
    }

    public void UpdatePage(int current, int max)
    {
        iPageMax = Math.Max(max, 1);
        iPageCurrent = Math.Min(Math.Max(current, 1), iPageMax);
        if (lablePage != null)
        {
            lablePage.text = iPageCurrent + "/" + iPageMax;
        }
    }

    public void PageRoll(bool isForward)
    {
        int page = iPageCurrent + (isForward ? 1 : -1);
        if (page < 1 || page > iPageMax)
        {
            return;
        }
        UpdatePage(page, iPageMax);
        if (RollDeleg != null)
        {
            RollDeleg();
        }
    }
}
