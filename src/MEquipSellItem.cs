/*
 * Fills one row of the equipment sell list from an MEquipInfo, including its MoneyBack value. It
 * ticks the row's checkbox when the item is already in MDBFactory's SelectEquip list.
 */
using System;
using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;

public class MEquipSellItem : MEquipItemPar
{
	public static string ModuleName = "mequipsellitem_lua";
	
	public UITexture EquipIcon;
	
	public UISprite SprintBj;
	public UILabel EquipName;
	public UILabel EquipLeve;
	public UISprite EquipTaozhuang;
	public UILabel EquipLevelBase;
	
	public UILabel EquipMoney;
	public UILabel EquipQuality;
	public UILabel EquipProp;
	
	public UIToggle RoleTooggle;
	
	private MEquipInfo mEquipInfo;
	
	public MEquipInfo EquipInfo {
		get { return this.mEquipInfo; }
	}
	
	public override void SetItemObj (object obj)
	{
		if (Util.LuaToTakeOver (MEquipSellItem.ModuleName + ".SetItemObj", this.gameObject, obj)) {
			return;
		}
		this.mEquipInfo = obj as MEquipInfo;
		// Keeps the tick on items that were chosen before the list was rebuilt.
		if (MDBFactory.Instance.SelectEquip.Contains (this.mEquipInfo)) {
			RoleTooggle.value = true;
		}
		UIFactory.SetIconTex (UIFactory.sPanelCurrentProfabName, this.mEquipInfo.IDEquip, this.EquipIcon);
		
		if (this.SprintBj != null) {
			if (this.mEquipInfo.ItemInfo.Quality >= 2) { 
				this.SprintBj.spriteName = "bg-ql-" + this.mEquipInfo.ItemInfo.Quality.ToString ();
			} else {
				this.SprintBj.spriteName = "bg-ql-0";
			}
		}
		this.EquipName.text = this.mEquipInfo.ItemInfo.NameQuality;
		this.EquipLeve.text = this.mEquipInfo.Level.ToString ();
		this.EquipLevelBase.text = this.mEquipInfo.ItemInfo.LevelBase.ToString ();
		this.EquipQuality.text = this.mEquipInfo.ItemInfo.Quality.ToString ();
		this.EquipProp.text = null;
		// Each positive base value adds one "name+total" line, where total adds the
		// PropValueXiLian entry, e.g. base 8 plus 2 gives "+10".
		for (int i = 0; i < this.mEquipInfo.PropValueBase.Length; i++) {
			if (this.mEquipInfo.PropValueBase [i] > 0) {
				this.EquipProp.text += Txt.GetPropName (i) + "+" + (this.mEquipInfo.PropValueBase [i] + this.mEquipInfo.PropValueXiLian [i]).ToString () + "\n";
			}
		}
		// Items with FullId zero hide the set marker.
		if (this.mEquipInfo.ItemInfo.FullId != 0) {
			this.EquipTaozhuang.spriteName = "txt-eqp-2";
		} else {
			MNGUITools.SetActive (this.EquipTaozhuang.gameObject, false);
		}
		
		this.EquipMoney.text = this.mEquipInfo.MoneyBack.ToString ();
		
		base.SetItemObj (obj);
	}
}
