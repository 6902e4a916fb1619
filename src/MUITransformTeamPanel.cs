using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;

/// <summary>
/// Team formation: one MTransformTeamItem a slot (index 0 up). A hero can be dragged onto another
/// open slot, which swaps the two slots (TeamChange 1016); the reply's team is redrawn.
/// </summary>
public class MUITransformTeamPanel : MUIPanel
{
    public static string ModuleName = "muitransformteampanel_lua";

    public MTransformTeamItem[] listTeamItem;
    public UILabel lableAtk;

    private Vector3[] posItems;

    public override void Start()
    {
        if (Util.LuaToTakeOver(ModuleName + ".Start", new object[] { gameObject }))
            return;

        posItems = new Vector3[listTeamItem.Length];
        for (int i = 0; i < listTeamItem.Length; i++)
        {
            posItems[i] = listTeamItem[i].transform.localPosition;
        }
        UpdateTeam();
        base.Start();
    }

    /// <summary>
    /// Puts every slot back in its place and redraws it from MDBFactory.TeamList.
    /// </summary>
    public void UpdateTeam()
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateTeam", new object[] { gameObject }))
            return;

        for (int i = 0; i < listTeamItem.Length; i++)
        {
            MTransformTeamItem item = listTeamItem[i];
            item.TransformTeamPanel = this;
            MUIDragDropItem drag = item.GetComponent<MUIDragDropItem>();
            if (drag != null)
            {
                drag.MyMUITransformTeamPanel = this;
            }
            if (posItems != null && i < posItems.Length)
            {
                item.transform.localPosition = posItems[i];
            }
            item.SetItemObj(i);
        }
        if (lableAtk != null && MDBFactory.Instance.TeamList != null)
        {
            lableAtk.text = MDBFactory.Instance.TeamList.AtkNums.ToString();
        }
    }

    /// <summary>
    /// A locked slot tells the level it opens at, an empty one opens the hero list to fill slot
    /// TeamPosIdTemp, and a hero's slot shows the hero's details.
    /// </summary>
    public void OnClick(GameObject go, MTransformTeamItem item)
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnClick", new object[] { gameObject, go, item }))
            return;

        if (item == null)
            return;

        if (item.stage < 0)
        {
            UIFactory.Instance.FloatTweenTxt("Lv" + MDBFactory.Instance.LvUpInfo.LevelPosOpen[item.Num]);
        }
        else if (item.stage == 0)
        {
            MDBFactory.Instance.TeamPosIdTemp = item.Num;
            UIFactory.Instance.ShowGamePanel("PanelRoleList");
        }
        else
        {
            MDBFactory.Instance.TeamPosIdTemp = item.Num;
            MDBFactory.Instance.XiaLingInfoTemp = null;
            MDBFactory.Instance.XiaKeInfoTemp = item.MyXiaKe;
            MDBFactory.Instance.PanelInfoStage = "XiaKe";
            UIFactory.Instance.ShowGameAlertPanel("PanelAllRoleInfo");
        }
    }

    /// <summary>
    /// The hero of item was dropped: onto another open slot it swaps with that slot, anywhere
    /// else it goes back to its place.
    /// </summary>
    public void MyDragEnd(MTransformTeamItem item)
    {
        if (Util.LuaToTakeOver(ModuleName + ".MyDragEnd", new object[] { gameObject, item }))
            return;

        MTransformTeamItem target = null;
        if (UICamera.hoveredObject != null)
        {
            target = NGUITools.FindInParents<MTransformTeamItem>(UICamera.hoveredObject);
        }
        if (item == null || item.MyPosInfo == null || target == null || target == item || target.stage < 0)
        {
            UpdateTeam();
            return;
        }

        TeamPosChangeRequir req = new TeamPosChangeRequir();
        req.PosBase = item.MyPosInfo;
        req.PosTareget = target.MyPosInfo != null && target.stage == 1 ? target.MyPosInfo : new MPosInfo { PosID = target.Num + 1 };
        req.ProtoCMD = CommandID.TeamChange;
        MSocketService.Instance.SendProBuf(req, DealTeamChange, DealTeamChangeError);
    }

    private void DealTeamChange(MPacketRespon pRespon)
    {
        UpdateTeam();
        UIFactory.Instance.HiddenWaitBar();
    }

    private void DealTeamChangeError(MPacketRespon pRespon)
    {
        UpdateTeam();
        UIFactory.Instance.HiddenWaitBar();
    }
}
