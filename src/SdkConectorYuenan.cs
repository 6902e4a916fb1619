/*
 * Static wrappers that forward login, logout, server selection, gift codes, the floating widget,
 * profile, account switch, tracking and payment to named Java methods on the current Unity Android
 * activity. On Android only, Init creates a "YuenanSDKObserver" GameObject holding
 * YuenanCallbackMessage and then invokes sdkInitSuccess if it is set. None of the wrappers return
 * a value. doTracking sends a single flag string, such as one of the TRACKING_ constants.
 */
using UnityEngine;
using LitJson;

public class SdkConectorYuenan : MonoBehaviour {
    
	//MobTech 
	public static readonly string TRACKING_Appflyer = "Appflyer";
	public static readonly string TRACKING_GAScreen = "GAScreen";
	public static readonly string TRACKING_Update = "Update";
	public static readonly string TRACKING_Tutorial = "Tutorial";
	public static readonly string TRACKING_LevelUp = "LevelUp";
	public static void Init() {
        if (Application.platform == RuntimePlatform.Android) {
            GameObject observer = new GameObject("YuenanSDKObserver");
            if (observer != null) {
                observer.AddComponent<YuenanCallbackMessage>();
				if (PublicSdkManager.Instance.sdkInitSuccess != null) {
					DebugLog("YuenanCallbackMessage - PublicSdkManager.Instance.sdkInitSuccess()");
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
        // Fetches UnityPlayer.currentActivity afresh on each call and invokes apiName with args
        // passed by position. This works only on Android.
        AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
        ajo.Call(apiName, args);
    }

	/// <summary>
    /// 登录
    /// </summary>
    public static void Login() {
        callSdkApi("doLogin");
    }

    /// <summary>
    /// 登出
    /// </summary>
	public static void Logout() {
        //调用登出接口
        callSdkApi("doLogOut");
    }
    /// <summary>
    /// 服务器选择接口，安卓设备登录后，需要选择服务器登录，避免绑定信息错乱
    /// </summary>
	public static void doSelectServer(string serverId)
    {
        // Passes the chosen server id through unchanged to the Java doSelectServer.
        callSdkApi("doSelectServer", serverId);
    }
    /// <summary>
    /// 弹出礼包兑换界面
    /// </summary>
    /// <param name="game_server_id"></param>
    /// <param name="role_id"></param>
    /// <param name="role_level"></param>
    /// <param name="giftcode"></param>
    public static void doGiftCode(string game_server_id, string role_id, string role_level, string giftcode)
    {
        callSdkApi("doGiftCode", game_server_id, role_id, role_level, giftcode);
    }

    /// <summary>
    /// Sends server id, role id, role name and level as strings, in that order, to doShowWidget.
    /// </summary>
    public static void doShowWidget(string server_id, string role_id, string role_name, string role_level)
    {
        //调用显示浮标
        callSdkApi("doShowWidget", server_id, role_id, role_name, role_level);
    }

	public static void ShowCenter() {
        // The profile center maps to the Java method doGetProfile.
        callSdkApi("doGetProfile");
    }
	
	public static void SwitchAccount() {
		callSdkApi("doSwitchAccount");
    }

	//MobTech
	public static void doTracking(string trackingFlag) {
		callSdkApi("doTracking",trackingFlag);
	}

	/// <summary>
	/// The method is named doTrickingLevel here, but it forwards the level and experience strings
	/// to the Java method doTrackingLevel.
	/// </summary>
	public static void doTrickingLevel(string level,string exp) {
		callSdkApi("doTrackingLevel", level, exp);
	}
    /// <summary>
    /// YUENAN支付
    /// </summary>
    /// <param name="productId"></param>
    /// <param name="serverId"></param>
    /// <param name="roleId"></param>
    /// <param name="roleLevel"></param>
    /// <param name="transactionId"></param>
    /// <param name="gameGoldIcon"></param>
    public static void Buy(string productId, string serverId, string roleId, string roleLevel, string transactionId, string gameGoldIcon) {
		DebugLog("YuenanCallbackMessage - Buy:" + productId + "," + serverId + "," + roleId + "," + roleLevel + "," + transactionId + "," + gameGoldIcon);
        // Forwards the six strings in parameter order. No amount is sent, only the product id and
        // the transaction id.
        callSdkApi("doPayment", productId, serverId, roleId, roleLevel, transactionId, gameGoldIcon);
    }

    public static void ExitSDK() {

	}

    static void DebugLog(string log) {
        // Unlike the Vivo and YYC wrappers, logging here reaches OutLog's file.
        OutLog.LogFile(log);
    }	
}
