/*
 * Keeps a button's active state in line with IsShow. OnEnable deactivates the object again if it
 * was activated while IsShow is false.
 */
using UnityEngine;
using DG.Tweening;

public class UIJoyButton : MonoBehaviour
{
	bool bIsShow = true;

	private void OnEnable()
	{
		if(bIsShow == false)
		{
			MNGUITools.DeActiveObject(this.gameObject);
		}
	}

	public bool IsShow
	{
		get
		{
			return bIsShow;
		}

		set
		{
			MDebug.Log("JoyButton:" + value);
			
			bIsShow = value;

			if (value)
			{
				MNGUITools.ActiveObject(this.gameObject);
			}
			else
			{
				MNGUITools.DeActiveObject(this.gameObject);
			}
		}
	}
}
