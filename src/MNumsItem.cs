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

    /// <summary>
    /// The player's figure that UpdateInfo reads from the store (a field of MPlayerInfo, e.g. the
    /// prestige balance ShengWang); empty: the number last set.
    /// </summary>
    public string PlayerInfoField = string.Empty;

    public void UpdateInfo()
    {
        if (!string.IsNullOrEmpty(PlayerInfoField) && MDBFactory.Instance.PlayerInfo != null)
        {
            iNums = (int)typeof(ProtoGameRespon.MPlayerInfo).GetField(PlayerInfoField).GetValue(MDBFactory.Instance.PlayerInfo);
        }
        if (lableNums != null)
        {
            lableNums.text = sTitle + iNums;
        }
    }
}
