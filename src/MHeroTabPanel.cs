/*
 * Requests a hero reward list from the server and shows the response. OnEnable picks myType from
 * the object name and raises a static flag. The next Update clears the flag and sends a request
 * with HeroPavID 0, and DealStart fills the list and hides the wait bar. Clicking a BTGet button
 * sends the same request with that row's HeroPavID.
 */
using UnityEngine;
using System;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoTip;
using ProtoRoleFight;

public class MHeroTabPanel : MUIPanel
{
    public MUIList mList;
    /// <summary>
    /// Shared by all instances: the first instance whose Update sees the flag clears it and sends
    /// the request.
    /// </summary>
    public static bool IsUpdate;

    public int myType;

    public HeroPavilionItem iglCurrent;

    public static string ModuleName = "mherotabpanel_lua";
    public static void UpdateList()
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateXiangQinList")) return;
        IsUpdate = true;
    }

    public void Update()
    {
        if (IsUpdate)
        {
            IsUpdate = false;
            // Clearing the flag before sending means one UpdateList call produces one request.
            SendMessage(0);
        }
    }

    public void SendMessage(int HeroPavID)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SendMessage", gameObject)) return;
        HeroPavilionListRequest MyCmd = new HeroPavilionListRequest();
        MyCmd.Type = myType;
        MyCmd.HeroPavID = HeroPavID;
        MyCmd.ProtoCMD = CommandID.HeroPavilionListRequest;
        MSocketService.Instance.SendProBuf(MyCmd, new NetEvent.DealProtoRespon(DealStart));
    }
    public void DealStart(MPacketRespon mpr)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealStart", gameObject, mpr)) return;
        HeroPavilionList MyList = mpr.ProtoRespon.HeroPavilionListRespon;
        mList.UpdateList(MyList.ListObj);
        UIFactory.Instance.HiddenWaitBar();
    }

    public void OnEnable()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", this.gameObject)) return;
        if (this.gameObject.name == "ZY")
        {
            // Names other than ZY, XE and ZL leave myType unchanged.
            myType = 1;
        }
        else if (this.gameObject.name == "XE")
        {
            myType = 3;
        }
        else if (this.gameObject.name == "ZL")
        {
            myType = 2;
        }
        UpdateList();
    }

    public override void HandleClick(GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", gameObject, go)) return;
        if (UIFactory.IsClick(go, "BTGet"))
        {
            MBTListItem mBT = go.GetComponent<MBTListItem>();
            // The clicked button's ObjInfo was set by MHeroSpriteItem to its row's
            // HeroPavilionItem.
            iglCurrent = mBT.ObjInfo as HeroPavilionItem;
            SendMessage(iglCurrent.HeroPavID);

        }
    }
}
