/*
 * Notice button that ignores clicks outside a game and deactivates goBG, when set, before the base
 * click.
 */
using UnityEngine;



public class ShowNoticeLogin : MGameButton
{
	public GameObject goBG;

	public override bool OnClick()
	{
        if (!UserConfig.IsInGame)
		{
			return false;
		}

		if (goBG != null)
		{
			MNGUITools.DeActiveObject(goBG);
		}

		return base.OnClick();
	}

}
