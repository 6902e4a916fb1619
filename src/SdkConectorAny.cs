/*
 * Wraps AnySDK setup and push-service calls in a lazily created singleton component. Init passes
 * the app credentials and login URL to AnySDK and registers the singleton as the listener for user
 * and push callbacks, naming the receiving methods as strings. Each push callback arrives as a
 * key-value message string, which is parsed for a numeric code and a text. The public push methods
 * forward straight to the AnySDK push instance, and pressing Escape or Home releases the SDK.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using System.Security.Cryptography;
using System.Net.Sockets;


using anysdk;

public class SdkConectorAny : MonoBehaviour {

	/// <summary>
	/// On first access, Instance creates a GameObject named SdkConectorAny that carries this
	/// component, and it returns that same component on later calls.
	/// </summary>
	private static SdkConectorAny _instance;
	private static GameObject container;
	public bool isInited;
	public string SwitchSuccessResult = string.Empty;
	public static SdkConectorAny Instance	{
		get	{
			if (_instance == null)		{
				container = new GameObject();
				container.name = "SdkConectorAny";
				_instance = container.AddComponent(typeof(SdkConectorAny)) as SdkConectorAny;
			}
			return _instance;
		}
	}
	

	//	每一个方法名和对应的回调函数要写在这里，可能需要时可以读写阅：http://docs.anysdk.com/skd/Unity/QuickGuideIntro/103.html

	private void PushExternalCall(string msg)
	{
		Debug.Log("PushExternalCall(" + msg + ")");
		// If the msg or code key is missing, the dictionary lookup throws KeyNotFoundException,
		// and a code that is not numeric throws inside Convert.ToInt32.
		Dictionary<string, string> arr = AnySDKUtil.stringToDictionary(msg);
		int code = Convert.ToInt32(arr["code"]);
		string message = arr["msg"];

		switch (code)
		{
		    //----------------------------------------------------------
		    // 回调用户信息，详细回调类型请查阅：http://docs.anysdk.com/CallbackCode#PushCallbackCode
		    //----------------------------------------------------------
		}
	}

	public static void Init()
	{
		if(!Instance.isInited)
		{
			// pt_AppKey app_key 和 client_key 为 ANYSDK 各个平台的 游戏通信需要的验证参数，不可缺少，获取方式请查阅 :http://docs.anysdk.com/skd/Info/104.html
			string pt_AppKey = "YOUR_ANYSDK_APP_KEY";
			string pt_ClientKey = "YOUR_ANYSDK_CLIENT_KEY";
			string pt_SecretKey = "YOUR_ANYSDK_SECRET_KEY";
			string user_url = "http://oauth.anysdk.com/api/OauthLoginDemo/Login.php";
			
			AnySDK.getInstance().init(pt_AppKey, pt_ClientKey, pt_SecretKey, user_url);
			// The listener methods are passed by name as strings, so the compiler will not catch
			// it if PushExternalCall is renamed.
			AnySDKUser.getInstance().setListener(Instance, "UserExternalCall");
			AnySDKPush.getInstance().setListener(Instance, "PushExternalCall");
		}
	}

	
	// 有的平台（android 诺亚方舟）可能需要在程序退出的时候来调用当前 处理函数 。
	void Update()
	{
		// GetKeyDown is true only on the frame the key goes down, so release runs once per press
		// of either key.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
		{
			AnySDK.getInstance().release();
		}
	}

	// ------------------------------------------------------
	// 推送相关
	// ------------------------------------------------------
	/**
	 * @brief 开启推送服务
	 */
	public void startPush()
	{
		// This method and the push methods below pass their arguments to the AnySDK push singleton
		// unchanged.
		AnySDKPush.getInstance().startPush();
	}
	
	/**
	 * @brief 关闭推送服务
	 */
	public void closePush()
	{
		AnySDKPush.getInstance().closePush();
	}


	/**
	 * @brief 设置alias
	 * @param alias 要设置的别名
	 */
	public void setAlias(string alias)
	{
		AnySDKPush.getInstance().setAlias(alias);
	}
	
	/**
	 * @brief 删除alias
	 * @param alias 要删除的alias
	 */
	public void delAlias(string alias)
	{
		AnySDKPush.getInstance().delAlias(alias);
	}

	

	/**
	 * @brief 设置tags
	 * @param tags 要设置的 tags列表
	 */
	public void setTags(List<string> tags)
	{
		AnySDKPush.getInstance().setTags(tags);
	}
	
	/**
	 * @brief 删除tags
	 * @param tags 要删除的 tags列表
	 */
	public void delTags(List<string> tags)
	{
		AnySDKPush.getInstance().delTags(tags);
	}

}
