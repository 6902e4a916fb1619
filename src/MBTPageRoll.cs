/*
 * A button that pages pageInfo forward or back, as IsForward says.
 */
using UnityEngine;

public class MBTPageRoll : MUIButton {
	public MUIPage pageInfo;
	public bool IsForward = true;
	
	void OnClick()
	{
		pageInfo.PageRoll(IsForward);
	}
	
}
