/*
 * Describes one HTTP call and tracks it from building to result. Fields accumulate in htPost
 * alongside a URL and the MNetBehaviour that receives results, and SendRequest queues the info on
 * MHttpClient. GetPostString serialises the fields as msg={...} JSON, an XOR-encrypted JSON
 * envelope, or key=value pairs, checking IsJson first and then IsSecret. After sending,
 * ReceiveDone or DealError records the outcome and sets IsReceiveDone. MHttpClient then calls
 * NotifyDeal, which either runs DealResponse on the reply reader or invokes the stored error
 * handler.
 */
using UnityEngine;

using System.Net;
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Xml.Xsl;

public class MHttpInfo
{
	/// <summary>
	/// Subscribers are stored in mz, the same field DealError overwrites, so handlers added here
	/// are replaced once an error is recorded.
	/// </summary>
	public event DealErrorDelegate DealErrorEvent {
		add { mz += value; }
		remove { mz -= value; }
	}
	
    public string device = "THAI Android";

	//HTTP Data
	private bool bIsJson = false;
	private MNetBehaviour iHttp;
	private int iTimeOut;
	private GameObject goReceiver;
	
	private string sUrl;
	private string sReciverFunction;
	private object objDeal;
	/// <summary>
	/// Keyed by field name. AddField replaces existing keys, so each name is sent at most once.
	/// Hashtable does not keep insertion order, so the serialisers emit fields in no fixed order.
	/// </summary>
	private Hashtable htPost = new Hashtable ();
	private short sProtocal;
    public bool IsSecret = false;

	private bool IsError = false;
	public bool IsReceiveDone=false;
	private NetEvent.HttpDealDelegate dealDelegate;
	
	private HttpWebRequest request;
	private HttpWebResponse response;
	private Stream writer;
	private StreamReader reader;
	private MBinaryReader bReader;

	private DealErrorDelegate mz;

	/// <summary>
	/// Receiver comes from iHttp.gameObject, so iHttp must not be null.
	/// </summary>
	public MHttpInfo (MNetBehaviour iHttp, string url)
	{
		IHttp = iHttp;
		URL = url;
		Receiver = iHttp.gameObject;
	}

	//------------ACTION-------------------
	public static MHttpInfo GetHttpInfo(MNetBehaviour iHttp, string url)
	{
		return new MHttpInfo (iHttp, url);
	}

	public static MHttpInfo GetHttpInfo(MNetBehaviour iHttp,string url, short protocal)
	{
		return GetHttpInfo (iHttp, url, protocal, true);
	}	
	
	/// <summary>
	/// The Protocal setter adds "pId". Every info built here therefore carries pId, wServerId,
	/// clientId, channelId and roleId.
	/// </summary>
	public static MHttpInfo GetHttpInfo (MNetBehaviour iHttp, string url, short protocal, bool isSecret)
	{
		MHttpInfo mInfo = new MHttpInfo (iHttp, url);
		mInfo.Protocal = protocal;
        mInfo.AddField("wServerId", UserConfig.ServerID + string.Empty);
        mInfo.AddField("clientId", UserConfig.ClientId);
        mInfo.AddField("channelId", UserConfig.ChannelID);
        mInfo.IsSecret = isSecret;
		mInfo.AddRoleIDField ();
		return mInfo;
	}

	public bool IsJson {
		get { return bIsJson; }
		set { bIsJson = value; }
	}

	public static MHttpInfo GetJsonInfo (MNetBehaviour iHttp, string url)
	{
		MHttpInfo mInfo = new MHttpInfo (iHttp, url);
        mInfo.AddField("clientId", UserConfig.ClientId);
        mInfo.AddField("channelId", UserConfig.ChannelID);
        mInfo.AddIDFAField();
		mInfo.IsJson = true;
		return mInfo;
	}
	
	public static MHttpInfo GetJsonInfo (MNetBehaviour iHttp, string url, string mChannelID)
	{
		MHttpInfo mInfo = new MHttpInfo (iHttp, url);
		mInfo.AddField("clientId", UserConfig.ClientId);
		mInfo.AddField("channelId", mChannelID);
		mInfo.AddIDFAField();
		mInfo.IsJson = true;
		return mInfo;
	}
	
