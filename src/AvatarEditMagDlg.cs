/*
 * ShowMsg puts text in the label and shows the dialog, and the close button hides it again.
 */
using UnityEngine;

public class AvatarEditMagDlg : MonoBehaviour 
{
	public UILabel labelMsg;
	public GameObject buttonClose;
	
	void Awake () 
	{
		UIEventListener.Get(buttonClose).onClick = ButtonCloseClick;
	}
	
	void ButtonCloseClick(GameObject button)
	{
		Util.Deactivate(transform);
	}
	
	public void ShowMsg(string aMsg)
	{
		labelMsg.text = aMsg;
		Util.Activate(transform);
	}
}
