/*
 * Panel for the player's hero list. OnEnable refreshes the "count/max" label and rebuilds the
 * list; the rebuild is delayed 0.2 seconds when the list is empty, and otherwise happens only when
 * RoleListStageTemp is 1. A rebuild flows from UpdateList to the InitOk callback and then, after a
 * size-scaled delay, to ListOkDelay, which recenters, hides the wait bar and passes the first two
 * rows' buttons to CheckLearnClick. HandleClick covers selling, bag expansion and a three-state
 * filter button. OnClickItem routes row clicks to the info, advance and strengthen panels. Each
 * method first offers the call to Lua.
 */
using UnityEngine;
using ProtoBuf;
using ProtoGameRespon;
using ProtoNetMsgID;


public class MMyXiaKeTab : MUIPanel {
	
	public static string ModuleName = "mmyxiaketab_lua";
	
	public MUIList listMyXiaKe ;
	public UILabel XiaKeCount ;
	
	public GameObject ObjCenter ;
	public GameObject BTSX ;
	public UILabel BTSXName ;
	
	public override void OnShow() {
		if (Util.LuaToTakeOver(ModuleName + ".OnShow", this.gameObject)) {
			return;
		}
		base.OnShow();
	}
	
	public void OnEnable()
	{
		if (Util.LuaToTakeOver(ModuleName + ".OnEnable", this.gameObject)) {
			return;
		}

        // Example label: 12 heroes in a bag of 50 shows "12/50".
        XiaKeCount.text = string.Concat(MDBFactory.Instance.BagXiake.BagNum(), "/", MDBFactory.Instance.BagXiake.BagMaxXiake);

		if(listMyXiaKe.listItem.Count > 0)
		{
			// A populated list is rebuilt only when flagged with 1. The flag is cleared and the
			// filter button reset to "All" before the rebuild.
			if(MDBFactory.Instance.RoleListStageTemp == 1)
			{
				BTSX.name = "ToggleAll" ;
				BTSXName.text = Txt.GetString("PanelMainRoleList21") ;
				MDBFactory.Instance.RoleListStageTemp = 0;
				UIFactory.Instance.ShowWaitBar();
		        InitMyXiaKeList();
			}
		}
		else
		{
			BTSX.name = "ToggleAll" ;
			BTSXName.text = Txt.GetString("PanelMainRoleList21") ;
			MDBFactory.Instance.RoleListStageTemp = 0;
			UIFactory.Instance.ShowWaitBar();
		   // Invoke looks the method up by name, so this string must match InitMyXiaKeList.
		   this.Invoke("InitMyXiaKeList" , 0.2f) ;
		}
		
    }

	
	public void InitMyXiaKeList()
	{
		if (Util.LuaToTakeOver(ModuleName + ".InitMyXiaKeList", this.gameObject)) {
			return;
		}

        // InitOk is passed as the completion callback for the list update.
        listMyXiaKe.UpdateList(MDBFactory.Instance.BagXiake.ListBagXiaKe(),InitOk);

        XiaKeCount.text = string.Concat(MDBFactory.Instance.BagXiake.BagNum(), "/", MDBFactory.Instance.BagXiake.BagMaxXiake);
    }

    public void InitOk()
    {

		if (Util.LuaToTakeOver(ModuleName + ".InitOk", this.gameObject)) {
			return;
		}

		// The delay grows with the list size at 0.5 seconds per 100 rows; for example 40 rows wait
		// 0.2 seconds and an empty list waits 0.
		float Timer = 0.5f*listMyXiaKe.listItem.Count/100 ;
		
		this.Invoke("ListOkDelay",Timer) ;

    }
	