	/// <summary>
	/// "func" is appended with no separator, so "path/" becomes "path/func".
	/// </summary>
	public static MHttpInfo GetJsonFuncInfo (MNetBehaviour iHttp, string url)
	{
		MHttpInfo mInfo = new MHttpInfo (iHttp, url + "func");
		mInfo.AddField("clientId", UserConfig.ClientId);
        mInfo.AddField("channelId", UserConfig.ChannelID);
        mInfo.AddIDFAField();
		mInfo.IsJson = true;
		return mInfo;
	}

    public static MHttpInfo GetJsonFuncInfo(MNetBehaviour iHttp, string url,string mChannelID)
    {
        MHttpInfo mInfo = new MHttpInfo(iHttp, url + "func");
        mInfo.AddField("clientId", UserConfig.ClientId);
        mInfo.AddField("channelId", mChannelID);
        mInfo.AddIDFAField();
        mInfo.IsJson = true;
        return mInfo;
    }

    /// <summary>
    /// Refreshes only the values that may change after the info was built. The connect poller calls
    /// it on every read of its reused info.
    /// </summary>
    public void UpdateField()
    {
        AddField("clientId", UserConfig.ClientId);
        AddField("wServerId", UserConfig.ServerID + string.Empty);
        AddRoleIDField();
    }

	/// <summary>
	/// Shows the wait bar and queues a secret game request on MUrl.URLConnect. Because sending
	/// happens in MHttpClient's next Update, the returned info can still be given its DealEvent.
	/// </summary>
	public static MHttpInfo SendGameHttpInfo(MNetBehaviour iDeal, short protocal, bool isWaitBar)
	{
		FactoryNGUI.ShowWaitBar(FactoryNGUI.GetString("Waiting"), true);
		MHttpInfo mInfo = MHttpInfo.GetGameHttpInfo(iDeal, protocal);
		MHttpClient.Request(mInfo);
		
		return mInfo;
	}

	public static MHttpInfo GetGameHttpInfo (MNetBehaviour iDeal, short protocal) 
	{
		return GetGameHttpInfo (iDeal, protocal, true);
	}
	
	public static MHttpInfo GetGameHttpInfo (MNetBehaviour iDeal, short protocal, bool isSecret)
	{
		MHttpInfo mInfo = GetHttpInfo( iDeal, MUrl.URLConnect, protocal, isSecret );
		mInfo.AddRoleIDField ();
		return mInfo;
	}
	
	/// <summary>
	/// Uses the three-argument GetHttpInfo, which sets isSecret to true, so the connect poll is
	/// sent encrypted.
	/// </summary>
	public static MHttpInfo GetConnect (MNetBehaviour iDeal)
	{
		MHttpInfo mInfo = GetHttpInfo( iDeal, MUrl.URLConnect, 1005);
		mInfo.AddRoleIDField ();
		return mInfo;
	}

	public static void SendLoginServer (MNetBehaviour iDeal)
	{
		MDebug.Log("iDeal.name:"+iDeal.name);
		MHttpInfo mInfo = GetHttpInfo (iDeal, MUrl.URLConnect, 1001);
		mInfo.SendRequest ();
	}

	// 发送聊天信息
	public void SendChatMsg (MsgInfo msg)
	{
		AddRoleIDField ();
		AddField("type", msg.ChanelID.ToString());
		AddField ("toName", msg.RoleName);
		AddField ("msg", msg.Msg);
		AddField("itemType", msg.ItemType.ToString());
		AddField("itemId", msg.ItemID.ToString());
	}

	public void AddRoleIDField(){
		AddField("roleId",UserConfig.RoleID);
	}
	
	public void AddChannelField()
	{
		AddField ("channel", UserConfig.ChannelID);
	}

