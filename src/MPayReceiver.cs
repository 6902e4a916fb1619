/*
 * Receives payment result callbacks as string messages and reacts with tips or by crediting gold.
 * PayOk takes the amount from the text before the first underscore and passes it to PayNotify,
 * which adds it to UserConfig and shows an alert. The UC callbacks share sPayCall: UCPayOk stores
 * its message, and UCPayExit reports success only if a non-empty message was stored earlier.
 */
using UnityEngine;
using System.Text.RegularExpressions;

/**
 * 支付回调脚本
 * **/
public class MPayReceiver : MonoBehaviour
{
	string sPayCall=string.Empty;
	public void PayCancle(){
		MDebug.Log("Pay cancle!!!");
		FactoryNGUI.ShowErrorTip("PayTip3");
	}
	public void PayFail(){
		MDebug.Log("Pay fail!!!!");
	}
	public void PayOk(string msg){
		MDebug.Log("Pay ok:"+msg);
		//这里处理游戏逻辑，加元宝
            string[] strs=Regex.Split(msg, "_");
		// "60_x" yields 60; a non-numeric first field makes int.Parse throw, so no gold is added.
		int amt = int.Parse(strs[0]);
		PayNotify(amt);
	}

        public static void PayNotify(int amt){
        	UserConfig.AddGold(amt);
            FactoryNGUI.Alert(null, Txt.GetString("PayTip5"),Txt.GetString("PayTip6")+":"+Txt.GetGreenTxt(amt.ToString())+"!");
        }
	public void PayMMSend (string msg){       
		FactoryNGUI.ShowFloatTip(Txt.GetGreenTxt(msg));
	}
	private void UCPayOk(string msg){
		sPayCall = msg;
	}
	private void UCPayError(string msg){
		string info ="PayError:"+ msg;
		FactoryNGUI.ShowFloatTip(info);
	}
	
	private void UCPayExit(string msg){
		if(sPayCall.Length>0){
			FactoryNGUI.ShowFloatTip(Txt.GetString("PayRequestOk")+" Info:"+sPayCall);
		}
	}
	private void InitOk(string msg){
		FactoryNGUI.ShowFloatTip("InitOk:"+msg);
	}
	private void InitFail(string msg){
		FactoryNGUI.ShowFloatTip("InitFail:"+msg);
	}
}
