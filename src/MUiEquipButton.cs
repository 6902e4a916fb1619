/*
 * An equipment button that also turns its BoxCollider off while disabled and back on when enabled,
 * so a disabled button gets no clicks.
 */
using UnityEngine;

public class MuiEquipButton : MUIButton {
	public static new string ModuleName = "muiequipbutton_lua";
	
	// Update is called once per frame
	void Update () {
		
	}

	override public void DoDisable(bool isDis) {
		if (Util.LuaToTakeOver (ModuleName + ".DoDisable", new object[] { gameObject, isDis }))
						return;

		base.DoDisable (isDis);
		
		BoxCollider box = transform.GetComponent<BoxCollider>();
		if(box)
		{
			box.enabled = !isDis;
		}
	}
}
