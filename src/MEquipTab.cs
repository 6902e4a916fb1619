/*
 * Shows the equipment bag: a used/max count, a list that cycles through three filters, and buttons
 * to expand the bag, sell items, and view, intensify or sophisticate an item. Every method first
 * offers the call to a Lua hook and skips its body when the hook handles it. The list is filled in
 * three steps: OnEnable, then UpdateNewListBag, then the list's InitOK callback. InitOK schedules
 * WaitUpdate, which resets the scroll and hides the wait bar shown in OnEnable. The filter state
 * is kept only in chooseBT's object name, which HandleClick matches on.
 */
using System;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoErrorCode;

public class MEquipTab : MUIEquipPanelPar
{
	public static string ModuleName = "mequiptab_lua";
	//MEquipList
	public MUIList EquipList;
	
	
	public UILabel EquipCount;
	
	public GameObject otherButton;
	public GameObject EquipScrollView;
	private ProtoGameRespon.MEquipInfo mEquipInfo;
	
	public GameObject centerPoint;
	
	public GameObject chooseBT;
	public UILabel chooseBTName;
	
	public override string GetTitle ()
	{
		object[] objs = null;
		if (Util.LuaToTakeOverRet(MEquipTab.ModuleName + ".GetTitle", ref objs)) {
			return (string)objs[0];
		}
		return base.GetTitle ();
	}
	
	public override void OnBagMaxNumsUpdate ()
	{
		if (Util.LuaToTakeOver (MEquipTab.ModuleName + ".OnBagMaxNumsUpdate", this.gameObject)) {
			return;
		}
		// refresh bag nums
		this.EquipCount.text = MDBFactory.Instance.BagEquip.BagNum () + "/" + MDBFactory.Instance.BagEquip.BagMaxEquip;
	}
	
	public void OnEnable ()
	{
		if (Util.LuaToTakeOver (MEquipTab.ModuleName + ".OnEnable", this.gameObject)) {
			return;
		}

		this.EquipCount.text = MDBFactory.Instance.BagEquip.BagNum () + "/" + MDBFactory.Instance.BagEquip.BagMaxEquip;
		
		
		// A list that was built before is rebuilt only when EquipListUpdateTemp is set, e.g. after
		// a fragment combine; the first fill waits 0.2 s. Both paths reset the filter to chooseAll
		// and clear the flag.
		if (EquipList.listItem.Count > 0) {
			if (MDBFactory.Instance.EquipListUpdateTemp) {
				((UnityEngine.Object)this.chooseBT).name = "chooseAll";
				this.chooseBTName.text = Txt.GetString ("EquipLabe134");
				MDBFactory.Instance.EquipListUpdateTemp = false;
				// The wait bar shown here is hidden in WaitUpdate, after the list reports it is
				// built.
				UIFactory.Instance.ShowWaitBar ();
				UpdateNewListBag ();
			}
		} else {
			((UnityEngine.Object)this.chooseBT).name = "chooseAll";
			this.chooseBTName.text = Txt.GetString ("EquipLabe134");
			MDBFactory.Instance.EquipListUpdateTemp = false;
			UIFactory.Instance.ShowWaitBar ();
			Invoke ("UpdateNewListBag", 0.2f);	
		}
		
	}
	
	public void UpdateNewListBag ()
	{
		
		if (Util.LuaToTakeOver (MEquipTab.ModuleName + ".UpdateNewListBag", this.gameObject)) {
			return;
		}
		MNGUITools.SetActive (this.otherButton, true);
		this.EquipCount.text = MDBFactory.Instance.BagEquip.BagNum () + "/" + MDBFactory.Instance.BagEquip.BagMaxEquip;
		// The list calls InitOK once it has been filled.
		EquipList.UpdateList (MDBFactory.Instance.BagEquip.ListBagEquip (), this.InitOK);
		
	}
	
	/// <summary>
	/// Waits the update.
	/// </summary>
	public void WaitUpdate ()
	{
		if (Util.LuaToTakeOver (MEquipTab.ModuleName + ".WaitUpdate", this.gameObject)) {
			return;
		}
		this.centerPoint.transform.localPosition = new Vector3 (0, 0, 0);	
		this.EquipList.ListPosReset ();
		
		UIFactory.Instance.HiddenWaitBar();
		if(EquipList.listItem.Count>0)
		{
			MDebug.Log("InitOK--------------------------------------------");
			MEquipItem tmpItem=EquipList.listItem[0]as MEquipItem;
			// The first row's SophisticationButton is passed to CheckLearnClick; this needs the
			// rows to be MEquipItem.
			MDBFactory.Instance.CheckLearnClick(tmpItem.SophisticationButton);
			
		}
		
	}
	
	public void InitOK ()
	{
		if (Util.LuaToTakeOver (MEquipTab.ModuleName + ".InitOK", this.gameObject)) {
			return;
		}
		// The delay grows with list size at 0.5 s per 100 rows, e.g. 40 rows wait 0.2 s and 300
		// rows wait 1.5 s. The math is in float, so small counts still give a nonzero delay.
		float time = 0.5f * this.EquipList.listItem.Count / 100;
		Invoke ("WaitUpdate", time);	
	}
	
	/// <summary>
	/// Updates the equip count.
	/// </summary>
	public void UpdateEquipCount ()
	{
		if (Util.LuaToTakeOver (MEquipTab.ModuleName + ".UpdateEquipCount", this.gameObject)) {
			return;
		}
		this.EquipCount.text = MDBFactory.Instance.BagEquip.BagNum () + "/" + MDBFactory.Instance.BagEquip.BagMaxEquip;
	}
	
