/*
 * Shows one player name per row, in green when UserConfig.IsMyName matches it.
 */
using UnityEngine;

public class MLuckPlayerListItem : MListItem {
	
	public UILabel lableName;
	 string sName;
	public override void SetItemObj (object obj)
	{
		sName = obj.ToString();
		lableName.text = sName;
        if (UserConfig.IsMyName(sName))
        {
			lableName.text = Txt.GetGreenTxt(sName);
        }
		
		base.SetItemObj (obj);
	}
}
