/*
 * Converts gold into money. The input starts at the current gold, a click posts the amount as
 * PayExChange, and the reply updates both balances and tells the goNotify objects to refresh.
 */
using UnityEngine;

public class MExChange : MNetBehaviour 
{
	public UIInput numsExchange;
	public GameObject[] goNotify;
	
	private void OnEnable()
	{
		numsExchange.text = UserConfig.Gold.ToString();
	}
	
	private void OnClick()
	{
		string nums = numsExchange.text.Trim();
		if (nums.Length <= 0 || nums.Equals("0"))
		{
			FactoryNGUI.ShowFloatTipByKey("ExchangeError0");
			return;
		}
		else if (!MNGUITools.IsNumberic(nums))
		{
			FactoryNGUI.ShowFloatTipByKey("ExchangeError1");
			return;
		}
		
		// Normalises the digits, so "007" becomes "7"; a value beyond int range throws here.
		nums = System.Convert.ToInt32(nums).ToString();
		
		MHttpInfo info = MHttpInfo.GetGameHttpInfo(this, MProtocal.PayExChange);
		info.AddField("gold", nums);
		info.SendRequest(true);
	}
	
	public override void DealStream(MBinaryReader br)
	{
		UserConfig.UpdateGold(br);
		int temp = UserConfig.UpdateMoney(br);
		
		DealFinish(br);
		MNGUITools.NotifyReceivers(goNotify, "UpdateInfo");
		FactoryNGUI.ShowOKTip("ExchangeOk");
		FactoryNGUI.ShowFloatNumsTip(Txt.GetMoneyStr + "+" + temp);
	}
}
