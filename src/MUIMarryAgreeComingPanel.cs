/*
 * Each time the panel is enabled it appends three entries of the integer 1 to mInfo and passes the
 * whole list to the list widget for display.
 */
using System.Collections.Generic;
using UnityEngine;


public class MUIMarryAgreeComingPanel : MUIPanel
{

	public MUIList list;
	
	public UILabel currentPage;
	
	public List<object> mInfo = new List<object>();
	
	public void OnEnable()
	{
		this.mInfo.Add(1);
		this.mInfo.Add(1);
		this.mInfo.Add(1);
		this.list.UpdateList(this.mInfo);
	}
	
	public override void HandleClick(GameObject go)
	{
		if (!UIFactory.IsClick(go, "BTUp") && !UIFactory.IsClick(go, "BTDown") && !UIFactory.IsClick(go, "BtRefuse"))
		{
			UIFactory.IsClick(go, "BtAgree");
		}
	}
}