    public void AddUserField()
    {
        AddField("user_name", UserConfig.UserName);
        AddField("password", UserConfig.UserPwd);
    }


	
	/// <summary>
	/// m_id is 0 when there is no role, -1 for the main player, and otherwise the role's ID. A
	/// non-main role with ID 37 sends "37".
	/// </summary>
	public void AddPanerID (MRoleInfo mri)
	{
		if (mri == null) {
			AddField ("m_id", 0);
		} else {
			AddField ("m_id", (mri.IsMainPlayer ? -1 : mri.ID).ToString ());
		}
	}

	public void AddActionID (int action)
	{
		AddField ("action", action);
	}

	////////////////////////////Get,Set////////////////////////
	public MNetBehaviour IHttp {
		get{ return iHttp;}
		set{ iHttp = value;}
	}

	public int TimeTimeOut {
		get{ return iTimeOut;}
		set{ iTimeOut = value;}
	}

	public GameObject Receiver {
		get{ return goReceiver;}
		set{ goReceiver = value;}
	}

	public string URL {
		get{ return sUrl;}
		set{ sUrl = value;}
	}

	public string ReciverFunction {
		get{ return sReciverFunction;}
		set{ sReciverFunction = value;}
	}

	public object ObjDeal {
		get{ return objDeal;}
		set{ objDeal = value;}
	}

	/// <summary>
	/// The setter also writes the "pId" field, so setting 1001 sends pId=1001, and a later change
	/// overwrites that field.
	/// </summary>
	public short Protocal {
		get{ return sProtocal;}
		set {
			sProtocal = value;
			AddField ("pId", sProtocal + string.Empty);
		}
	}
	
	public void SetReciver (GameObject go, string function)
	{
		Receiver = go;
		ReciverFunction = function;
	}

	/// <summary>
	/// MHttpClient calls this from Update once IsReceiveDone is set. Handler exceptions are logged,
	/// not rethrown, so the deal queue keeps draining.
	/// </summary>
	public void NotifyDeal ()
	{
		try {
			if (!IsError) {
				DealResponse ();
			} else if (mz != null && ObjDeal != null) {
				mz (ObjDeal);
			}
		} catch (Exception e) {
			MDebug.LogError (e.Message);
		}
	}

	/// <summary>
	/// Here ObjDeal holds the exception, not a reader. From PostRequest, deal is this object's
	/// Timeout or NetError method.
	/// </summary>
	public void DealError (DealErrorDelegate deal, object obj)
	{
		IsError = true;
		mz = deal;
		ObjDeal = obj;

		IsReceiveDone = true;
	}
	
	/// <summary>
	/// IsReceiveDone is written last, so Update only sees it after ObjDeal is stored and the
	/// streams are closed.
	/// </summary>
	public void ReceiveDone (object obj)
	{
		ObjDeal = obj;
		
		Close ();
		IsReceiveDone=true;
	}
	
	public NetEvent.HttpDealDelegate DealEvent {
		get {
			return dealDelegate;
		}
		set {
			dealDelegate = value;
		}
	}
	
	/// <summary>
	/// A null ObjDeal just closes. Otherwise the reader's success flag decides. On failure the
	/// server message is shown, the wait bar hidden, NetFail called and DealEvent skipped. On
	/// success DealEvent parses the reader. The finally also runs after the early return, so Close
	/// always happens.
	/// </summary>
	public void DealResponse ()
	{
		if (objDeal == null) {
			Close ();
			return;
		}

		// This cast is outside the try, so a non-reader ObjDeal throws to NotifyDeal's catch.
		MBinaryReader br = (MBinaryReader)ObjDeal;
		MDebug.Log ("read:" + br.GetMsg ());
		try {  
			bool _bValue = br.IsSucceed ();  
            if (!_bValue)  
            {  
                string s = br.GetRetMsg();                
				UIFactory.Instance.FloatTipError(s, false);
				UIFactory.Instance.HiddenWaitBar();
				iHttp.NetFail(s);
                return;  
            }
			if (dealDelegate != null) {
				dealDelegate ((MBinaryReader)ObjDeal);
			}
		} catch (Exception e) {
			MDebug.Log (this.Protocal+":Error="+e.ToString ());
			if (br != null) {
				br.Close ();
			}
			MDebug.LogError (e);
			iHttp.NetError (e);
		}finally
		{
			Close ();
		}
	}

