using UnityEngine;

/// <summary>
/// Tab of an MUISelected tab bar. A page (goButtonBG) that is a panel is told when its tab shows
/// it (OnShow), as a frame tells the page it shows.
/// </summary>
public class MTabItem : MSelectItem
{
    public override void DoSelected(bool isSelectd)
    {
        base.DoSelected(isSelectd);
        MUIPanel page = isSelectd && goButtonBG != null ? goButtonBG.GetComponent<MUIPanel>() : null;
        if (page != null)
        {
            page.OnShow();
        }
    }
}
