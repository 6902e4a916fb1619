/*
 * Top-level shop panel. On Start it selects the tab named in the static sTabDefault and then
 * resets that name, so a caller's preset applies only to the next opening.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;

public class MUIShop : MUIPanel
{
    public static string sTabDefault = "0XiakeShop";
    public MUISelected tabShop;

    public GameObject goTabTest;
    public GameObject goTabVip;
    public override void Start()
    {
        base.Start();
        tabShop.SelectCurrent(sTabDefault);
        sTabDefault = "0XiakeShop";
        // Later checks override earlier ones: the test tab is hidden outside test mode and shown
        // in always-test or cheat mode. It is hidden again when IsSELMELIN is set, whatever came
        // before.
        if(!UIStartApp.Instance.IsTest)
        {
            MNGUITools.DeActiveObject(goTabTest);
        }
        if (UIStartApp.Instance.IsAlwaysTest||UIStartApp.Instance.IsCheat)
        {
            MNGUITools.ActiveObject(goTabTest);
        }
        if(UIStartApp.Instance.IsSELMELIN)
        {
            MNGUITools.DeActiveObject(goTabTest);
        }
        if (MSysUpdate.IsDisableVIP)
        {
            MNGUITools.DeActiveObject(goTabVip);
        }
        MDBFactory.Instance.CheckPanelLearn(gameObject);
    }
    public void SeletTab(string sTab)
    {
        tabShop.SelectCurrent(sTab);
    }
    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "0BTPay"))
        {
            UIFactory.Instance.InitPayListPanel(1);
        }
    }
}
