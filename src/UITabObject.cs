/*
 * Shows or hides its object through the ShowObject setter. When shown, it sends sNotifyFunction to
 * its own GameObject, and DontRequireReceiver avoids an error when no script handles it.
 */
using UnityEngine;

public class UITabObject : MonoBehaviour {
	public bool isDefault=false;
	public string sNotifyFunction="OnShowTab";
	bool isShow=false;
	bool isUpdate=false;
	public void NotifyShow(){
		MDebug.Log("IsShow:"+isShow);
		if(isShow){
			transform.gameObject.SendMessage(sNotifyFunction,SendMessageOptions.DontRequireReceiver);   
		}
	}
	public bool ShowObject{
		get{return isShow;}
		set{
			isShow=value;
			isUpdate=true;
			if(isShow){
				MNGUITools.ActiveObject(gameObject);
				MNGUITools.ShowObject(gameObject);
				NotifyShow();
			}else{
				MNGUITools.HiddenObject(gameObject);
			}
		}
	}
}
