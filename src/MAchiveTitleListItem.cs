/*
 * A collapsible category header in the achievement list: it shows the category name, reads finish
 * counts from the panel's status list, and opens or closes its nested list of achievement rows.
 * UpdateStatusInfo must run before OpenList or UpdateInfo, because the nested list is filled from
 * the status record it stores.
 */
using UnityEngine;

public class MAchiveTitleListItem : MListItem {
	
	
	public UILabel title;
	public UISprite spriteArrow;
	public MUIList listAchivie;
	ProtoItem.AchievementList mInfo;
	ProtoGameRespon.AchievStatusSubList AchievStatus;
	public GameObject lableNumsFinish;
	
	public bool HaveGifts;
	public bool IsOpen;
	
	NetEvent.OpenListCompleted openComplted;
	
	public override void Start ()
	{
		base.Start ();
		MNGUITools.DeActiveObject(lableNumsFinish.gameObject);
	}
	public override void SetItemObj (object obj)
	{
		mInfo = obj as ProtoItem.AchievementList;
		title.text = mInfo.Name;
		
		base.SetItemObj (obj);
	}
	
	public void UpdateStatusInfo(){
		// HaveGifts and the finish marker both follow NumsFinish being greater than zero.
		AchievStatus =  MUIAchiviePanel.Instance.acStatusList.GetStatusList(mInfo.TypeID);
        int nums = AchievStatus.NumsFinish;
		
		
		if(nums>0){
			MNGUITools.ActiveObject(lableNumsFinish.gameObject);
		}else{
			MNGUITools.DeActiveObject(lableNumsFinish.gameObject);
		}
		
		HaveGifts = nums >0;
	}
	
	public void UpdateInfo(){
		title.text = mInfo.Name;
		UpdateList();
	}
	
	void UpdateList(){
		listAchivie.UpdateList(AchievStatus.ListObj,UpdateCompleted);
	}
	
	void UpdateCompleted(){
			// Relays completion to the callback stored by the most recent OpenList call.
			openComplted();
	}
	
	public void OpenList(NetEvent.OpenListCompleted openComplted){
		this.openComplted = openComplted;
		
		IsOpen = true;
		MNGUITools.ActiveObject(listAchivie.gameObject);
		
		UpdateList();
		// The arrow turns -90 degrees around Z while open; CloseList sets it back to zero.
		spriteArrow.transform.localEulerAngles = new Vector3(0,0,-90);
	}
	
	public void CloseList(){
		IsOpen = false;
		MNGUITools.DeActiveObject(listAchivie.gameObject);
		spriteArrow.transform.localEulerAngles = Vector3.zero;
	}
}
