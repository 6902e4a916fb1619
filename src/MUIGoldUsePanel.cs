/*
 * Confirmation panel for spending gold: BTUse calls confirmDelegate when one is set and then
 * destroys the panel; other clicks do nothing and never reach the base handler.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoEnum;

public class MUIGoldUsePanel : MUIPanel
{
    public MNumsItem GoldNeed;

    public UILabel lableTitle;
    public UILabel lableUseTitle;
    public UILabel lableUseTip;
    public UILabel lableConfirm;

    public NetEvent.AlertConfirmDelegate confirmDelegate;

    public override void Start()
    {
        base.Start();
    }

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BTUse"))
        {
            if (confirmDelegate != null)
            {
                confirmDelegate();
            }
            DestoryPanel();
        }
    }
}
