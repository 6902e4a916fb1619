/*
 * On BTSendEmail it reads and trims the email input and shows an error tip when CheckEmail rejects
 * it.
 */
using System;
using UnityEngine;

public class MUIPanelFindPassWord : MUIPanel
{
	public UIInput inputEmail;
	
	private string sEmail;
	
	public override void HandleClick(GameObject go)
	{
		if (UIFactory.IsClick(go, "BTSendEmail") && !UIFactory.CheckInputIsNull(this.inputEmail))
		{
			this.sEmail = this.inputEmail.value.Trim();
			if (!this.CheckEmail())
			{
				UIFactory.Instance.FloatTipError(Txt.GetString("LoginEmail"), false);
				return;
			}
		}
	}
	
	public bool CheckEmail()
	{
		string text = this.inputEmail.value.Trim();
		string[] array = text.Split(new char[]
		{
			'@'
		});
		// Accepts exactly one '@' with text on both sides: "a@b" passes, while "a@@b" (three
		// parts) and "@b" fail.
		return array.Length <= 2 && array.Length > 1 && !array[0].Equals(string.Empty) && !array[1].Equals(string.Empty);
	}
}
