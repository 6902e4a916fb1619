/*
 * Gifts menu panel. On start each reward view checks whether it should be disabled, then the grid
 * is flagged for repositioning. BTRewardsExchange opens the exchange rewards panel; every click
 * then goes to the base handler and destroys this panel.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoEnum;

public class MUIGiftsMenuPanel : MUIPanel
{
    public UIGridNew GridNew;
    public MBTRewardsView[] rewardsList;

    public MUIButton actCodeButton;
    public GameObject goBG;
    public override void OnUpdateInfo()
    {
        base.OnUpdateInfo();
    }

    public override void Start()
    {
        base.Start();

        foreach (MBTRewardsView a in rewardsList)
        {
            a.CheckIsNeedDisble();
        }

        GridNew.repositionNow = true;
    }

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BTRewardsExchange"))
        {
            UIFactory.Instance.InitPanel("PanelExchangeRewards");
        }
        base.HandleClick(go);
        DestoryPanel();
    }

    public void MoveOver()
    {
        // The background is hidden only when the learning check for this panel passes.
        if (MDBFactory.Instance.CheckPanelLearn(gameObject))
        {
            MNGUITools.DeActiveObject(goBG);
        }
    }
}
