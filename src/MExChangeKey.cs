/*
 * Redeems a gift code. A click sends the typed key, and the reply is a count byte followed by
 * typed rewards that are added to the player's resources.
 */
using UnityEngine;


/// <summary>
/// M ex change key.
/// 兑换码兑换
/// </summary>
public class MExChangeKey : MNetBehaviour 
{
	public UIInput inputKeys;
	
	public override void DealStream (MBinaryReader br)
	{
		byte bNums = br.ReadByte();
		
		// Each entry starts with a type byte; every type except Item is followed by an int amount.
		for (int i = 0; i < bNums; i++)
		{
			byte type = br.ReadByte();
			UIPropties.GiftsType valueType = (UIPropties.GiftsType)type;
			
			// Item entries carry no amount, so the int read is skipped to keep the stream aligned.
			if (valueType == UIPropties.GiftsType.Item) 
			{
				continue;
			}
			
			int temp = br.ReadInt();
			

			
			// Types not listed here are still read from the stream but change nothing.
			switch (valueType) 
			{
			case  UIPropties.GiftsType.Gold:
				UserConfig.AddGold(temp, true);
				break;
				
			case UIPropties.GiftsType.Money:
				UserConfig.AddMoney(temp, true);
				break;
				
			case  UIPropties.GiftsType.LingYun:
				UserConfig.AddLinYun(temp, true);
				break;
			case  UIPropties.GiftsType.ShengWang:
				UserConfig.AddShengWang(temp, true);
				break;
			case  UIPropties.GiftsType.Tili:
				
				UserConfig.AddTili(temp, true);
				break;
			}
		}
		FactoryNGUI.ShowOKTip("GetGiftsKey0");
		DealFinish(br);
	}
	
	void OnClick()
	{
		
		string valueKeys = inputKeys.text;
		
		// Only an empty field is rejected; whitespace is sent as typed.
		if (valueKeys == null || valueKeys.Length <= 0) 
		{
			FactoryNGUI.ShowErrorTip("GetGiftsKey1");
			return;
		}
		
		MHttpInfo info = MHttpInfo.GetGameHttpInfo (this, MProtocal.GetLiBaoFromKey);

		info.AddField("keyExChange", valueKeys);

		info.SendRequest(true);
	}
}
