/*
 * Static wrappers that forward SDK requests by name to Java methods on the current Unity Android
 * activity. On Android only, Init creates a "VivoSDKObserver" GameObject holding
 * VivoCallbackMessage, whose OnVivoGameSdkCallback parses SDK replies, and then invokes
 * sdkInitSuccess if it is set. Login, SwitchAccount and Buy go through callSdkApi, while Logout,
 * ShowCenter, ExitSDK and DebugLog have empty bodies.
 */
using UnityEngine;
using LitJson;

public class SdkConectorVivo : MonoBehaviour {
    
    public static void Init() {
        if (Application.platform == RuntimePlatform.Android) {
            GameObject observer = new GameObject("VivoSDKObserver");
            if (observer != null) {
                observer.AddComponent<VivoCallbackMessage>();
				if (PublicSdkManager.Instance.sdkInitSuccess != null) {
					DebugLog("VivoCallbackMessage - PublicSdkManager.Instance.sdkInitSuccess()");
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
        // Looks up the current activity on every call and calls the named Java method with args.
        // AndroidJavaClass works only on Android.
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
    }

	public static void SwitchAccount() {
		callSdkApi("SwitchAccount");
    }

    public static void Buy(long price, string orderNumber, string accessKey, string productName, string productDes, string extInfo) {
        DebugLog("VivoCallbackMessage - Buy:" + price + "," + orderNumber + "," + accessKey + "," + productName + "," + productDes + "," + extInfo);
        // Price is scaled by 100 and sent as a string, so 6 becomes "600". The order number, key
        // and other strings pass through unchanged.
        callSdkApi("Payment", (price*100).ToString(), orderNumber, accessKey, productName, productDes, extInfo);
    }

	public static void ExitSDK() {

	}

    static void DebugLog(string log) {
    }	
}
