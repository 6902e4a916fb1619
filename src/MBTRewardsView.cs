using UnityEngine;

/// <summary>
/// Entry of the gifts menu: opens its panel, and is hidden while its activity is not running.
/// </summary>
public class MBTRewardsView : MUIButton
{
    /// <summary>
    /// Activity function the entry needs (MDBFactory.HDFuctionList); 0 = always shown.
    /// </summary>
    public int HDFunctionID;

    /// <summary>
    /// Panel opened by the entry; empty = the menu handles the click by the button's name.
    /// </summary>
    public string sPanelName;

    public void CheckIsNeedDisble()
    {
        bool isShow = HDFunctionID <= 0
            || (MDBFactory.Instance.HDFuctionList != null && MDBFactory.Instance.HDFuctionList.GetFunction(HDFunctionID) != null);
        MNGUITools.SetActive(gameObject, isShow);
    }

    public override void OnClick()
    {
        if (!CheckClick())
        {
            return;
        }
        if (!string.IsNullOrEmpty(sPanelName))
        {
            UIFactory.Instance.InitPanel(sPanelName);
        }
        if (PanelParent != null)
        {
            PanelParent.OnClick(gameObject);
        }
    }
}