	/// <summary>
	/// PostRequest's timeout catch registers this as the error handler. It resets the owner through
	/// TimeOut and hides the wait bar.
	/// </summary>
	public void Timeout (object obj)
	{
		MDebug.Log ("Time out");
		iHttp.TimeOut ();
		UIFactory.Instance.FloatTipError("Http:Time out..", false);
		UIFactory.Instance.HiddenWaitBar();
	}

	public void NetError (object obj)
	{
		Exception err = (Exception)obj;
		
		iHttp.NetError ((Exception)obj);
		MDebug.Log (this.Protocal+":NetError:"+err.ToString ());
		UIFactory.Instance.FloatTipError ("NetError4",true);
		UIFactory.Instance.HiddenWaitBar();
	}

	
	/// <summary>
	/// Later calls win: AddField("a", "1") followed by AddField("a", "2") sends a=2.
	/// </summary>
	public void AddField (string sKey, string sValue)
	{
		if (htPost.ContainsKey (sKey)) {
			htPost [sKey] = sValue;
		} else {
			htPost.Add (sKey, sValue);
		}
	}

    public void AddIDFAField()
    {

        AddField("IDFA", device);
        AddField("MAC", device);
    }

    public void AddDeviceInfo()
    {
        AddField("device", device);
        AddField("deviceInfo", "N:_DV:_GN:_GV:_GMM:" + SystemInfo.graphicsMemorySize +
            "_GSH:" + SystemInfo.graphicsShaderLevel +
            "_SMM:" + SystemInfo.systemMemorySize +
            "_CPU2:" + SystemInfo.processorType +
            "_CPU1:" + SystemInfo.processorCount +
            "_OS:" + SystemInfo.operatingSystem +
            "_RenTarget:" + SystemInfo.supportedRenderTargetCount +
            "_3DTex:" + SystemInfo.supports3DTextures +
            "_TexSize:" + SystemInfo.maxTextureSize +
            "_ImaEffect:" + SystemInfo.supportsImageEffects +
            "_VertexPros:" + SystemInfo.supportsVertexPrograms +
            "_processorType:" + SystemInfo.processorType);
    }
	

    public void AddUserName(string user)
    {
        AddField("userName", user);
    }

    public void AddUserPwd(string pwd)
    {
        AddField("password", pwd);
    }

	
	public void AddRoleName (MRoleInfo role)
	{
		AddField ("roleName", role.Name);
	}
	
	public void AddPlayerName ()
	{
		AddField ("playerName", UserConfig.RoleName);
	}
	
	public void AddServerID ()
	{
		AddField ("serverId", UserConfig.ServerID);
	}
	
	public void AddUserAccount ()
	{
		AddUserName (UserConfig.UserName);
		AddUserPwd (UserConfig.UserPwd);
	}
	
	public void AddField (string sKey, int iValue)
	{
		this.AddField (sKey, iValue.ToString ());
	}
	
	public string PostFullString {
		get {
			return URL + "?" + GetPostString ();
		}
	}
	
	/// <summary>
	/// IsJson takes precedence, so an info marked both JSON and secret is sent as msg={...}.
	/// </summary>
	public string GetPostString ()
	{
        if(IsJson)
        {
            return JSonString;
        }
		if(IsSecret)
        {
			return SecretPostString;
        }
        else
        {
            return NormalPostString;
        }
	}

