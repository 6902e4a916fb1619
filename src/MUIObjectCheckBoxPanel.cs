using System.Collections.Generic;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;

/// <summary>
/// Multi-select sell panel (PanelObjectCheckBox). MDBFactory.PanelObjectCheckBoxStage says what
/// is sold: 2 heroes (picked into SellXiake, XiaKeSell 1012), 4 equipment (picked into
/// SelectEquip, EquipSell 1022). The opener clears the pick list first. Each row's check box
/// (MObjectButton) adds or removes its row's object; BTSell sells what is picked.
/// </summary>
public class MUIObjectCheckBoxPanel : MUIPanel
{
    public static string ModuleName = "muiobjectcheckboxpanel_lua";

    public const int StageXiaKe = 2;
    public const int StageEquip = 4;

    public MUIList listSellXiaKe;
    public MUIList listSellEquip;

    public override void Start()
    {
        if (Util.LuaToTakeOver(ModuleName + ".Start", this.gameObject))
        {
            return;
        }
        base.Start();
        bool isEquip = MDBFactory.Instance.PanelObjectCheckBoxStage == StageEquip;
        MNGUITools.SetActive(listSellXiaKe.gameObject, !isEquip);
        MNGUITools.SetActive(listSellEquip.gameObject, isEquip);
        if (isEquip)
        {
            listSellEquip.UpdateList(MDBFactory.Instance.BagEquip.ListSellEquip());
        }
        else
        {
            listSellXiaKe.UpdateList(MDBFactory.Instance.BagXiake.ListSellXiaKe());
        }
    }

    public override void HandleClick(GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", this.gameObject, go))
        {
            return;
        }

        if (UIFactory.IsClick(go, "BTSell"))
        {
            SendSell();
            return;
        }

        MListItem row = NGUITools.FindInParents<MListItem>(go);
        if (row != null)
        {
            UIToggle toggle = go.GetComponent<UIToggle>();
            MEquipSellItem equipRow = row as MEquipSellItem;
            MMyRoleItem xiaKeRow = row as MMyRoleItem;
            if (equipRow != null && equipRow.EquipInfo != null)
            {
                Pick(MDBFactory.Instance.SelectEquip, equipRow.EquipInfo, toggle);
            }
            else if (xiaKeRow != null && xiaKeRow.xiaKeInfo != null)
            {
                Pick(MDBFactory.Instance.SellXiake, xiaKeRow.xiaKeInfo, toggle);
            }
            return;
        }

        base.HandleClick(go);
    }

    /// <summary>
    /// A check box picks its object while it is ticked; without a toggle a click flips the pick.
    /// </summary>
    private static void Pick<T>(List<T> picked, T obj, UIToggle toggle)
    {
        bool isPick = toggle != null ? toggle.value : !picked.Contains(obj);
        if (isPick)
        {
            if (!picked.Contains(obj))
            {
                picked.Add(obj);
            }
        }
        else
        {
            picked.Remove(obj);
        }
    }

    private void SendSell()
    {
        if (MDBFactory.Instance.PanelObjectCheckBoxStage == StageEquip)
        {
            if (MDBFactory.Instance.SelectEquip.Count == 0)
            {
                return;
            }
            EquipSellRequest req = new EquipSellRequest();
            req.TargetSell = MDBFactory.Instance.SelectEquip.ConvertAll(e => e.SendObj).ToArray();
            req.ProtoCMD = CommandID.EquipSell;
            MSocketService.Instance.SendProBuf(req, DealSell);
        }
        else
        {
            if (MDBFactory.Instance.SellXiake.Count == 0)
            {
                return;
            }
            XiaKeSellRequest req = new XiaKeSellRequest();
            req.SellTarget = MDBFactory.Instance.SellXiake.ToArray();
            req.ProtoCMD = CommandID.XiaKeSell;
            MSocketService.Instance.SendProBuf(req, DealSell);
        }
    }

    /// <summary>
    /// The bags were updated from the reply; the picks are spent and the panel closes.
    /// </summary>
    private void DealSell(MPacketRespon pRespon)
    {
        MDBFactory.Instance.SelectEquip.Clear();
        MDBFactory.Instance.SellXiake.Clear();
        UIFactory.Instance.HiddenWaitBar();
        UIFactory.Instance.FloatTweenTxt(Txt.GetSuccString());
        DestoryPanel();
    }
}
