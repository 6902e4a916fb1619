/*
 * Receives an SDK's login callbacks on a singleton component and forwards a completed login to
 * PublicSdkManager's sdkLoginSuccess handler. The first success callback stores the user id in a
 * static field. The second pairs that id with the session token it receives in a LoginInfo. The
 * two callbacks must arrive in that order, or the stored id is empty or left over from an earlier
 * login. Both steps do nothing while no success handler is set, and a failure only writes to the
 * console.
 */
using UnityEngine;
using System;

public class SdkHeroObserver : MonoBehaviour {
	private static SdkHeroObserver _instance;
	private static GameObject container;

	#region 数据成员
	
	private static string m_uin = string.Empty;

	
	#endregion

	/// <summary>
	/// Init only reads Instance, which creates the SdkHeroObserver object on first access.
	/// </summary>
	public static void Init ()
	{
		var temp = Instance;
	}
	
	
	public static SdkHeroObserver Instance	{
		get	{
			if (_instance == null)		{
				container = new GameObject();
				container.name = "SdkHeroObserver";
				_instance = container.AddComponent(typeof(SdkHeroObserver)) as SdkHeroObserver;
			}
			return _instance;
		}
	}
	
	
	
	
	/**
	 * @param 登录成功后，回调设置
	 */
	private void OnSdkHeroLoginSuccess1UID(string accessCode)
	{
		Console.WriteLine("OnSdkHeroLoginSuccess1------accessCode:" + accessCode);
		if(PublicSdkManager.Instance.sdkLoginSuccess != null){
			// The id is kept only while a success handler is registered, so a handler set between
			// the two callbacks receives an empty uin.
			m_uin = accessCode;
		}
	}
	private void OnSdkHeroLoginSuccess2sessionID(string accessToken)
	{
		Console.WriteLine("OnSdkHeroLoginSuccess2------accessToken received");
		if(PublicSdkManager.Instance.sdkLoginSuccess != null){
			GameEvent.LoginInfo m_loginInfo = new GameEvent.LoginInfo();
			m_loginInfo.uin=m_uin;
			m_loginInfo.sessionId=accessToken;
			// The version is read from SelmelinUI.BVersion at the moment the token arrives.
			PublicSdkManager.Instance.sdkLoginSuccess(SelmelinUI.BVersion, m_loginInfo);
		}
	}
	
	private void OnSdkHeroLoginFail(string errMsg)
	{
		Console.WriteLine("OnSdkHeroLoginFail:" + errMsg);
	}
}