    /// <summary>
    /// Every value is quoted as a string, and a null value becomes "". Only backslash and double
    /// quote are escaped. Fields a=1 and b=null give msg={"a":"1","b":""}, in Hashtable order.
    /// </summary>
    public string JSonString
    {
        get
        {
            System.Collections.IDictionaryEnumerator it = htPost.GetEnumerator();
            StringBuilder sb = new StringBuilder();
            bool IsFirst = true;
            while (it.MoveNext())
            {
                string tempval = string.Empty;
                if (it.Value == null) {
                    MDebug.Log(it.Key.ToString() + ":" + null);
                     tempval = string.Empty;
                }
                else
                {
                    tempval = it.Value.ToString();
                }
                byte[] tebytes = Encoding.UTF8.GetBytes(tempval);
                if (IsFirst)
                {
                    sb.Append("\"" + EscapeJson(it.Key.ToString()) + "\":\"" + EscapeJson(tempval) + "\"");
                }
                else
                {
                    sb.Append(",\"" + EscapeJson(it.Key.ToString()) + "\":\"" + EscapeJson(tempval) + "\"");
                }

                IsFirst = false;
            }
            string s=sb.ToString();
            MDebug.Log("msg length=" + s.Length);
            return "msg={" + s + "}";
        }
    }

	/// <summary>
	/// clientId is left out of the encrypted part and sent in plain text in the envelope. A value
	/// whose UTF-8 byte count exceeds its character count (any non-ASCII text) stays unencrypted
	/// and is appended after "data". The remaining entries each end with a comma, e.g.
	/// {"pId":"1001",}, and are XORed, then URL-encoded.
	/// </summary>
	public string SecretPostString {
		get {
			System.Collections.IDictionaryEnumerator it = htPost.GetEnumerator ();
			 StringBuilder sb = new StringBuilder ();
			 StringBuilder replace = new StringBuilder ();
			
			sb.Append ("{");
			while(it.MoveNext())
			{
				if(it.Key.Equals("clientId"))
				{
					continue;
				}
				// Values must be non-null here. Unlike in JSonString, a null value throws
				// NullReferenceException.
				string tempval = it.Value.ToString ();
				byte[] tebytes = Encoding.UTF8.GetBytes (tempval);
				
				if (tebytes.Length > tempval.Length)
				{
					replace.Append (",\"" + EscapeJson (it.Key.ToString()) + "\":\"" + EscapeJson (tempval) + "\"");
				}
				else
				{
					sb.Append ("\"" + EscapeJson (it.Key.ToString ()) + "\":\"" + EscapeJson (tempval) + "\",");
				}
			}
			sb.Append ("}");
			string result = EncryptCode (sb.ToString ());
			return "{\"clientId\":\"" + UserConfig.ClientId + "\",\"data\":\"" + MHttp.UrlEncode (result) + "\"" + replace.ToString () + "}";
		}
	}
	
	/// <summary>
	/// Only backslash and double quote are escaped, so a"b becomes a\"b. Newlines and other control
	/// characters pass through unchanged.
	/// </summary>
	private static string EscapeJson (string v)
	{
		return v.Replace ("\\", "\\\\").Replace ("\"", "\\\"");
	}

	/// <summary>
	/// Encodes the code.
	/// </summary>
	/// <returns>
	/// The code.
	/// </returns>
	/// <param name='s'>
	/// S.
	/// </param>
	public static string EncryptCode (string s)
	{
		byte[] array = Encoding.UTF8.GetBytes(s);
		int cdecodelen = array.Length;
		int keylen = SelmelinUI.Keys.Length;
		byte keychar;
		// Each UTF-8 byte is XORed with the key byte at the same index, and bytes past the key's
		// end all use Keys[0]; with a 4-byte key, byte 6 uses Keys[0]. A non-empty input needs at
		// least one key byte. The bytes are decoded back as UTF-8, so invalid sequences become
		// U+FFFD.
		for (int i = 0; i < cdecodelen; i++) {
			if (i >= keylen) {
				keychar = SelmelinUI.Keys [0];
			} else {
				keychar = SelmelinUI.Keys [i];
			}
			 array[i] = ((byte)(array[i] ^ keychar));
		}
		
		string result = Encoding.UTF8.GetString (array);
		return result;
	}

