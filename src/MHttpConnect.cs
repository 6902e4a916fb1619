/*
 * Sends a heartbeat poll. While neither stopped nor suspended, LateUpdate sends the shared connect
 * MHttpInfo through MHttpClient every ConnectTime seconds, but only once the previous reply has
 * been handled. Recived is the in-flight gate. It is cleared when a poll goes out and set again by
 * DealStream after parsing, or by Reset on timeout, failure or error, so at most one poll is
 * outstanding. Each handled reply increments iIndex, which the next poll sends as "index".
 */
using UnityEngine;
using System;
public class MHttpConnect : MNetBehaviour
{
	/// <summary>
	/// Set in Start. The static Lunch, Pause, Resume and ResetConnectIndex use it, so they throw if
	/// called before Start has run.
	/// </summary>
	private static MHttpConnect mConnect;
	
	private bool isSuspent = true;

	public int ConnectTime=5;
	
	public int iIndex=0;
	
	public bool isShowDebug=false;
	//the connect is test
	public bool isTest=false;
	//is en true to stop,send connect method
	public bool isStop=false;
	
	private MHttpInfo mInfo;
	private float iTimeLast;
	private bool isRecived = true;
	
	public GameObject[] goReciver;
	public string sFucntion="UpdateInfo";
	
	public MHttpConnect ()
	{
	}
	

	/// <summary>
	/// Setting it either way also calls Reset, so after a resume the next poll waits a full
	/// ConnectTime from that moment.
	/// </summary>
	public bool Suspent {
		get{ return isSuspent; }
		set
		{
			isSuspent=value;
			Reset();
		}
	}

	public static void Lunch ()
	{
		CreatHttpInfo ();
		mConnect.Suspent = false;
	}
    public static void Pause()
    {
        mConnect.Suspent = true;
    }
	public static void ResetConnectIndex()
	{
		mConnect.ResetIndex();
	}
	public static void Resume ()
	{
        mConnect.Suspent = false;
	}
	
	public static void CreatHttpInfo ()
	{
		mConnect.HttpInfoConnect = MHttpInfo.GetConnect (mConnect);
	}
	
	public void Start ()
	{
		MDebug.Log ("Connect http Init.");
		mConnect = this;		
		TimeLast = Time.realtimeSinceStartup;
		if(isTest)
		{
			MRoleInfo role=MRoleInfo.CreatInfo("Test",1,71,3);
			MRoleInfo.RoleCurrent=role;
        
			UserConfig.RoleID=71;
			UserConfig.RoleName="Test!!";
			UserConfig.ServerID=2;
			UserConfig.ClientId="00000000-0000-0000-0000-000000000000";
		}
		
	}
	
	public void LateUpdate ()
	{
		if(isStop)return;
		
		if (!Suspent) {
			float now = Time.realtimeSinceStartup;
			float difTime = now-TimeLast;
			// The comparison is strict. With ConnectTime 5, a poll sent at 10.0 s allows the next
			// one only after 15.0 s, and only if the reply has arrived. realtimeSinceStartup keeps
			// counting while the game is paused.
			if(difTime>ConnectTime && Recived)
			{
				Recived=false;
				MHttpClient.Request (HttpInfoConnect);
				TimeLast=Time.realtimeSinceStartup;
			}
			
		}
	}
	
	//---------------About reset connect by other error-----------------
	// 连接超时
	public override void TimeOut ()
	{
		Reset();
	}

	// 一般的错误消息
	public override void NetFail (string msg)
	{
		Reset();
	}

	// 出现异常
	public override void NetError (Exception e)
	{
		Reset();
	}
	
	public void Reset()
	{
		Recived=true;
		TimeLast=Time.realtimeSinceStartup;
	}
	

	public void ResetIndex()
	{
		iIndex = 0;
	}
	
	
	/// <summary>
	/// The first read creates the info through CreatHttpInfo, which assigns it back through the
	/// setter. Later reads refresh clientId, wServerId and roleId. Every read overwrites "index"
	/// with the current iIndex.
	/// </summary>
	public MHttpInfo HttpInfoConnect {
		get{ 
			if(mInfo==null){
				CreatHttpInfo ();
			}else{
              mInfo.UpdateField();
            }
			mInfo.AddField("index",iIndex);
			
			if(isShowDebug)
			 MDebug.Log ("Index:"+iIndex);
			
			return mInfo;
			
		}
		set{ 
            mInfo = null;
            mInfo = value;
		}
	
	}
	
	public float TimeLast 
	{
		get{return iTimeLast;}
		set{ iTimeLast=value; }
	}
	
	
	public bool Recived 
	{
		get{return isRecived;}
		set{ isRecived=value; }
	}
	
	
	// Deal the recived data.
	public override void DealStream(MBinaryReader br)
	{
		if(isShowDebug)
		MDebug.Log (iIndex + ":Connetc deal.....");
		// Incremented before parsing, so it counts replies received even when parsing throws.
		iIndex++;
		try {
			DealChat (br);
			DealMove (br);
			DealRoleBaseInfo (br);
            br.Close();
		} catch (Exception e) {
		 	if (br != null){
               br.Close ();
		    }
			MDebug.LogError (e);
		}
        // Reached after the catch too, so a malformed reply does not stop polling.
        Recived = true;
	}

	private void DealChat (MBinaryReader br)
	{
	}

	private void DealMove (MBinaryReader br)
	{
	}

	private void DealPlayerChange (MBinaryReader br)
	{
	}
	
	private void DealRoleBaseInfo (MBinaryReader br)
	{
	}
}
