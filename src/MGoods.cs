/*
 * Shop entry that starts a purchase through the channel the build targets. SELMELIN asks for
 * confirmation and sends an SMS pay code, keeping the goods in a static pending list that
 * PayNotify later resolves. MM, Telcom and the generic SDK hand off to native code. iOS requests
 * an order ID, buys through IAP and sends the receipt for checking. Every amount sent is Price /
 * 100.
 */
using UnityEngine;
using System.Collections.Generic;

public class MGoods : MNetBehaviour 
{
	public UILabel name;
	public UILabel goodsNums;
	public UILabel price;
	public UITexture icon;

	private MGoodsInfo goodsInfo;
	public GameObject[] goHidden;
	
	public MGoodsInfo GoodsInfo
	{
		get
		{
			return goodsInfo;
		}
		
		set
		{
			goodsInfo = value;
			
			// A non-positive price marks the free-amount entry: only its label is set, and the
			// goHidden objects are turned off.
			if (value.Price <= 0)
			{
				name.text = Txt.GetString("OtherAmt");
				MNGUITools.ActiveObject(goHidden, false);
				
				return;
			}
			
			MNGUITools.HiddenObject(name.gameObject);
			
			if (name != null)
			{
				name.text = goodsInfo.Name;
			}
			
			if (goodsNums != null)
			{
				goodsNums.text = goodsInfo.Nums.ToString();
			}
			
			price.text = (goodsInfo.Price / 100).ToString();
		}
	}

	/// <summary>
	/// Goods whose SMS payment was sent and still awaits PayNotify; shared by all MGoods instances.
	/// </summary>
	static List<MGoodsInfo> payList = new List<MGoodsInfo>(0);
	/// <summary>
	/// Tells DealStream how to read the next reply; it is set before each iOS request.
	/// </summary>
	public IOSAction actionPay;
	public enum IOSAction
	{
		RequestOrderID,
		RequestCheck
	}

	void OnClick()
	{
		if (SelmelinUI.BVersion == UIPropties.VersionChannel.SELMELIN)
		{
			// A pay code that is already pending gets the shorter SecondTip prompt; otherwise the
			// full FirstTip terms are shown.
			if (IsPay(goodsInfo.PayCode))
			{
				FactoryNGUI.AlertConfirm(gameObject, FactoryNGUI.GetString("PayTitle"), SecondTip);
			}
			else
			{
				FactoryNGUI.AlertConfirm(gameObject, FactoryNGUI.GetString("PayTitle"), FirstTip);
			}
		}
		else if (SelmelinUI.BVersion == UIPropties.VersionChannel.SELMELIN_MM)
		{
			FactoryNGUI.CallNativeFunction("PayMMChannel", (goodsInfo.Price / 100).ToString());
		}
		else if (SelmelinUI.BVersion == UIPropties.VersionChannel.TElCOM)
		{
			FactoryNGUI.PayTelcom(goodsInfo.Price / 100, true);
		}
		else if (SelmelinUI.BVersion == UIPropties.VersionChannel.IOS)
		{
			actionPay = IOSAction.RequestOrderID;
			// First iOS step: the server answers with an order ID, handled in DealStream.
			MHttpInfo info = MHttpInfo.GetGameHttpInfo(this, 0, false);
			info.URL = SelmelinUI.PayIOSUrl + "goi";
			info.AddField("money", goodsInfo.Price / 100);
			info.AddField("channel", "iap");
			info.AddRoleIDField();
			info.AddUserField();
			info.SendRequest();
		}
		else
		{
			FactoryNGUI.CallNativeFunction(SelmelinUI.SdkPayFunction, goodsInfo.Price / 100, MRoleInfo.RoleCurrent.ID.ToString(), UserConfig.ServerID.ToString());
		}
	}

	public override void DealStream(MBinaryReader br)
	{
		// Replies are told apart only by actionPay, so a new request must not be sent before the
		// previous reply is read.
		switch (actionPay)
		{
		case IOSAction.RequestOrderID:
			string tempID = br.ReadMUTF();
			goodsInfo.OrderID = tempID;
			FactoryNGUI.ShowFloatTip("OrderID:" + tempID);
			DealFinish(br);
			FactoryNGUI.ShowWaitBar(Txt.GetString("PayTip10"), true);
			IAPScript.Instance.BuyNow(goodsInfo.PayCode, 1, 0, new GameEvent.OnSdkBuyNowCallback(IOSPayCall));
			break;
		case IOSAction.RequestCheck:
			DealFinish(br);
			// Gold is granted here, after the server accepts the receipt.
			PaySucced(goodsInfo);
			UserConfig.AddGold(goodsInfo.Nums, true);
			break;
		}
	}

	void IOSPayCall(string msg)
	{
		FactoryNGUI.HiddenWaitBar();
		// A msg of "-1" or "0" is a failure shown as a tip; any other text is taken as the receipt
		// and sent with the order ID for checking.
		if(msg != null)
		{
			if(msg.Equals("-1"))
			{
				FactoryNGUI.ShowErrorTip("PayTip3");
			}
			else if(msg.Equals("0"))
			{
				FactoryNGUI.ShowErrorTip("PayTip4");
			}
			else
			{
				actionPay = IOSAction.RequestCheck;
				MHttpInfo info = MHttpInfo.GetGameHttpInfo(this, 0, false);
				info.URL = SelmelinUI.PayIOSUrl + "ics";
				info.AddField("game_order", goodsInfo.OrderID);
				info.AddField("receipt_data", msg);
				info.AddRoleIDField();
				info.SendRequest("PayTip9");
			}
		}
		else
		{
			FactoryNGUI.ShowErrorTip("UnKnowError");
		}
	}