	public void ListOkDelay()
	{
		if (Util.LuaToTakeOver(ModuleName + ".ListOkDelay", this.gameObject)) {
			return;
		}

        // The center object is moved back to the origin before the list position is reset, and the
        // wait bar shown by the caller is hidden here.
        ObjCenter.transform.localPosition = UnityEngine.Vector3.zero;
		listMyXiaKe.ListPosReset() ;
		UIFactory.Instance.HiddenWaitBar();
		
		if(listMyXiaKe.listItem.Count > 0)
		{
			// The rows are expected to be MMyRoleItem; the first row's BTBig and the second row's
			// BTStr are the ones handed to CheckLearnClick.
			MMyRoleItem TempXiaKe = listMyXiaKe.listItem[0] as MMyRoleItem ;
			if(TempXiaKe.BTBig != null)
			{
				MDBFactory.Instance.CheckLearnClick(TempXiaKe.BTBig) ;
			}
		}
		if(listMyXiaKe.listItem.Count > 1)
		{
			MMyRoleItem TempXiaKe1 = listMyXiaKe.listItem[1] as MMyRoleItem ;
			if(TempXiaKe1.BTStr != null)
			{
				MDBFactory.Instance.CheckLearnClick(TempXiaKe1.BTStr) ;
			}
		}
	}
		
	public override void HandleClick(GameObject go) {

        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", this.gameObject, go))
        {
            return;
        }

        if (UIFactory.IsClick(go, "BTSell"))
        {
            // Selling opens the checkbox panel only when sellable heroes exist. It first sets the
            // panel stage to 2 and clears any previous sell selection.
            if (MDBFactory.Instance.BagXiake.ListSellXiaKe().Count > 0)
            {
                MDBFactory.Instance.PanelObjectCheckBoxStage = 2;
                MDBFactory.Instance.SellXiake.Clear();

                UIFactory.Instance.ShowGameAlertPanel("PanelObjectCheckBox");
            }
            else
            {
                UIFactory.Instance.FloatTweenTxt(Txt.GetString("PanelMainRoleList1"));
            }
        }
        else if (UIFactory.IsClick(go, "AddRole"))
        {
            // Expansion is requested only while the bag maximum is below the level's cap;
            // UpdateCount refreshes the label once the request completes.
            if (MDBFactory.Instance.BagXiake.BagMaxXiake < MDBFactory.Instance.LvUpInfo.BagMaxXiakeNums)
            {
                UIFactory.Instance.BagMaxAddRequest(2, UpdateCount);
            }
            else
            {
                UIFactory.Instance.FloatTweenTxt(Txt.GetString("PanelMainRoleList20"));
            }
        }
		else if(UIFactory.IsClick(go,"ToggleAll"))
		{
			// The filter button's GameObject name holds its state. Each click renames it to the
			// next state, cycling All to YZB to WZB and back to All, sets the matching caption,
			// and loads the matching hero list.
			BTSX.name = "ToggleYZB" ;
			BTSXName.text = Txt.GetString("PanelMainRoleList24") ;
			UIFactory.Instance.ShowWaitBar();
            listMyXiaKe.UpdateList(MDBFactory.Instance.BagXiake.ListBagXiaKe_YZB(), InitOk);
		}
		else if(UIFactory.IsClick(go,"ToggleYZB"))
		{
			BTSX.name = "ToggleWZB" ;
			BTSXName.text = Txt.GetString("PanelMainRoleList25") ;
			UIFactory.Instance.ShowWaitBar();
            listMyXiaKe.UpdateList(MDBFactory.Instance.BagXiake.ListBagXiaKe_WZB(), InitOk);
		}
		else if(UIFactory.IsClick(go,"ToggleWZB"))
		{
			BTSX.name = "ToggleAll" ;
			BTSXName.text = Txt.GetString("PanelMainRoleList21") ;
			UIFactory.Instance.ShowWaitBar();
            listMyXiaKe.UpdateList(MDBFactory.Instance.BagXiake.ListBagXiaKe(), InitOk);
		}

	}
	
	/// <summary>
	/// Test shows and logs the clicked object's name.
	/// </summary>
	public void Test(GameObject go)
	{
		if (Util.LuaToTakeOver(ModuleName + ".Test", this.gameObject, go)) {
			return;
		}
		UIFactory.Instance.FloatTweenTxt(go.name) ;
		MDebug.Log(go.name) ;
		
	}

	public void playok()
	{
		if (Util.LuaToTakeOver(ModuleName + ".playok", this.gameObject)) {
			return;
		}
		// playok only shows a fixed floating text.
		UIFactory.Instance.FloatTweenTxt("PlayOK") ;
	}

