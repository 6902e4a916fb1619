/*
 * Sends the chapter request each time the panel is enabled and fills listChapt in the reply
 * callback, which also hides the wait bar. A click on a chapter item stores its id and opens the
 * level list; any other click goes to the base handler. Lua can take over OnEnable and
 * HandleClick, but not the reply.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;

/// <summary>
/// Chapter list (PanelChaptList): asks for the chapters open to the player (1034) and shows one
/// MChaptItem a chapter; a chapter becomes MDBFactory.ChaptIDCurrent and opens its level list.
/// </summary>
public class MUIChaptListPanel : MUIPanel
{
    public static string ModuleName = "muichaptlistpanel_lua";

    public MUIList listChapt;

    public override void OnEnable()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", gameObject))
            return;

        ChaptListRequest req = new ChaptListRequest();
        req.ProtoCMD = CommandID.ChaptList;
        MSocketService.Instance.SendProBuf(req, DealChaptList);
    }

    private void DealChaptList(MPacketRespon pRespon)
    {
        // A reply with no chapters yields an empty list, so listChapt is cleared rather than left
        // showing earlier chapters.
        List<object> list = new List<object>();
        if (pRespon.ProtoRespon.CharClientInfo != null)
        {
            list.AddRange(pRespon.ProtoRespon.CharClientInfo);
        }
        listChapt.UpdateList(list, listChapt.ListPosReset);
        // The wait bar is hidden only here, once the reply has been shown.
        UIFactory.Instance.HiddenWaitBar();
    }

    public override void HandleClick(GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", gameObject, go))
            return;

        MChaptItem item = go.GetComponent<MChaptItem>();
        if (item != null && item.ChaptInfo != null)
        {
            // The id must be stored before the level list opens, because that panel reads
            // ChaptIDCurrent in its OnEnable to request the chapter's stages.
            MDBFactory.Instance.ChaptIDCurrent = item.ChaptInfo.CInfo.ID;
            UIFactory.Instance.ShowGamePanel("PanelLevelList");
            return;
        }
        // Reached for any non-chapter click and for an item whose ChaptInfo is null.
        base.HandleClick(go);
    }
}
