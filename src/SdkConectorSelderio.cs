/*
 * Sends purchase data as form fields to a platform payment endpoint over HTTP and reports the
 * returned status in a floating tip. The iOS and Android paths both build an MHttpInfo with the
 * fixed GameID and ServerID, add the caller's fields, route the reply to OnSeldeRioBuyCallback and
 * send the request. The Android path first percent-encodes two of its fields with ToUrlEncode.
 * Instance creates a GameObject carrying the component on first access.
 */
using UnityEngine;
using System.Text;
using System;

public class SdkConectorSelderio : MNetBehaviour {
	private static SdkConectorSelderio _instance = null;
	private static GameObject container = null;
	private string GameID = "15";
	private string ServerID = "1";

	public static SdkConectorSelderio Instance{
		get{
			// On first access this creates the host GameObject and adds the component. Later
			// accesses reuse _instance until it compares equal to null, for example after the
			// object is destroyed.
			if(_instance == null){
				container = new GameObject();
				container.name = "SdkConectorSelderio";
				_instance = container.AddComponent(typeof(SdkConectorSelderio)) as SdkConectorSelderio;
			}
			return _instance;
		}

	}
	// Use this for initialization
	void Start () {
	}

	//ios platform
	public void SeldeRioIOSBuy(string u, string t, string p){
		string strTemp = "https://api-payment.selderio.com/ios.php";
		MHttpInfo httpinfo = new MHttpInfo(this,strTemp);        
		httpinfo.IsJson = false;     
		httpinfo.AddField("g",GameID);    
		httpinfo.AddField("c",ServerID);    
		httpinfo.AddField("u", u);     
		httpinfo.AddField("t", t);
		httpinfo.AddField("p", p);
		
		// The reply goes to OnSeldeRioBuyCallback, which hides the wait bar and shows the status.
		httpinfo.DealEvent = OnSeldeRioBuyCallback;        
		httpinfo.SendRequest(); 
	}
	
	/// <summary>
	/// ToUrlEncode
	/// </summary>
	/// <param name="strCode"></param>
	/// <returns></returns>
	public static string ToUrlEncode(string strCode)
	{
		// Encodes the UTF-8 bytes one at a time. A byte whose char is an ASCII letter or digit is
		// kept, and any other byte becomes "%" plus its lowercase hex. For "a é" the bytes 61 20
		// C3 A9 give "a%20%c3%a9". The hex is not zero-padded, so a byte below 16, such as
		// newline, gives "%a".
		StringBuilder sb = new StringBuilder();
		byte[] byStr = System.Text.Encoding.UTF8.GetBytes(strCode);
		System.Text.RegularExpressions.Regex regKey = new System.Text.RegularExpressions.Regex("^[A-Za-z0-9]+$");
		for (int i = 0; i < byStr.Length; i++)
		{
			string strBy = Convert.ToChar(byStr[i]).ToString();
			if (regKey.IsMatch(strBy))
			{
				sb.Append(strBy);
			}
			else
			{
				sb.Append("%" + Convert.ToString(byStr[i], 16));
			}
		}
		return (sb.ToString());
	}
	
	//android platform
	public void SeldeRioAndroidBuy(string u, string t, string s, string p){
		string strTemp = "https://api-payment.selderio.com/android.php";
		MHttpInfo httpinfo = new MHttpInfo(this,strTemp);        
		httpinfo.IsJson = false;     
		httpinfo.AddField("g",GameID);    
		httpinfo.AddField("c",ServerID);    
		httpinfo.AddField("u", u);     
		httpinfo.AddField("t", t);
		// Unlike the iOS call, s and p are percent-encoded before they are added, while u and t go
		// in as given.
		httpinfo.AddField("s", ToUrlEncode(s));
		httpinfo.AddField("p", ToUrlEncode(p));
		
		httpinfo.DealEvent = OnSeldeRioBuyCallback;        
		httpinfo.SendRequest(); 
		
		MDebug.TestLog("GameID:" + GameID + " ServerID:" + ServerID + " u:" + u + " t:" + t + " s:" + s + " p:" + p);
	}
	
	/// <summary>
	/// OnSendBackMsgCallback
	/// </summary>
	/// <param name="br">Br.</param>
	public void OnSeldeRioBuyCallback(MBinaryReader br)
	{
		UIFactory.Instance.HiddenWaitBar();
		
		// Reads the reply's "status" JSON field and shows it as text, after the wait bar is
		// hidden.
		string sFlag = br.GetJSonObj("status").ToString();
		
		UIFactory.Instance.FloatTipOk("SeldeRioIOSBuy Status:" + sFlag, false);
		MDebug.TestLog("OnSeldeRioBuyCallback:" + sFlag);
	}
}
