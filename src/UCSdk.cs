/*
 * Receives string callbacks from an SDK, keeps the session id and status text, and relays init,
 * session-id and login-exit events to goNotify through SendMessage. Static helpers call Android
 * Java code through the JNI bridge. They call either an instance method on the current Unity
 * activity or a static method on a fixed Java class, and the static path is also how URLs are
 * opened.
 */
using UnityEngine;
using System;

public class UCSdk  : MonoBehaviour{

	private int index=0;
	private string sMsg = "00000";
	public GameObject goNotify;
	private string sSid = string.Empty; 
	string sInfo="***";
	bool isVisible=true;

	/// <summary>
	/// Each set prefixes a running count, so the first message becomes "0:UCInitComplted!!!!" and
	/// the next starts with "1:". Reads return the last stored text.
	/// </summary>
	private  string InfoMsg{
		set{
			sMsg=index+":"+value;
			index=index+1;
		}
		
		get{
			return sMsg;
		}
	}

	void UCGetSid(string sid)
	{
		// The session id is kept locally for the later StartLogin message and is also copied to
		// SelmelinUI.SdkSid.
		sSid=sid;
		SelmelinUI.SdkSid=sid;
		// With DontRequireReceiver, the message does nothing if no script on goNotify has a
		// matching method.
		goNotify.SendMessage("GetSID", sid,SendMessageOptions.DontRequireReceiver);		
	}

	void UCInitComplted(string msg)
	{
		InfoMsg="UCInitComplted!!!!";
		goNotify.SendMessage("InitComplted", SendMessageOptions.DontRequireReceiver);
	}


	void LoginUC(string msg)
	{
		InfoMsg="uclogin:"+msg;
	}

	void UCLoginExit(string msg)
	{
		// On login exit, login is restarted on goNotify with the last stored session id, which is
		// empty if none has arrived yet.
		goNotify.SendMessage("StartLogin", sSid,SendMessageOptions.DontRequireReceiver);
	}

	void LoginUCOk(string msg)
	{
		InfoMsg="ucloginok:"+msg;
	}

	void UCInfo(string msg)
	{
		sInfo=msg;
	}

	void UCInitFail(string msg)
	{
		InfoMsg="UCInitFail:"+msg;
		goNotify.SendMessage("InitFail", SendMessageOptions.DontRequireReceiver);
	}

	public static void OpenURLInBrowser(string url)
	{
		// The scheme is always prepended, so callers pass only the host and path.
		OpenURL("http://"+url);
	}

	public static void OpenURL(string url)
	{	
		CallNativeStaticFunction("OpenURL", new string[]{url});
	}

	public static void CallNativeFunction(string sFunction,params object[] args)							
	{																										
		// The named instance method is called on the current activity with the given args. Unlike
		// the static variant, failures are not caught here and reach the caller.
		AndroidJavaClass class1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 					
		AndroidJavaObject activity = class1.GetStatic<AndroidJavaObject>("currentActivity");				
		activity.Call(sFunction, args);
	}

	public static void CallNativeStaticFunction(string sFunction,params object[] args)							
	{	
		try{
		AndroidJavaClass androidJavaActivity = new AndroidJavaClass("com.renvatia.uc.SMSActivity"); 		
		// Any exception from this JNI call, such as a missing class or method, is caught and
		// logged, so callers receive no failure signal.
		androidJavaActivity.CallStatic(sFunction,args);
			MDebug.Log("sFunction:Call adroidNative Ok!!!");
			foreach(string s in args)
			{
				MDebug.Log("arg:"+s);
			}
		}catch(Exception ex)
		{
			MDebug.Log("Init adroidNative Error!!!");
			MDebug.Log(ex.Message);
		}
	}
	
}
