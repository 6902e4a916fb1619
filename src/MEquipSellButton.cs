/*
 * Select-all checkbox for the sell panel: a click reads its own toggle, then sets every checkbox
 * button under the parent panel to match.
 */
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;

public class MEquipSellButton : MEquipButton
{
	public static string ModuleName = "mequipsellbutton_lua";
	private bool isAllSelete;
	private MUIObjectCheckBoxPanel boxPanel;

	public UIToggle mToggle;
	
	void Start ()
	{
		isAllSelete = this.mToggle.value;
		this.boxPanel = this.PanelParent as MUIObjectCheckBoxPanel;
	}
	
	void Update ()
	{
	}
	
	public override void OnClick ()
	{
		if (Util.LuaToTakeOver (MEquipSellButton.ModuleName + ".OnClick", this.gameObject)) {
			return;
		}
		if (this.mToggle) {
			this.isAllSelete = this.mToggle.value;
		}
		base.OnClick ();
		this.SeleteAll ();
	}

	public bool IsAllSelete {
		get { return this.isAllSelete; }
	}
	
	public void SeleteAll ()
	{
		if (Util.LuaToTakeOver (MEquipSellButton.ModuleName + ".SeleteAll", this.gameObject)) {
			return;
		}
		MObjectButton[] tmpSellButton = this.PanelParent.transform.GetComponentsInChildren<MObjectButton> ();
		if (tmpSellButton != null) {
			foreach (MObjectButton _button in tmpSellButton) {
				UIToggle _toggle = _button.transform.GetComponent<UIToggle> ();
				// Only toggles that differ are changed and clicked, so buttons already in the
				// wanted state are not clicked again.
				if (_toggle != null && _toggle.value != isAllSelete) {
					_toggle.value = isAllSelete;
					_button.OnClick ();
				}
			}
		}
	}
}
