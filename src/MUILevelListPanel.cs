using System.Collections.Generic;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoItem;

/// <summary>
/// Level list of the current chapter (PanelLevelList, MDBFactory.ChaptIDCurrent): asks for the
/// chapter's stages (1035), gives each its table record from db/level, and shows one MLevelItem a
/// stage. A stage opens its difficulty panel. The game frame is hidden while the list is up; when
/// another screen (chat) only covers it, IsOnlyDisable is set and the next disable leaves the
/// frame alone.
/// </summary>
public class MUILevelListPanel : MUIPanel
{
    public static string ModuleName = "muilevellistpanel_lua";

    /// <summary>
    /// The stage panel's prefab.
    /// </summary>
    public const string PanelStageLevel = "PanelStageLevel";

    public static bool IsOnlyDisable = false;

    public MUIList listLevel;

    public override void OnEnable()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", gameObject))
            return;

        IsOnlyDisable = false;
        if (UIFactory.Instance.GameFramePanel != null)
        {
            MNGUITools.DeActiveObject(UIFactory.Instance.GameFramePanel.gameObject);
        }
        StageListRequest req = new StageListRequest();
        req.IDChapt = MDBFactory.Instance.ChaptIDCurrent;
        req.ProtoCMD = CommandID.PVEStageList;
        MSocketService.Instance.SendProBuf(req, DealStageList);
    }

    public void OnDisable()
    {
        if (IsOnlyDisable)
        {
            IsOnlyDisable = false;
            return;
        }
        if (UIFactory.Instance != null && UIFactory.Instance.GameFramePanel != null)
        {
            MNGUITools.ActiveObject(UIFactory.Instance.GameFramePanel.gameObject);
        }
    }

    private void DealStageList(MPacketRespon pRespon)
    {
        int chaptID = MDBFactory.Instance.ChaptIDCurrent;
        MDBFactory.Instance.ReadLevelList(chaptID, delegate(LevelList levelList)
        {
            List<object> list = new List<object>();
            if (levelList != null && levelList.ListLevel != null)
            {
                foreach (LevelInfo lvInfo in levelList.ListLevel)
                {
                    PveStageInfo stage = MDBFactory.Instance.StageList.GetStageInfo(chaptID, lvInfo.ID);
                    if (stage != null)
                    {
                        stage.StageInfo = lvInfo;
                        list.Add(stage);
                    }
                }
            }
            listLevel.UpdateList(list, listLevel.ListPosReset);
            UIFactory.Instance.HiddenWaitBar();
        });
    }

    /// <summary>
    /// Back from a stage's battle or sweep: the stages are shown again as its reply left them in
    /// MDBFactory.StageList (attempts, newly opened stages).
    /// </summary>
    public override void BackToFromPVEBettle()
    {
        if (Util.LuaToTakeOver(ModuleName + ".BackToFromPVEBettle", gameObject))
            return;

        DealStageList(null);
    }

    public override void HandleClick(GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", gameObject, go))
            return;

        MLevelItem item = go.GetComponent<MLevelItem>();
        if (item != null && item.StageInfo != null && item.StageInfo.StageInfo != null)
        {
            GameObject goPanel = UIFactory.Instance.InitPanel(PanelStageLevel);
            if (goPanel != null)
            {
                goPanel.GetComponent<MUIStageLevelPanel>().LevelItem = item;
            }
            return;
        }
        base.HandleClick(go);
    }
}
