/*
 * Lets the player type an amount, 100 by default, and starts a PayTelcom payment once the trimmed
 * text is neither empty nor non-numeric.
 */
using UnityEngine;

public class MBTPayOtherTel : MonoBehaviour 
{
	public UIInput uiPayNums;

	void Start()
	{
		uiPayNums.text = "100";
	}
	
	void OnClick()
	{
		string iString = uiPayNums.text.Trim();
		if (iString.Length <= 0)
		{
			FactoryNGUI.ShowErrorTip("PayTip2");
			return;
		}
		else if (!MNGUITools.IsNumberic(iString))
		{
			FactoryNGUI.ShowErrorTip("ExchangeError1");
			return;
		}
		else 
		{
			FactoryNGUI.PayTelcom(int.Parse(iString), false);
		}
	}
}