	string SecondTip
	{
		get
		{
			string text = Txt.GetStringNextLine("PayTipSelmelin1") + goodsInfo.ShowString
						+ Txt.GetString("PayTipSelmelin2");
			return text;
		}
	}

	/// <summary>
	/// Full confirmation text; it shows the raw Price and Price / 100 side by side, e.g. 600 and 6.
	/// </summary>
	string FirstTip
	{
		get
		{
			string text = Txt.GetStringNextLine("PayTipSelmelin0") + Txt.GetString("GameName") + ":" + Txt.GetStringNextLine("AppName") 
			+ goodsInfo.ShowString + Txt.GetString("Vender") + ":" + Txt.GetStringNextLine("VenderName") 
			+ Txt.GetStringNextLine("PriceTip") + Txt.GetString("SelmelinPoint0")
			+ Txt.GetGreenTxt("" + goodsInfo.Price + Txt.GetString("SelmelinPoint1")) + "(" + Txt.GetString("SelmelinPoint2")
			+ (goodsInfo.Price / 100) + Txt.GetString("SelmelinPoint3") + ")" + Txt.GetString("PriceTipDetail");
			
			return text;
		}
	}

	public static void ClearPayList()
	{
		payList.Clear();
	}

	static bool IsPay(string payCode)
	{
		return (GetGoodsList(payCode) != null);
	}
	
	public static MGoodsInfo GetGoodsList(string payCode)
	{
		// Linear search; the first entry with an equal pay code wins, or null if none matches.
		foreach (MGoodsInfo item in payList)
		{
			if (item.PayCode.Equals(payCode))
			{
				return item;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Removes only the first match and returns before the enumerator advances, so changing the
	/// list inside the foreach does not throw.
	/// </summary>
	static void RemoveGoods(string payCode)
	{
		foreach (MGoodsInfo item in payList)
		{
			if (item.PayCode.Equals(payCode))
			{
				payList.Remove(item);
				return;
			}
		}
	}

	/// <summary>
	/// Expects "code_result_amount", with an optional fourth error-code part; a result of "1" means
	/// success. For example, "A1_1_100" adds 100 gold for pending goods A1. Fewer than three parts,
	/// or a non-numeric amount, throws.
	/// </summary>
	public static void PayNotify(string payCode)
	{
		MDebug.Log("Get:PayCode=" + payCode);
		string[] str = System.Text.RegularExpressions.Regex.Split(payCode, "_");
		MGoodsInfo goods = MGoods.GetGoodsList(str[0]);
		bool payResult = str[1].Equals("1");
		int amt = int.Parse(str[2]);
		
		// Matched pending goods take the reported amount and leave the list on success and failure
		// alike.
		if (goods != null)
		{
			goods.Amt = amt;
			
			if (payResult)
			{
				UserConfig.AddGold(amt);
				PaySucced(goods);
			}
			else
			{
				PayFail(goods);
			}
		}
		else if (payResult)
		{
			MPayReceiver.PayNotify(amt);
		}
		else
		{
			// Without a fourth part, the message ends at the colon.
			string strErrCode = (str.Length < 4) ? string.Empty : str[3];
			PayAlertResult(Txt.GetErrorString("PayFail") + ":" + strErrCode, false);
		}
	}
	
	/// <summary>
	/// Timeouts, network failures and exceptions all show the same NetError tip.
	/// </summary>
	public override void TimeOut()
	{
		DealFail();
	}
	
	public override void NetFail(string msg)
	{
		DealFail();
	}
	
	public override void NetError(System.Exception e)
	{
		DealFail();
	}
	
	private void DealFail()
	{
		FactoryNGUI.ShowErrorTip("NetError");
	}

	static void PaySucced(MGoodsInfo goods)
	{
		RemoveGoods(goods.PayCode);
		string strTip = Txt.GetStringNextLine("PayTipSelmelin3") + goods.ShowString;
		PayAlertResult(strTip, true);
	}
	
	static void PayAlertResult(string sTxt, bool isOk)
	{
		if (isOk)
		{
			FactoryNGUI.AlertLong(null, Txt.GetOkString("PayOk"), sTxt);
		}
		else
		{
			FactoryNGUI.AlertLong(null, Txt.GetErrorString("PayFail"), sTxt);
		}
	}
	
	static void PayFail(MGoodsInfo goods)
	{
		RemoveGoods(goods.PayCode);
		string stipInfo = goods.ShowString + Txt.GetString("PayTipSelmelin4");
		PayAlertResult(stipInfo, false);
	}

	/// <summary>
	/// Sends the SMS for the current goods; only a null result adds them to the pending list, so
	/// that PayNotify can match them later.
	/// </summary>
	void AlertConfirm()
	{
		string result = null;
		string payCode = UserConfig.GetPayCode(goodsInfo.PayCode);
		MDebug.Log("SendSMS:" + payCode);
		result = FactoryNGUI.SendMsg("106500000", payCode);
		
		if (result == null)
		{
			payList.Add(goodsInfo);
			FactoryNGUI.Alert(null, Txt.GetOkString("RequestOk"), Txt.GetString("PayRequestOk"));
		}
		else
		{
			FactoryNGUI.Alert(null, Txt.GetErrorString("RequestFail"), result);
		}
	}
}
