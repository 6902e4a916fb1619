/*
 * Runs a tabbed panel that defaults to "0XiangQin" and opens further panels from its buttons. On
 * Start it stores its GameObject in the static goPanel, asks MDBFactory to update learning state,
 * selects the default tab and sets TabHL's visibility from the player's marriage detail. Static
 * helpers look the panel up through UIFactory and switch its tab, and one of them also fills in
 * the ZhaoQin search. Most methods hand the call to the Lua module named by ModuleName when
 * Util.LuaToTakeOver returns true.
 */
using UnityEngine;
using System;

using ProtoGameRespon;
using ProtoGameRequest;
using ProtoTable;

/// <summary>
/// 月老天庭主面板
/// </summary>
public class MUIMatchmakerTemple : MUIPanel
{
    public UILabel Batton0Lable;
    public static GameObject goPanel;

    public MUISelected tabMatchmakerTemple;

    public GameObject TabXQ;
    public GameObject TabZQ;
    public GameObject TabXY;
    public GameObject TabHL;
    public GameObject TabXL;
    public string sTabDefault = "0XiangQin";

    public static string ModuleName = "muimatchmakertemple_lua";

    public override void Start()
    {
        if (Util.LuaToTakeOver(ModuleName + ".Start", new System.Object[] { gameObject })) return;
        base.Start();
        goPanel = gameObject;
        MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
        tabMatchmakerTemple.SelectCurrent(sTabDefault);
        // After the first selection sTabDefault holds "1ZhaoQin". Unlike MUILoveHouse, this field
        // belongs to the instance, not the class.
        sTabDefault = "1ZhaoQin";
        setButton0Lable("MatchmakerTemple17");

        // TabHL is hidden first and shown again only when the player's partner id is above zero
        // and IsMerry is false. For example, XiaLvID 5 with IsMerry true keeps it hidden.
        MNGUITools.SetActive(TabHL, false);

        if (MDBFactory.Instance.mMerryPlayerDetail.XiaLvID > 0)
        {
            if (MDBFactory.Instance.mMerryPlayerDetail.IsMerry)
            {
            }
            else
            {
                MNGUITools.SetActive(TabHL, true);
            }
        }
    }

    public void setButton0Lable(string key)
    {
        if (Util.LuaToTakeOver(ModuleName + ".setButton0Lable", new System.Object[] { gameObject, key })) return;
        Batton0Lable.text = Txt.GetString(key);
    }

    public void SeletTab(string sTab)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SeletTab", new System.Object[] { gameObject, sTab })) return; tabMatchmakerTemple.SelectCurrent(sTab);
    }

    public override void HandleClick(UnityEngine.GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new System.Object[] { gameObject, go })) return;
        if (UIFactory.IsClick(go, "0BUTTON"))
        {
            MUIMarryTypePanel.ShowUI(false);
        }
        else if (UIFactory.IsClick(go, "1BUTTON"))
        {
            UIFactory.Instance.InitPanel("MUIMarryFlowPanel");
        }
        else if (UIFactory.IsClick(go, "BTQT"))
        {
            UIFactory.Instance.InitPanel("PanelJYJS");
        }
    }

    #region 功能函数
    public static void SeletPanel(string sNameMenu)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SeletPanel", new System.Object[] { sNameMenu })) return;
        MUIMatchmakerTemple mui = UIFactory.Instance.GetPanel("PanelMatchmakerTemple") as MUIMatchmakerTemple;
        mui.select(sNameMenu);
    }

    public static void SelectZhaoQinPanelAndSearch(string SearchName)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SeletPanel", new System.Object[] { SearchName })) return;
        MUIMatchmakerTemple mui = UIFactory.Instance.GetPanel("PanelMatchmakerTemple") as MUIMatchmakerTemple;
        // The tab is selected before the search text is set. GetComponentInChildren without
        // arguments skips inactive objects, so the input is found only if the ZhaoQin panel is
        // active by then.
        mui.select("1ZhaoQin");
        MUIZhaoQinPanel.currSearchString = SearchName;
        mui.GetComponentInChildren<MUIZhaoQinPanel>().MyInput.value = SearchName;
    }

    public static void SelectQiangQinPanelAndSearch()
    {
        MUIMatchmakerTemple mui = UIFactory.Instance.GetPanel("PanelMatchmakerTemple") as MUIMatchmakerTemple;
        mui.select("4QiangQin");
    }

    public void select(string sNameMenu)
    {
        if (Util.LuaToTakeOver(ModuleName + ".select", new System.Object[] { gameObject, sNameMenu })) return;
        tabMatchmakerTemple.SelectCurrent(sNameMenu);
    }
    #endregion

    //功能说明
    #region 
    public override bool LearnContinue()
    {
        // Returns true only when a MUIXiangQinPanel instance exists and its LearnCheck passes.
        // With no instance it returns false and LearnCheck is not called.
        return (MUIXiangQinPanel.Instance != null && MUIXiangQinPanel.Instance.LearnCheck());
    }
    #endregion
}
