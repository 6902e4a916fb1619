/*
 * Queues MHttpInfo requests, sends them and hands their results back, through the instance last
 * stored in httpClient. Static Request appends to asHttpRequest. Each Update drains that list into
 * PostThread objects, then walks asHttpDeal in order: it calls NotifyDeal on finished items and
 * stops at the first unfinished one. PostRequest is the blocking send: it builds the request with
 * MHttp.CreatRequest, waits for the response and marks the info as done or failed.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Collections;
using UnityEngine;

public class MHttpClient : MNetBehaviour
{
	/// <summary>
	/// 是否直接启动线程
	/// </summary>
	public bool isLunch = false;
	
	/// <summary>
	/// Set in Awake and again in Start. The static Lunch and Request dereference it and throw
	/// NullReferenceException before any instance has awoken.
	/// </summary>
	private static MHttpClient httpClient;
	
	/// <summary>
	/// Starts true and is cleared by LunchHttp. Update does not read it.
	/// </summary>
	private bool isSuspent = true;

	private int loop;

	protected ArrayList asHttpRequest = new ArrayList ();
	private ArrayList asHttpDeal = new ArrayList ();

	public MHttpClient ()
	{
	}
	
	public void Awake ()
	{
		httpClient = this;
	}
	
	public void Start ()
	{
		httpClient = this;
		if (isLunch) {
			LunchHttp ();
		}
	}
	
	public bool Suspent {
		get{ return isSuspent;}
		set{ isSuspent = value;}
	}
	
	protected void LunchHttp ()
	{
		Suspent = false;
	}

	public static void Lunch ()
	{
		httpClient.LunchHttp ();
	}

	public static void Resume ()
	{
	}

	public static void Request (MHttpInfo mHttp)
	{
		httpClient.AddRequest (mHttp);
		Resume ();
	}

	public void AddRequest (MHttpInfo mHttp)
	{
		asHttpRequest.Add (mHttp);
	}

	public void AddDeal (MHttpInfo mHttp)
	{
		asHttpDeal.Add (mHttp);
	}

	public void Update ()
	{
		// All queued requests go out in the same frame. Items that are not MHttpInfo become null
		// through "as", and are logged and dropped.
		if (asHttpRequest.Count > 0) {
			while (asHttpRequest.Count > 0) {
				MHttpInfo mInf = asHttpRequest [0] as MHttpInfo;
				if (mInf != null) {
					
					if (MDebug.IsTestHttp) {
						MDebug.Log ("Post:" + mInf.Protocal);
					}
					
					PostThread  pt = new PostThread (mInf, this);
					pt.Send ();
				} else {
					MDebug.LogWarning ("Httpinfo is Null vlaue......");
				}
				// The head is removed whether or not it was valid, so the loop always ends.
				asHttpRequest.RemoveAt (0);
			}
		}
		
		// Results are delivered strictly in queue order. With [A pending, B done], nothing is
		// notified this frame; B waits until A finishes.
		while (asHttpDeal.Count>0) {
			MHttpInfo mInfo = asHttpDeal [0] as MHttpInfo;
			if(mInfo !=null && mInfo.IsReceiveDone)
			{			
				mInfo.NotifyDeal();
				asHttpDeal.RemoveAt(0);
			}
			else if(mInfo == null)
			{
				asHttpDeal.RemoveAt(0);
			}
			else
			{
				break;
			}
		}
	}
    /// <summary>
    /// Blocks the caller until PostRequest returns, then queues the info so that a later Update
    /// calls NotifyDeal.
    /// </summary>
    public void SendRequest(MHttpInfo mInfo)
    {
        PostRequest(mInfo);
        AddDeal ( mInfo );
    }
	// 解析回应信息
	public override void DealStream (MBinaryReader br)
	{
	}

	/// <summary>
	/// The HTTPWebRequest Post
	/// </summary>
	/// <param name='mInfo'>
	/// The request information
	/// </param>
	public static string PostRequest (MHttpInfo mInfo)
	{
		HttpWebRequest request = null;
		HttpWebResponse response = null;
		Stream writer = null;
		StreamReader reader = null;
		
		try {
			// 只在创建时候需要
			mInfo.SetHttpObj (request, response, writer, reader);
				
			if (MDebug.IsTestHttp) {
				MDebug.Log ("Creat:" + mInfo.Protocal);
			}
				
			request = MHttp.CreatRequest (writer, mInfo);
			// Blocks until the server answers or the 15-second timeout passes. An HTTP error
			// status makes HttpWebRequest throw WebException, which lands in the general catch.
			response = (HttpWebResponse)request.GetResponse ();
				
			MBinaryReader br = new MBinaryReader (response.GetResponseStream (), System.Text.Encoding.UTF8);
				
			// For JSON replies the reader is flagged and given a UTF-8 StreamReader over the same
			// response stream for text reading.
			if(mInfo.IsJson)
			{
				br.IsJSon=true;
				br.StrStreamReader=new StreamReader (response.GetResponseStream (), Encoding.UTF8);
					mInfo.Close ();
			}
	
			// ReceiveDone stores the reader as ObjDeal and sets IsReceiveDone, which lets Update
			// deliver it. The response stream stays readable for the deal handler.
			mInfo.ReceiveDone (br);

		} catch (TimeoutException e) {
				MDebug.Log ("Time out..........................");
				mInfo.Close ();
				mInfo.DealError (mInfo.Timeout, e);
		} catch (Exception e) {
				
				mInfo.Close ();
				MDebug.Log ("Error:" + e.Message + "..........................");
				mInfo.DealError (mInfo.NetError, e);
				
		}
		// The returned string is constant and carries no status; the outcome is recorded on mInfo.
		return "done!";
	}
	
	void OnGUI ()
	{
	}
	
	
	/// <summary>
	/// Posts three fixed form fields to url, then logs the reply's length, its text, each byte and
	/// its UTF-8 decoding.
	/// </summary>
	public IEnumerator LoadFromLocal (string url)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("pId", "1001");
		form.AddField ("uuid", "uuid");
		form.AddField ("wServerId", "2");
		WWW data = new WWW(url, form);
   		
		yield return data;
		
		MDebug.Log ("Len:" + data.bytes.Length + " S:" + data.text);
		MDebug.Log ("-----------------------");
		foreach (byte b in data.bytes) {
			MDebug.Log (b + string.Empty);
		}
		MDebug.Log ("-----------------------");
		MDebug.Log ("UTF:" + Encoding.UTF8.GetString (data.bytes));
 
		data.Dispose ();
	}
}
