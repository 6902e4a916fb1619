/*
 * A bag tab button that shows a lock sprite while IsLock is set. While it is locked, a click shows
 * the BagLockTip float tip instead of doing the normal tab click.
 */
using UnityEngine;

public class MBagPageButton : UITabButton
{
	public UISprite spriteLock;
	private bool bIsLock = false;

	public bool IsLock
	{
		get{return bIsLock;}
		set{
			bIsLock = value;
			if(bIsLock)
			{
				MNGUITools.ShowObject(spriteLock.gameObject);
				spriteLock.MakePixelPerfect();
			}
			else
			{
				MNGUITools.HiddenObject(spriteLock.gameObject);
			}
		}
	}

	public override void OnClick ()
	{
		MDebug.Log("IsLocked=" + IsLock);
		if(IsLock)
		{
			FactoryNGUI.ShowFloatTipByKey("BagLockTip");
		}
		else
		{
			base.OnClick ();
		}
	}

}
