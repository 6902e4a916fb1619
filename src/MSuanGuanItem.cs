/*
 * Shows one item by the name from Txt.GetGuaName: green with its background when active, gray
 * without it when not.
 */
using UnityEngine;

public class MSuanGuanItem : MonoBehaviour {
	
	
	public UILabel labelName;
	public GameObject goSpriteBG;
	
	ProtoGameRespon.MSuanGuaItemInfo gInfo;
	
	bool isWaiAct;
	public ProtoGameRespon.MSuanGuaItemInfo ItemInfo{
		get{return gInfo;}
		set{
			gInfo = value;
			string sName  = Txt.GetGuaName(gInfo.ID);
			MDebug.Log("gInfo::::" + gInfo.IsActive);
			labelName.color = Color.white;
			if(gInfo.IsActive){
				labelName.text = Txt.GetGreenTxt(sName);
				MNGUITools.ActiveObject(goSpriteBG);
			}else{
				labelName.text = Txt.GetGrayTxt(sName);
				MNGUITools.DeActiveObject(goSpriteBG);
			}
		}
	}
	
	/// <summary>
	/// Returns true and marks the item as waiting only when the item is inactive and its ID
	/// matches; active items always return false.
	/// </summary>
	public bool SetIDSelect(int id){
		if(gInfo.IsActive )return false;
		if(id == gInfo.ID){
			IsWaitActive = true;
			return true;
		}else
			return false;
		
	}
	
	public bool IsWaitActive{
		set{
			// The scale is reset to one only when the value actually changes.
			if(isWaiAct == value)return;
			isWaiAct = value;
			transform.localScale = Vector3.one;
			
		}
	}
}
