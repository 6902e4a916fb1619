/*
 * Shows the gift bag list from MDBFactory each time the panel is enabled, and opens the training
 * panel when the StartTrain control is clicked.
 */
using UnityEngine;

using ProtoGameRespon;

public class MUIBagLipinList : MUIPanel
{

    public MUIList ListBag;

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "StartTrain"))
        {
            UIFactory.Instance.ShowGamePanel("PanelXiaKePeiYang");
        }
    }
    public void OnEnable()
    {
        UpdateBag();
    }
    public void UpdateBag()
    {
        ListBag.UpdateList(MDBFactory.Instance.BagLipin.ListBag);
    }
}
