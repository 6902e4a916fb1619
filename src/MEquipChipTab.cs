/*
 * Shows the bag's equipment fragments in a list and lets the player open a fragment's info, see
 * where it drops, or combine it into equipment. Each public method first offers the call to a Lua
 * hook under ModuleName and skips its C# body when the hook reports that it handled the call. A
 * combine click stores the fragment and the click position, turns off all clicks and sends an
 * EquipMakeRequest. The reply goes to DealComRespon, which places the effect and schedules
 * PlayVoid and SendProInfo. SendProInfo then shows the new equipment, refreshes the list and turns
 * clicks back on.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;

public class MEquipChipTab : MUIEquipPanelPar
{
	//MEquipList
	public MUIList EquipChipList;
	/// <summary>
	/// Fragment from the last click, read again by SendProInfo after the server reply; clicks stay
	/// off in between, so no new click replaces it.
	/// </summary>
	private MEquipSuiPian mSuiPianComPound;
	public GameObject LabelDown;
	public static string ModuleName = "mequipchiptab_lua";
	public GameObject centerPoint;
	/// <summary>
	/// World position of the clicked item, kept from OnClickItem until DealComRespon places the
	/// combine effect there.
	/// </summary>
	public Vector3 ParticalInitPos = Vector3.zero;
	
	public override string GetTitle ()
	{
		object[] objs = null;
		if (Util.LuaToTakeOverRet(MEquipChipTab.ModuleName + ".GetTitle", ref objs)) {
			return (string)objs [0];
		}
		return base.GetTitle ();
	}
	
	public override void OnEnable ()
	{
		if (Util.LuaToTakeOver (MEquipChipTab.ModuleName + ".OnEnable", this.gameObject)) {
			return;
		}
		this.InitEquipList ();
	}

	public void InitEquipList ()
	{
		if (Util.LuaToTakeOver (MEquipChipTab.ModuleName + ".InitEquipList", this.gameObject)) {
			return;
		}
	
		// Invoke finds methods by their string name, so renaming WaitUpdate or
		// UpdateNewListSuipianBag silently stops these delayed calls. The list fills at once if it
		// already has rows, otherwise 0.5 s later.
		Invoke ("WaitUpdate", 0.2f);
		if (EquipChipList.listItem.Count > 0) {
			UpdateNewListSuipianBag ();
		} else {
			Invoke ("UpdateNewListSuipianBag", 0.5f);	
		}
	}
	
	public void UpdateNewListSuipianBag ()
	{
		if (Util.LuaToTakeOver (MEquipChipTab.ModuleName + ".UpdateNewListSuipianBag", this.gameObject)) {
			return;
		}
		EquipChipList.UpdateList (MDBFactory.Instance.BagEquip.ListBagEquipSuiPian ());
		
		MNGUITools.SetActive (LabelDown, true);
	}
	
	public void WaitUpdate ()
	{
		if (Util.LuaToTakeOver (MEquipChipTab.ModuleName + ".WaitUpdate", this.gameObject)) {
			return;
		}
		this.centerPoint.transform.localPosition = new Vector3 (0, 0, 0);	
	}
	
	public void OnClickItem (GameObject go, MEquipSuiPian _equipSuiPian, Vector3 particalInitPos)
	{
		if (Util.LuaToTakeOver (MEquipChipTab.ModuleName + ".OnClickItem", this.gameObject, go, _equipSuiPian, particalInitPos)) {
			return;
		}
		this.mSuiPianComPound = _equipSuiPian;
		if (UIFactory.IsClick (go, "BEquipInfoButton")) {
			MDBFactory.Instance.EquipSuiPianInfoTemp = _equipSuiPian;
			MUIEquipAtrribute.HandleEquip = MUIEquipAtrribute.HandleState.Chip;

			UIFactory.Instance.ShowItemInfoPanel (MDBFactory.Instance.GetItemBase (_equipSuiPian.SuiPianID));
		} else if (UIFactory.IsClick (go, "BEquipCompountButton")) {
			this.ParticalInitPos = particalInitPos;
			// Clicks are turned off here and turned back on only in SendProInfo, after the reply
			// has been handled.
			UIFactory.Instance.EnableAllClick = false;
			EquipMakeRequest request = new EquipMakeRequest ();
			request.IDEquip = this.mSuiPianComPound.ItemInfo.EquipId;
			request.ProtoCMD = CommandID.EquipMake;
			MSocketService.Instance.SendProBuf (request, new NetEvent.DealProtoRespon (this.DealComRespon));
		} else if (UIFactory.IsClick (go, "CheckDrop")) {//掉落产看途径
			UIFactory.Instance.ShowItemGetInfo (_equipSuiPian.SuiPianID);
		}
	}
	
	public override void HandleClick (GameObject go)
	{
		if (go.GetComponent<MBTListItem> () != null) {
			// The clicked row's world position is passed on for the combine effect.
			this.OnClickItem (go, go.GetComponent<MBTListItem> ().ObjInfo as MEquipSuiPian, go.transform.position);
		}
	}
	
	public void SendProInfo ()
	{
		if (Util.LuaToTakeOver (MEquipChipTab.ModuleName + ".SendProInfo", this.gameObject)) {
			return;
		}
		UIFactory.Instance.ShowItemInfoPanel (this.mSuiPianComPound.EquipInfo, Txt.GetString ("EquipButton2"));
		this.InitEquipList ();
		UIFactory.Instance.EnableAllClick = true;
	}
	
	public void DealComRespon (MPacketRespon mpr)
	{
		if (Util.LuaToTakeOver (MEquipChipTab.ModuleName + ".DealComRespon", this.gameObject, mpr)) {
			return;
		}
		// Subtracting Vector3.forward * 1.5 moves the effect 1.5 units along negative z from the
		// click point, e.g. z 0 becomes z -1.5.
		Util.CreateObj (PublicDataManager.Instance.pathParticles + "zhuangbeihecheng", this.ParticalInitPos - Vector3.forward * 1.5f, "PanelEquipList");
		UIFactory.Instance.HiddenWaitBar ();
		// Makes MEquipTab.OnEnable rebuild its equipment list the next time it opens.
		MDBFactory.Instance.EquipListUpdateTemp = true;
		UIFactory.Instance.EnableAllClick = false;
		// The sound plays at 0.7 s, then at 0.8 s SendProInfo shows the equipment, rebuilds this
		// list and turns clicks back on.
		Invoke ("PlayVoid", 0.7f);
		Invoke ("SendProInfo", 0.8f);
	}
	
	public void PlayVoid ()
	{
		if (Util.LuaToTakeOver (MEquipChipTab.ModuleName + ".PlayVoid", this.gameObject)) {
			return;
		}
		PublicAudioPlayer.PlaySound ("streng");
	}
}