	public static string DecryptCode (string s)
	{
		MDebug.Log ("Decrypt code-------------------");
		StringBuilder sb1 = new StringBuilder ();
		StringBuilder sb2 = new StringBuilder ();
		
		sb1.Append ("{");
		sb2.Append ("{");

		byte[] array = Encoding.UTF8.GetBytes(s);
		int cdecodelen = array.Length;
		int keylen = SelmelinUI.Keys.Length;
		byte keychar;
		// Applies the same per-byte XOR as EncryptCode, collecting the bytes before (sb2) and
		// after (sb1) for logging.
		for (int i = 0; i < cdecodelen; i++) {
			
			sb2.Append (array [i] + ",");
			if (i >= keylen) {
				keychar = SelmelinUI.Keys [0];
			} else {
				keychar = SelmelinUI.Keys [i];
			}
			array [i] = ((byte)(array [i] ^ keychar));
			sb1.Append (array [i] + ",");
		}
		sb1.Append ("}");
		sb2.Append ("}");
		MDebug.Log ("DataArray1:" + array.Length + "=" + sb2.ToString ());
		
		MDebug.Log ("DataArray2:" + array.Length + "=" + sb1.ToString ());
		
		string result = Encoding.UTF8.GetString (array);
		MDebug.Log ("DeSecret:" + result);
		return result;
	}
	
	/// <summary>
	/// Builds k1=v1&amp;k2=v2 from raw keys and values with no URL encoding, so a value containing
	/// &amp; or = shifts the field split. A null value prints as empty, giving "a=".
	/// </summary>
	public string NormalPostString {
		get {
			System.Collections.IDictionaryEnumerator it = htPost.GetEnumerator ();
			 StringBuilder sb = new StringBuilder ();
			int i = 0;
			while(it.MoveNext())
			{
				if (i == 0) {
				 	  sb.Append (it.Key + "=" + it.Value);
					i = 1;
				}else {
					sb.Append ("&" + it.Key+ "=" + it.Value);
				}
			}
			return  sb.ToString ();
		}
	}
	
	/// <summary>
	/// Stores the handles that Close later releases.
	/// </summary>
	public void SetHttpObj (HttpWebRequest request1, HttpWebResponse response1, Stream writer1, StreamReader reader1)
	{
		this.request = request1;
		this.writer = writer1;
		this.response = response1;
		this.reader = reader1;
	}
	public MBinaryReader BinReader {
		get{ return bReader;}
		set{ bReader = value;}
	}

	/// <summary>
	/// Runs several times per request: from PostRequest, ReceiveDone and DealResponse's finally.
	/// Every step checks for null first. Of bReader, only its JSON StreamReader is closed, and only
	/// when BinReader was assigned.
	/// </summary>
	public void Close ()
	{
		if (writer != null)
			writer.Close ();

		if (reader != null)
			reader.Close ();

		if (response != null)
			response.Close ();

		if (request != null)
			request = null;

		if (bReader != null && bReader.StrStreamReader != null)
        {
			bReader.StrStreamReader.Close ();
		}
	}

    public void SendRequest()
    {
        SendRequest(true, true, MLocalTxt.GetString("Waiting"));
    }

    public void SendRequest(bool isWaitbar,bool isShowBG)
    {
        SendRequest(isWaitbar, isShowBG, MLocalTxt.GetString("Waiting"));
    }

    public void SendRequest(bool isWaitbar, bool isShowBG,string showString)
    {
        // The wait bar shown here is hidden by DealResponse's failure branch and by the Timeout
        // and NetError handlers.
        if (isWaitbar)
            UIFactory.Instance.ShowWaitBarBase(showString, isShowBG, false, true, 0f);
		MHttpClient.Request (this );
	}

	public void SendRequest (bool isWaitbar)
	{
        SendRequest(isWaitbar, true, MLocalTxt.GetString("Waiting"));
	}

    public void SendRequest(string waitString)
    {
        SendRequest(true, true, waitString);
    }
	
	/// <summary>
	/// Static shortcuts to the heartbeat poller. Both need MHttpConnect's Start to have run.
	/// </summary>
	public static void ResumeAllConnect() {
		MHttpConnect.Resume();
	}

    public static void PauseAllConnect() {
        MHttpConnect.Pause();
    }
	
	public delegate void DealErrorDelegate (object obj);
}
