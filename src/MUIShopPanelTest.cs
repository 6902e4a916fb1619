/*
 * Debug panel for granting resources. Choosing a popup entry maps its position to a GetIndex
 * value, sets ItemType and pre-fills the ID and quantity inputs. The GetXiake0 button then sends
 * those values as a GetItemRequest, or as a GameLearnRequest built from the ID field for one
 * special type. Replies float a confirmation, hide the wait bar and refresh the game frame's
 * player info.
 */
using System;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using NetEvent;

public class MUIShopPanelTest : MUIPanel
{
    public UIPopupList popList;
    public UIInput     inputId;
    public UIInput     inputNums;
    /// <summary>
    /// Type sent with the request. It is normally a GetIndex value, but some selections replace it
    /// with 1000, 1001, 1002, 1003 or 1111.
    /// </summary>
    int  ItemType;
    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "GetXiake0"))
        {
            GetItemRequest();
        }  
    }
    void GetItemRequest()
    {
        GetItemRequest req = new GetItemRequest();
        req.TypeItem    = ItemType;
        // Both inputs go through int.Parse, so an empty or non-numeric field throws before
        // anything is sent.
        req.IDItem      = int.Parse(inputId.value);
        req.NumsItem    = int.Parse(inputNums.value);
        req.ProtoCMD    = CommandID.GetItem;
        // ItemType 1111, set by the LearnIndex choice, sends a GameLearnRequest whose
        // StatusCurrent is the ID text plus _0, so ID 1 gives 1_0. The GetItemRequest built above
        // is then not sent.
        if (ItemType==1111)
        {
            GameLearnRequest gl = new GameLearnRequest();
            gl.ProtoCMD = CommandID.GameLearnRequest;      
            gl.StatusCurrent    = inputId.value + "_0";
            MDebug.Log("glr.StatusCurrent:" + gl.StatusCurrent + "))))))))))))))))))))))))))))))))))");
            MSocketService.Instance.SendProBuf(gl, DealGetXiake);
        }
        else
        {
            MSocketService.Instance.SendProBuf(req, DealGetXiake);
        }
    }
    /// <summary>
    /// Sends an EquipStrongRequest with a count of 1 and no target, then a separate GetItemRequest
    /// from the current inputs; each reply goes to its own handler.
    /// </summary>
    void StrongRequest()
    {
        EquipStrongRequest req = new EquipStrongRequest();
        req.StrongNums      = 1;
        req.TargetStrong    = null;
        req.ProtoCMD        = CommandID.EquipStrong;
        MSocketService.Instance.SendProBuf(req, DealStrongRespon);
        GetItemRequest reqm = new GetItemRequest();
        reqm.TypeItem       = ItemType;
        reqm.IDItem         = int.Parse(inputId.value);
        reqm.NumsItem       = int.Parse(inputNums.value);
        reqm.ProtoCMD       = CommandID.GetItem;
        MSocketService.Instance.SendProBuf(reqm, DealGetXiake);
    }
    void DealStrongRespon(MPacketRespon mpr)
    {
        UIFactory.Instance.HiddenWaitBar();
    }
    #region test
    void GetXiakeRequest()
    {
        GetXiakeRequest req = new GetXiakeRequest();
        req.TypeRequest = 0;
        req.ProtoCMD    = CommandID.GetXiaKe;
        MSocketService.Instance.SendProBuf(req, DealGetXiake);
    }
    /// <summary>
    /// Shared reply handler for item grants, learn requests and the recruit request.
    /// </summary>
    void DealGetXiake(MPacketRespon mpr)
    {
        UIFactory.Instance.FloatTip("Get OK!!");
        UIFactory.Instance.HiddenWaitBar();
        UIFactory.Instance.GameFramePanel.UpdatePlayerInfo();
    }
    #endregion
    #region test
    public override void Start()
    {
        // The quantity defaults to 1 before the base start logic runs.
        inputNums.value = "1";
        base.Start();
    }
    public void OnSelectChange()
    {
        // The popup's item order must match GetIndex's declaration order, because the selected
        // position is cast straight to the enum. A value missing from the list gives index -1.
        MUIShopPanelTest.GetIndex getIndex  = (MUIShopPanelTest.GetIndex)popList.items.IndexOf(popList.value);
        ItemType                            = (int)getIndex;
        // Suffix for the default IDs; the prefix 700 gives 7000001.
        string suipian = "0001";
        inputNums.value = "1";
        if (ItemType == (int)MUIShopPanelTest.GetIndex.Exp)
        {
            inputId.value = "1111";
            inputNums.value = "9999";
        }
        else  if (ItemType == (int)MUIShopPanelTest.GetIndex.Money)
        {
            inputId.value = "8888";
            inputNums.value = "9999";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.ShengWang)
        {
            inputId.value = "6666";
            inputNums.value = "9999";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.Tili)
        {
            inputId.value = "3333";
            inputNums.value =  "99";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.LevelStar)
        {
            inputId.value = "2222";
            inputNums.value = "9";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.Naili)
        {
            inputId.value = "4444";
            inputNums.value ="9999";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.XiaHun)
        {
            inputId.value = "5555";
            inputNums.value ="9999";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.Gold)
        {
            inputId.value = "9999";
            inputNums.value = "9999";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.ExpXiake)
        {
            inputId.value = "7777";
            inputNums.value = "9999";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.GongXian)
        {
            inputId.value = "11111";
            inputNums.value = "9999";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.MoneyGang)
        {
            // MoneyGang replaces ItemType with 1001 and reuses it as the ID text, so both fields
            // carry 1001.
            ItemType = 1001;
            inputId.value = ItemType.ToString();
            inputNums.value = "9999";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.ItemTools)
        {
            // These item-like types set only the ID and keep the quantity of 1 set above.
            inputId.value = "700" + suipian;
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.Soul)
        {
            inputId.value = "900" + suipian;
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.XiaKe)
        {
            inputId.value = "100" + suipian;
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.Equip)
        {
            inputId.value = "300" + suipian;
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.Baowu)
        {
            inputId.value = "500" + suipian;
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.LiPin)
        {
            inputId.value = "800" + suipian;
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.SuiPianXiake)
        {
            inputId.value = "200" + suipian;
        }
         
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.SuiPianEquip)
        {
            inputId.value = "400" + suipian;
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.SuiPianBaowu)
        {
            inputId.value = "600" + suipian;
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.XiLianStrong)
        {
            inputNums.value = "9999";
            inputId.value = 7000002.ToString();
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.Chapt)
        {
            // Chapt, LearnIndex, VipLevel and AchivieFinish each swap ItemType for a separate code
            // and set ID 1. After LearnIndex, GetItemRequest takes the GameLearnRequest branch.
            ItemType        = 1000;
            inputNums.value = "0";
            inputId.value = "1";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.LearnIndex)
        {
            ItemType = 1111;
            inputNums.value = "0";
            inputId.value = "1";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.VipLevel)
        {
            ItemType = 1002;
            inputNums.value = "0";
            inputId.value = "1";
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.RongYu)
        {
            inputNums.value = "100";
            inputId.value = 22222.ToString();
        }
        else if (ItemType == (int)MUIShopPanelTest.GetIndex.AchivieFinish)
        {
            ItemType = 1003;
            inputNums.value = "1";
            inputId.value = "1";
        }


        else
        {
            // Every GetIndex value has a branch above, so this runs only for an index outside the
            // enum, such as -1, and the ID becomes 5000001.
            inputId.value = "500" + suipian;
        }
    }
    void Test()
    {
        MDBFactory.Instance.ReadEquipStrongInfo(null, ShowEqupInfo);

    }
    void ShowEqupInfo()
    {
        
    }
    #endregion
    /// <summary>
    /// Popup positions, from 0 for XiaKe to 25 for AchivieFinish; OnSelectChange relies on this
    /// order.
    /// </summary>
    public enum GetIndex
    {
          XiaKe
        , Equip
        , Baowu
        , ItemTools
        , Soul
        , Exp
        , Money
        , Gold
        , ExpXiake
        , ShengWang
        , XiaHun
        , Tili
        , Naili
        , LevelStar
        , LiPin
        , SuiPianXiake
        , SuiPianEquip
        , SuiPianBaowu
        , XiLianStrong
        , Chapt
        , MoneyGang
        , GongXian
        , LearnIndex
        , VipLevel
        , RongYu
        , AchivieFinish
    }
}
