/*
 * Mail button that refuses clicks outside a game with a floating tip and shows the unread count,
 * hiding its marker at zero.
 */
using UnityEngine;

public class ShowEmailUI : MGameButton
{
	public GameObject goTip;

	public override bool OnClick()
	{
        if (!UserConfig.IsInGame)
		{
            FactoryNGUI.ShowFloatTipByKey("EmailTip7");
			return false;
		}

		return base.OnClick();
	}

	public override void UpdateStatus(bool flag, byte nums)
	{
		lableStatus.text = nums.ToString();

		if (nums <= 0)
		{
			MNGUITools.HiddenObject(goTip);
		}
		else
		{
			MNGUITools.ShowObject(goTip);

			// Counts of 99 and above show as 99+.
			if (nums >= 99)
			{
				lableStatus.text = "99+";
			}
		}
	}

}
