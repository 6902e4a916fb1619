/*
 * Hosts the advance menu and the panel chosen from it. Start hides the menu and asks the server
 * for the function list. The response shows or hides each entry and lays out the grid; when layout
 * completes, the default entry is selected and its prefab is loaded under goPanelRoot through
 * ShowPanel. Both steps also call a Lua method of the same name.
 */
using UnityEngine;

public class MUIAdvanceListPanel : MUIPanel {

    public GameObject goPanelRoot;
    public GameObject goBG;
	MUIPanel panelCurrent;
	string sProfab;

    public MUISelected SelectMenuList;
    public UIGridNew GridMenuList;
    public MBTAdvanceMenu[] MenuList;
	
    public MBTAdvanceMenu MenuJuBaoPen;
	
	public GameObject[] goDisableTest;
    /// <summary>
    /// 首充礼包的显示
    /// </summary>
    public GameObject PayFirstObj;

    public UIScrollView scrollViewMenu;
	/// <summary>
	/// Public and static so it can be set before the panel opens; UpdateGridCompleted uses it once
	/// and then restores it.
	/// </summary>
	public static string sMenuDefault = "5GrowenPlan";
    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BtQuit"))
        {
			UIFactory.Instance.GameFramePanel.HandleCloseButton();
        }
        else
        {
        base.HandleClick(go);
        }
    }

	public void ShowPanel(string sProfab)
	{
		
		this.sProfab = sProfab;
		// Only one sub panel exists at a time: the old one is destroyed before the new prefab is
		// created.
		MNGUITools.DestroyChildren(goPanelRoot);
		GameObject goPanel = UIFactory.Instance.InitPanel(sProfab,false,goPanelRoot);
		panelCurrent = goPanel.GetComponent<MUIPanel>();
        panelCurrent.IsFramePanel = true;


        UIPanel p =panelCurrent.GetComponent<UIPanel>();
        if (p == null)
        {
            p = panelCurrent.gameObject.AddComponent<UIPanel>();
        }
        // The sub panel gets a UIPanel if it has none, with depth one above this panel so that it
        // draws on top.
        p.depth = GetComponent<UIPanel>().depth + 1;
		panelCurrent.OnShow();
	}

	public bool IsCurrent(string sProfeb){
		if(panelCurrent!=null && panelCurrent.ProfabName.Equals(sProfeb))
			return true;
		else
			return false;
	}
	public override void Start ()
    {
		MNGUITools.DeActiveObject(GridMenuList.gameObject);

        MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.HDFucntionListRequest,DealRespon);
        NGUITools.SetLayer(goBG, 14);
        base.Start();
    }
	
	void DealRespon(MPacketRespon pInfo){

        MNGUITools.ActiveObject(GridMenuList.gameObject);

        foreach (MBTAdvanceMenu item in MenuList)
        {
            // Entries with HDFunctionID 0 or less always show; others show only if MDBFactory's
            // function list holds that ID.
            if (item.HDFunctionID>0 &&  MDBFactory.Instance.HDFuctionList.GetFunction(item.HDFunctionID) == null)
            {
                MNGUITools.DeActiveObject(item.gameObject);
            }
            else
            {
                MNGUITools.ActiveObject(item.gameObject);
            }
        }

        //首充礼包不坐显示
        if (MDBFactory.Instance.PlayerInfo.GoldRecord > 0)
        {
            MNGUITools.DeActiveObject(PayFirstObj);
        }

        if (MDBFactory.Instance.PlayerInfo.IsShowCornucopia)
        {
            MNGUITools.ActiveObject(MenuJuBaoPen.gameObject);

        }
        else
        {
            MNGUITools.DeActiveObject(MenuJuBaoPen.gameObject);
        }

        // With month cards disabled, only the object named "6MonthCard" is deactivated; disabling
        // VIP deactivates every object in goDisableTest.
        if (MSysUpdate.IsDisableMonthCard)
        {
            for (int i = 0; i < goDisableTest.Length; i++)
            {
                if (goDisableTest[i].name == "6MonthCard")
                { 
                    MNGUITools.Deactivate(goDisableTest[i].transform);
                }
            }
        }
        if ( MSysUpdate.IsDisableVIP)
        {
            MNGUITools.DeActiveObjArray(goDisableTest);

        }

		GridMenuList.onReposition = UpdateGridCompleted;
		GridMenuList.repositionNow = true;

        CallLuaMethod("DealRespon", gameObject);
		
	}
	
	void UpdateGridCompleted(){
		SelectMenuList.SelectCurrent(sMenuDefault,SelectCompleted);
		// Restored so that a one-off choice does not carry over to the next opening.
		sMenuDefault = "5GrowenPlan";
		UIFactory.Instance.HiddenWaitBar();
        NGUITools.SetLayer(goBG, 14);

        CallLuaMethod("UpdateGridCompleted", gameObject);
	}
	
	public void SeletPanel(string sNameMenu){
		SelectMenuList.SelectCurrent(sNameMenu,SelectCompleted);
	}
	
	void SelectCompleted(GameObject goMenu){
        MUIBorderOnChild.MoveInToScrollView(scrollViewMenu, goMenu.transform, true);
	}
}
