using System.Collections.Generic;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;

/// <summary>
/// Soul (xia ling) tab of the hero bag: one MMySoulItem a soul the player holds. The rows' buttons
/// (MMySoulItemButton) hand their clicks here with the row's soul; a soul with the fragments its
/// hero needs is turned into that hero (XiaKeMake 1011).
/// </summary>
public class MMyXiaLingTab : MUIPanel
{
    public static string ModuleName = "mmyxialingtab_lua";

    public MUIList listMyXiaLing;

    public override void OnEnable()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", this.gameObject))
        {
            return;
        }
        InitXiaLingList();
    }

    public void InitXiaLingList()
    {
        if (Util.LuaToTakeOver(ModuleName + ".InitXiaLingList", this.gameObject))
        {
            return;
        }
        List<object> list = new List<object>();
        if (MDBFactory.Instance.XiaLingList != null)
        {
            foreach (MXiaLingInfo info in MDBFactory.Instance.XiaLingList)
            {
                if (info != null && info.Nums > 0)
                {
                    list.Add(info);
                }
            }
        }
        listMyXiaLing.UpdateList(list);
    }

    /// <summary>
    /// The need is the second "_" field of the hero's MakeNumsNeed, as the row shows it: with
    /// enough fragments the hero is made, else the count against the need floats up.
    /// </summary>
    public void OnClickItem(GameObject go, MXiaLingInfo xiaLingInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClickItem", this.gameObject, go, xiaLingInfo))
        {
            return;
        }
        if (xiaLingInfo == null)
        {
            return;
        }

        ProtoItem.ItemXiaLingInfo item = MDBFactory.Instance.GetItemBase(xiaLingInfo.SuiPianID) as ProtoItem.ItemXiaLingInfo;
        int idXiaKe = (int)item.XiaKeId;
        int numsNeed = int.Parse(MNGUITools.SplitString(MDBFactory.Instance.GetXiakeBaseInfo(idXiaKe).MakeNumsNeed, "_")[1]);
        if (xiaLingInfo.Nums >= numsNeed)
        {
            XiaKeMakeRequest req = new XiaKeMakeRequest();
            req.IDXiaKe = idXiaKe;
            req.ProtoCMD = CommandID.XiaKeMake;
            MSocketService.Instance.SendProBuf(req, DealMake);
        }
        else
        {
            UIFactory.Instance.FloatTweenTxt(xiaLingInfo.Nums + "/" + numsNeed);
        }
    }

    private void DealMake(MPacketRespon pRespon)
    {
        UIFactory.Instance.HiddenWaitBar();
        UIFactory.Instance.FloatTweenTxt(Txt.GetSuccString());
        InitXiaLingList();
    }
}
