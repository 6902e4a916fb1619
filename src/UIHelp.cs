/*
 * Help panel that builds its entries from localized strings in Start and hides the goHidden
 * objects while not in a game.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHelp : MUIRequestPanel
{
	public MHelpList helpList;

	List<MHelpInfo> helps = null;

	private void Start()
	{
		string totalNums = FactoryNGUI.GetString("HelpRows");

		// int.Parse throws if HelpRows is not an integer. A value of 3 reads keys HelpTitle0 to
		// HelpTitle2 and HelpInfo0 to HelpInfo2.
		int nums = int.Parse(totalNums);

		helps = new List<MHelpInfo>(0);

		for (int ii = 0; ii < nums; ii++)
		{
			string title = FactoryNGUI.GetString("HelpTitle" + ii);

			string content = FactoryNGUI.GetString("HelpInfo" + ii);

			MHelpInfo tempInfo = new MHelpInfo();

			tempInfo.Title = title;

			tempInfo.Desc = content;

			helps.Add(tempInfo);
		}

		MDebug.Log(helps.Count + "----------------------------");

		for (int ii = 0; ii < helps.Count; ii++)
		{
			MDebug.Log(helps[ii].Title);
		}

		helpList.UpdateList(helps);
	}

    public GameObject[] goHidden;

    public override void OnEnable()
    {

        if (!UserConfig.IsInGame)
        {
			MNGUITools.HiddenObject(goHidden);
        }
        else
        {
			MNGUITools.ShowObject(goHidden);
        }

        base.OnEnable();
    }
}
