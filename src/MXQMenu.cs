using UnityEngine;
using ProtoItem;
using ProtoGameRespon;
/// <summary>
/// After the base click handling, and only when the button is not disabled, "11BTXQ" opens the
/// matchmaker temple if mMerryPlayerDetail is set; otherwise it shows the JiaYuanName9 tip.
/// </summary>
public class MXQMenu:MUIButton
{

    public override void OnClick()
    {
        base.OnClick();
        if (!IsDisable)
        {
            
            if (gameObject.name == "11BTXQ")
            {
                if (MDBFactory.Instance.mMerryPlayerDetail != null)
                {
                    UIFactory.Instance.ShowGamePanel("PanelMatchmakerTemple");
                }
                else
                {
                    UIFactory.Instance.FloatTipOk("JiaYuanName9",true);
                }
            }
        }
        
    }
}