	/// <summary>
	/// Handles the click.
	/// </summary>
	public override void HandleClick (GameObject go)
	{
		if (Util.LuaToTakeOver (MEquipTab.ModuleName + ".HandleClick", this.gameObject, go)) {
			return;
		}
		if (UIFactory.IsClick (go, "expansionButton")) {//扩充按钮
			// Expansion is allowed while the current maximum is at most LvUpInfo.BagMaxEquipNums.
			// UpdateEquipCount is passed as the callback to refresh the shown count.
			if (MDBFactory.Instance.BagEquip.BagMaxEquip <= MDBFactory.Instance.LvUpInfo.BagMaxEquipNums) {
				UIFactory.Instance.BagMaxAddRequest (3, new NetEvent.BagMaxAddDelegate (this.UpdateEquipCount));
				PublicAudioPlayer.PlaySound ("battle_buy");
			} else {
				UIFactory.Instance.FloatTweenTxt (Txt.GetString ("EquipLabe127"));	
			}
		} else if (UIFactory.IsClick (go, "sellButton")) {//出售按钮
			// With nothing to sell, only a tip shows. Otherwise SelectEquip is cleared before the
			// checkbox panel opens with PanelObjectCheckBoxStage 4, so old ticks do not carry
			// over.
			if (MDBFactory.Instance.BagEquip.ListSellEquip ().Count <= 0) {
				UIFactory.Instance.FloatTweenTxt (Txt.GetString ("EquipPopupFont8"));
				PublicAudioPlayer.PlaySound ("battle_buy");
				return;
			} else {
				MDBFactory.Instance.PanelObjectCheckBoxStage = 4;
				MDBFactory.Instance.SelectEquip.Clear ();
				UIFactory.Instance.ShowGameAlertPanel ("PanelObjectCheckBox");
			}
		} else if (UIFactory.IsClick (go, "chooseAll")) {//全选
			((UnityEngine.Object)this.chooseBT).name = "chooseYZB";
			// The button's name is the filter state. chooseAll loads ListBagEquip_YZB and becomes
			// chooseYZB, chooseYZB loads ListBagEquip_WZB and becomes chooseWZB, and chooseWZB
			// loads the full list and becomes chooseAll again.
			this.chooseBTName.text = Txt.GetString ("EquipLabe135");
			EquipList.UpdateList (MDBFactory.Instance.BagEquip.ListBagEquip_YZB (), this.EquipList.ListPosReset);
		} else if (UIFactory.IsClick (go, "chooseYZB")) {//已装备的
			((UnityEngine.Object)this.chooseBT).name = "chooseWZB";
			this.chooseBTName.text = Txt.GetString ("EquipLabe136");
			EquipList.UpdateList (MDBFactory.Instance.BagEquip.ListBagEquip_WZB (), this.EquipList.ListPosReset);
		} else if (UIFactory.IsClick (go, "chooseWZB")) {
			((UnityEngine.Object)this.chooseBT).name = "chooseAll";
			this.chooseBTName.text = Txt.GetString ("EquipLabe134");
			EquipList.UpdateList (MDBFactory.Instance.BagEquip.ListBagEquip (), this.EquipList.ListPosReset);
		} else if (go.GetComponent<MBTListItem> () != null) {
			this.OnClickItem (go, go.GetComponent<MBTListItem> ().ObjInfo as MEquipInfo);
		}
	}
	
	/// <summary>
	/// Raises the click item event.
	/// </summary>
	public void OnClickItem (GameObject go, MEquipInfo _equipInfo)
	{
		if (Util.LuaToTakeOver (MEquipTab.ModuleName + ".OnClickItem", this.gameObject, go, _equipInfo)) {
			return;
		}
		if (UIFactory.IsClick (go, "EquipInfoB")) {
			
			MDBFactory.Instance.EquipInfoTemp = null;
			MDBFactory.Instance.EquipInfoTemp = _equipInfo;
			MUIEquipAtrribute.HandleEquip = MUIEquipAtrribute.HandleState.Bag;
			
			UIFactory.Instance.ShowGameAlertPanel ("PanelEquipInfo");
		} else if (UIFactory.IsClick (go, "BEquipIntensifyButton")) {
			// Intensify needs player level 5. Sophistication needs player level 19 and item level
			// 5. Each sets IntensifyOrRefineType and EquipInfoTemp before its panel opens, so the
			// panel can read them.
			if (MDBFactory.Instance.XiaKePlayer.Level >= 5) {
				MDBFactory.Instance.IntensifyOrRefineType = 1;
				MDBFactory.Instance.EquipInfoTemp = _equipInfo;
				UIFactory.Instance.ShowGamePanel ("PanelIntensify");
			} else {
				UIFactory.Instance.TipFunctionDiable (5);
			}
		} else if (UIFactory.IsClick (go, "BEquipSophisticationButton")) {
			if (MDBFactory.Instance.XiaKePlayer.Level >= 19) {
				if (_equipInfo.Level >= 5) {
					MDBFactory.Instance.IntensifyOrRefineType = 2;
					MDBFactory.Instance.EquipInfoTemp = _equipInfo;
					UIFactory.Instance.ShowGamePanel ("Panelsophistication");
				} else {
					UIFactory.Instance.FloatTweenTxt (Txt.GetString ("EquipLabe126"));
				}
			} else {
				UIFactory.Instance.TipFunctionDiable (19);
			}
		}
	}
}
