/*
 * Fills one equipment list row from an MEquipInfo: icon, quality background, name, level, base
 * level, wearer, set marker, attribute lines and whether SophisticationButton shows. SetItemObj
 * stores the info before AssinEquip reads it, and it passes the object to the base class last.
 */
using UnityEngine;
using ProtoGameRespon;
using ProtoGameRequest;
using ProtoItem;

public class MEquipItem : MEquipItemPar
{
	public static string ModuleName = "mequipitem_lua";
	public UITexture TexIcon;
	public UISprite SprintBj;
	public UISprite SpriteBaseBJ;
	public UISprite LabFullId;
	public UILabel LabName;
	public UILabel LabLeve;
	public UILabel LabLeveBase;
	public UILabel LabLeveBaseTile;
	
	public UILabel LabAtrribut;
	public UILabel LabAtrributTile;
	
	public UISprite LabHreoBG;
	public UILabel LabHreoName;
	public UILabel EquipStarsNum;
	public UISprite EquipStars;
	
	public GameObject SophisticationButton;
	
	private ProtoGameRespon.MEquipInfo mEquipInfo;
	
	public ProtoGameRespon.MEquipInfo EquipInfo {
		get { return this.mEquipInfo; }
	}
	
	public GameObject PanelEquipList;
	
	public override void SetItemObj (object obj)
	{
		if (Util.LuaToTakeOver (MEquipItem.ModuleName + ".SetItemObj", this.gameObject, obj)) {
			return;
		}
		mEquipInfo = obj as ProtoGameRespon.MEquipInfo;
		this.AssinEquip ();
		
		base.SetItemObj (obj);
	}
	
	public void AssinEquip ()
	{
		if (Util.LuaToTakeOver (MEquipItem.ModuleName + ".AssinEquip", this.gameObject)) {
			return;
		}
		UIFactory.SetIconTex (this.PanelEquipList.name, this.mEquipInfo.IDEquip, this.TexIcon);
		if (this.SprintBj != null) {
			// Quality 2 and above picks numbered sprites, e.g. quality 3 gives "bg-ql-3" and
			// "kuang-di-3". Lower qualities share "bg-ql-0".
			if (this.mEquipInfo.ItemInfo.Quality >= 2) { 
				this.SprintBj.spriteName = "bg-ql-" + this.mEquipInfo.ItemInfo.Quality.ToString ();
				this.SpriteBaseBJ.spriteName = "kuang-di-" + this.mEquipInfo.ItemInfo.Quality.ToString ();
				this.EquipStars.spriteName = "spr_xin1";
			} else {
				this.SprintBj.spriteName = "bg-ql-0";
			}
		}
		
		this.LabName.text = this.mEquipInfo.ItemInfo.NameQuality;
		this.LabLeve.text = this.mEquipInfo.Level.ToString ();
		this.EquipStarsNum.text = this.mEquipInfo.ItemInfo.Quality.ToString ();
		
		//基础属性
		LabLeveBaseTile.text = Txt.GetString ("EquipLabel4");
		LabLeveBase.text = Txt.GetString (this.mEquipInfo.ItemInfo.LevelBase.ToString ());
		LabLeveBase.text = this.mEquipInfo.ItemInfo.LevelBase.ToString ();
		// Only equipment in use shows a wearer name and its backdrop; otherwise both are cleared.
		if (this.mEquipInfo.IsUseed) {
			this.LabHreoName.text = Txt.GetString (this.mEquipInfo.PosName);
			this.LabHreoBG.spriteName = "bg-txt-11";
		} else {
			this.LabHreoName.text = null;
			this.LabHreoBG.spriteName = string.Empty;
		}
		
		// A nonzero FullId shows the set marker, and IsFullUse picks between "txt-eqp-1" and
		// "txt-eqp-0". Zero hides the marker.
		if (this.mEquipInfo.ItemInfo.FullId != 0) {
			MNGUITools.SetActive (this.LabFullId.gameObject, true);
			this.LabFullId.spriteName = "txt-eqp-2";
			if (this.mEquipInfo.IsFullUse)
				this.LabFullId.spriteName = "txt-eqp-1";
			else
				this.LabFullId.spriteName = "txt-eqp-0";
		} else {
			MNGUITools.SetActive (this.LabFullId.gameObject, false);
		}
		
		// Both labels are cleared first because the loop below appends to them.
		this.LabAtrributTile.text = string.Empty;
		this.LabAtrribut.text = string.Empty;
		// Only indices with a positive base value get a line. The number shown is the base value
		// plus the PropValueXiLian entry, e.g. base 10 and 4 show 14. PropValueXiLian must be at
		// least as long as PropValueBase.
		for (int i = 0; i < this.mEquipInfo.PropValueBase.Length; i++) {
			if (this.mEquipInfo.PropValueBase [i] > 0) {
				this.LabAtrributTile.text += Txt.GetPropName (i) + "+\n";
				this.LabAtrribut.text += (this.mEquipInfo.PropValueBase [i] + this.mEquipInfo.PropValueXiLian [i]).ToString () + "\n";
			}
		}
		
		// SophisticationButton shows only when ItemInfo.IsXiLian is true.
		if (!this.mEquipInfo.ItemInfo.IsXiLian) {
			MNGUITools.SetActive (this.SophisticationButton, false);
		} else {
			MNGUITools.SetActive (this.SophisticationButton, true);
		}
		
	}
}
