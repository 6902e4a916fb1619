/*
 * Hides the game frame while this panel is open and shows it again after base destruction.
 */
using Config;
using ProtoGameRequest;
using ProtoGameRespon;
using UnityEngine;

public class MUIRankListAllPanel : MUIPanel
{

    public override void Start()
    {
        UIFactory.Instance.DeActiveGameFrame();
        base.Start();
    }

    public override void DestoryPanel()
    {
        base.DestoryPanel();
        UIFactory.Instance.ActiveGameFrame();
    }
}
