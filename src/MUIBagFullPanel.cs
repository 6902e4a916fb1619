/*
 * Alert shown when a bag is full. Setting BagID writes the message and, for bag 5, hides the buy
 * button. ButtonClean closes this panel and every alert, then opens the bag screen matching the
 * ID. ButtonBuy closes the panel and sends a request to enlarge that bag.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoEnum;

public class MUIBagFullPanel : MUIPanel
{
    public UILabel lableDesc;
    int iBagID = 1;

    public GameObject goUseButton;
    public GameObject goBuyButton;
    /// <summary>
    /// Set this only after lableDesc and both buttons are assigned, because the setter writes to
    /// them at once; until then iBagID stays at 1.
    /// </summary>
    public int BagID
    {
        set
        {
            iBagID = value;
            MDebug.Log("BagFull:" + iBagID);
            lableDesc.text = Txt.GetString("ItemUse4") + Txt.GetGreenTxt(UIFactory.GetBagName(iBagID)) + Txt.GetString("ItemUse5");
            //武功背包只能出售，不能扩充
            if (iBagID == 5)
            {
                MNGUITools.DeActiveObject(goBuyButton);
                // The use button moves to local x 0 and takes the hidden buy button's y, so it
                // stays on the same row.
                goUseButton.transform.localPosition = new Vector3(0, goBuyButton.transform.localPosition.y, 0);
            }
        }
    }
    public override void Start()
    {
        base.Start();
        // Clicks are switched back on globally whenever this alert starts.
        UIFactory.Instance.EnableAllClick = true;
    }

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "ButtonClean"))
        {
            DestoryPanel();
            UIFactory.Instance.CloseAllAlertPanel();
            // An ID that matches no case only closes the panels and opens no bag screen.
            switch (iBagID)
            {

                case (int)enumBagID.XiaKeBag:
                    UIFactory.ShowPanelXiaKeBag();
                    break;
                case (int)enumBagID.EquipBag:
                    UIFactory.ShowPanelEquipBag();
                    break;
                case (int)enumBagID.BaoWuBag:
                    UIFactory.ShowPanelBaoWuBag();
                    break;
                case (int)enumBagID.SkillBag:
                    UIFactory.ShowPanelSoulBag();
                    break;
            }

            return;
        }
        else if (UIFactory.IsClick(go, "ButtonBuy"))
        {
            DestoryPanel();
            UIFactory.Instance.BagMaxAddRequest(iBagID);
        }
    }
    public override void HandleCloseButton()
    {
        base.HandleCloseButton();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