    public override void OnBagMaxNumsUpdate() {
        
        if (Util.LuaToTakeOver(ModuleName + ".OnBagMaxNumsUpdate", this.gameObject)) {
            return;
        }

        // The count label is refreshed before the base handler runs.
        XiaKeCount.text = MDBFactory.Instance.BagXiake.BagNum() + "/" + MDBFactory.Instance.BagXiake.BagMaxXiake;

        base.OnBagMaxNumsUpdate();
    }
	
	public void UpdateCount()
	{
		if (Util.LuaToTakeOver(ModuleName + ".UpdateCount", this.gameObject)) {
			return;
		}

        XiaKeCount.text = MDBFactory.Instance.BagXiake.BagNum() + "/" + MDBFactory.Instance.BagXiake.BagMaxXiake;
	}
	
	public void OnClickItem(GameObject go,ProtoGameRespon.MXiaKeInfo xiaKeInfo)
	{
		if (Util.LuaToTakeOver(ModuleName + ".OnClickItem", this.gameObject, go, xiaKeInfo)) {
			return;
		}

        // These checks are separate ifs rather than else-ifs, so each one is tested against the
        // same clicked object.
        if (UIFactory.IsClick(go, "RoleIcon"))
        {
            // The soul info is cleared so that the info panel, told the stage is "XiaKe", reads
            // the hero.
            MDBFactory.Instance.XiaLingInfoTemp = null;
            MDBFactory.Instance.XiaKeInfoTemp = xiaKeInfo;
            MDBFactory.Instance.PanelInfoStage = "XiaKe";

            UIFactory.Instance.ShowGameAlertPanel("PanelAllRoleInfo");
		}

		if(UIFactory.IsClick(go , "BTAdvanced"))
		{
			if(xiaKeInfo.IsMainPlayer )
			{
                // Advancement stops one below LevelBigMax; for example, with a max of 10, a
                // LevelBig of 9 is refused.
                if (xiaKeInfo.LevelBig >= MDBFactory.Instance.LvUpInfo.LevelBigMax - 1)
                {
                    UIFactory.Instance.FloatTweenTxt(Txt.GetString("PanelRoleAdvanced3"));
                }
                else
                {
                    MDBFactory.Instance.XiaKeInfoTemp = xiaKeInfo;
                    UIFactory.Instance.ShowGamePanel("PanelRoleAdvanced");
                }
			}
			else
			{
                if (xiaKeInfo.LevelBig >= MDBFactory.Instance.LvUpInfo.LevelBigMax - 1)
                {
                    UIFactory.Instance.FloatTweenTxt(Txt.GetString("PanelRoleAdvanced3"));
                }
                else if (xiaKeInfo.Level >= MDBFactory.Instance.LvUpInfo.LevelNeedBigLevelUpXiaKe[xiaKeInfo.LevelBig])
                {
                    if (MDBFactory.Instance.XiaKePlayer.Level >= 3)
                    {
                        MDBFactory.Instance.XiaKeInfoTemp = xiaKeInfo;
                        UIFactory.Instance.ShowGamePanel("PanelRoleAdvanced");
                    }
                    else
                    {
                        UIFactory.Instance.TipFunctionDiable(3);
                    }

                }
				else
				{
                    // The message puts the required level between two localized strings.
                    UIFactory.Instance.FloatTweenTxt(Txt.GetString("PanelMainRoleList15") + MDBFactory.Instance.LvUpInfo.LevelNeedBigLevelUpXiaKe[xiaKeInfo.LevelBig] + Txt.GetString("PanelMainRoleList16"));
				}
			}
		}

		if(UIFactory.IsClick(go , "BTStrengthen"))
		{
            // A hero cannot be strengthened past the player's level. The feature opens at player
            // level 2, and the selection list is cleared before the panel opens.
            if (xiaKeInfo.Level >= MDBFactory.Instance.XiaKePlayer.Level)
            {
                UIFactory.Instance.FloatTweenTxt( Txt.GetString("PanelMainRoleList18"));
            }
			else if(MDBFactory.Instance.XiaKePlayer.Level >= 2)
			{
				MDBFactory.Instance.SelectXiake.Clear();
				MDBFactory.Instance.XiaKeInfoTemp = xiaKeInfo;
				UIFactory.Instance.ShowGamePanel("PanelRoleStrengthen") ;
			}
			else
			{
                UIFactory.Instance.TipFunctionDiable(2);
			}
		}
		
		
	}


}
