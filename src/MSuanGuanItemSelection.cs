/*
 * A button that shows an item name by ID. Setting IDGua always hides the flash object, so set
 * IsActive after IDGua for the flash to stay visible.
 */
using UnityEngine;

public class MSuanGuanItemSelection : MUIButton {
	
	public UILabel labelName;
	public GameObject goSpriteBG;
	public GameObject goFlash;
	
	int idGua;
	public int Index;
	
	public int IDGua{
		get{return idGua;}
		set{
			MNGUITools.DeActiveObject(goFlash);
			idGua = value;
			string sName  = Txt.GetGuaName(idGua);
			labelName.text = sName;
			
		}
	}
	
	public bool IsActive{
		set{
			if(value){
				MNGUITools.ActiveObject(goFlash);
			}else{
				MNGUITools.DeActiveObject(goFlash);
			}
		}
		
	}
	

}
