/*
 * Static wrappers that forward login, profile-center and payment requests by name to Java methods
 * on the current Unity Android activity. On Android only, Init creates a "YYCSDKObserver"
 * GameObject holding YYCCallbackMessage and then invokes sdkInitSuccess if it is set. Logout,
 * SwitchAccount, ExitSDK and DebugLog have empty bodies.
 */
using UnityEngine;
using LitJson;

public class SdkConectorYYC : MonoBehaviour {
    
    public static void Init() {
        if (Application.platform == RuntimePlatform.Android) {
            GameObject observer = new GameObject("YYCSDKObserver");
            if (observer != null) {
                observer.AddComponent<YYCCallbackMessage>();
				if (PublicSdkManager.Instance.sdkInitSuccess != null) {
					DebugLog("YYCCallbackMessage - PublicSdkManager.Instance.sdkInitSuccess()");
					PublicSdkManager.Instance.sdkInitSuccess();
				}
            }
        }
    }

	/// <summary>
    /// 调用SDK API
    /// </summary>
    /// <param name="apiName">API名称</param>
    /// <param name="args">参数集</param>
    public static void callSdkApi(string apiName, params object[] args) {
        // Resolves the current activity on each call. Calling this off Android fails, because
        // AndroidJavaClass needs the Android runtime.
        AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
        ajo.Call(apiName, args);
    }

	public static void Login() {
		callSdkApi("Login");
	}

    public static void Logout() {
    }

	public static void ShowCenter() {
        //显示平台个人中心，可以不做实现
		callSdkApi("ShowCenter");
    }

	public static void SwitchAccount() {
    }

	/// <summary>
	/// Unlike the Vivo wrapper, the price is passed unscaled and formatted by float.ToString.
	/// </summary>
	public static void Buy(float price, string orderId, string goodsName) {
		string AK = "YOUR_ACCESS_KEY";
		string partnerNotifyUrl = "http://203.0.113.10/yyc";
		string partnerCbStr = "10";
		// The coin name is the localized "Gold" text, and the nick name comes from UserConfig.
		string coinName = Txt.GetString("Gold");
		string nickName = UserConfig.NickName;
		DebugLog("YYCCallbackMessage - Buy:" + price + "," + orderId + "," + AK + "," + partnerNotifyUrl + "," + partnerCbStr);
        // Sends eight strings in a fixed order: price, order id, key, notify URL, partner string,
        // coin name, goods name and nick name.
        callSdkApi("Payment", price.ToString(), orderId, AK, partnerNotifyUrl, partnerCbStr, coinName, goodsName, nickName);
    }

	public static void ExitSDK() {

	}

    static void DebugLog(string log) {
    }	
}
