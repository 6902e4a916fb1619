using UnityEngine;

/// <summary>
/// Number display (gold, level, score...): the label shows Title followed by Nums.
/// </summary>
public class MNumsItem : MonoBehaviour
{
    public UILabel lableNums;

    private int iNums;
    private string sTitle = string.Empty;

    public int Nums
    {
        get { return iNums; }
        set
        {
            iNums = value;
            UpdateInfo();
        }
    }

    public string Title
    {
        set
        {
            sTitle = value ?? string.Empty;
            UpdateInfo();
        }
    }

    public void UpdateInfo()
    {
        if (lableNums != null)
        {
            lableNums.text = sTitle + iNums;
        }
    }
}
