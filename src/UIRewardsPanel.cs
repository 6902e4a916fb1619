/*
 * Request only sets a flag, and the next Update clears it and calls EnableNotify on
 * selectionPVPTab.
 */
using UnityEngine;

public class UIRewardsPanel : MUIRequestPanel
{
    public UISelections selectionPVPTab;
	bool isUpdate;
	
	public override void Request()
    {
		isUpdate = true;
    }

	void Update()
	{
		if(isUpdate)
		{
			isUpdate = false;
            selectionPVPTab.EnableNotify();
		}
	}
}
