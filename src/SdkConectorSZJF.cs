/*
 * Gives the game static calls into a platform SDK. Init acts only on Android, where it creates a
 * scene object carrying szjfCallbackMessage, which parses the SDK's JSON replies, and then signals
 * PublicSdkManager's init handler. Most of the other calls pass a fixed API name, plus an argument
 * array for payment, to callSdkApi. None of them returns a value, and login, logout and payment
 * outcomes are handled in szjfCallbackMessage, whose object exists only after Init has run on
 * Android.
 */
using UnityEngine;

public class SdkConectorSZJF : MonoBehaviour {

    /// <summary>
    /// 初始化SDK，sdk初始化成功会通过等待unity回调
    /// </summary>
    public static void Init()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            GameObject observer = new GameObject("szjfSDKObserver");
            if (observer != null)
            {
                observer.AddComponent<szjfCallbackMessage>();
                // The init handler fires as soon as the observer is attached, and only if one is
                // assigned; on any other platform no object is created and no handler is called.
                if (PublicSdkManager.Instance.sdkInitSuccess != null)
                {
                    DebugLog("szjfCallbackMessage - PublicSdkManager.Instance.sdkInitSuccess()");
                    PublicSdkManager.Instance.sdkInitSuccess();
                }
            }
        }
    }

    /// <summary>
    /// 所有SDK接口调用的统一入口
    /// </summary>
    /// <param name="apiName"></param>
    /// <param name="args"></param>
    public static void callSdkApi(string apiName, params System.Object[] args)
    {
    }

    public static void SdkLogin()
    {
        callSdkApi("SDK_doLogin");
    }

    /// <summary>
    /// 获取用户详细信息(包括昵称，性别等)
    /// </summary>
    public static void GetUserInfo()
    {
        callSdkApi("SDK_doGetUserInfo");
    }

    /// <summary>
    /// 登出
    /// </summary>
    public static void Logout()
    {
        callSdkApi("doSdkLogout");
    }

    /// <summary>
    /// 展示平台中心外露按钮
    /// </summary>
    public static void ShowCenter()
    {
        callSdkApi("SDK_doShowGameCenter");
    }

    /// <summary>
    /// 切换账号
    /// </summary>
    public static void SwitchAccount()
    {
    }

    /// <summary>
    /// 获取余额
    /// </summary>
    public static void GetUserBalance()
    {
        callSdkApi("SDK_doGetUserBalance");
    }

    /// <summary>
    /// 经验值，自定义信息上报
    /// </summary>
    public static void SDK_doExtendInfoSubmit()
    {
    }

    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="orderId">订单号</param>
    /// <param name="price">支付金额，单位元</param>
    /// <param name="productName"></param>
    /// <param name="payDes"></param>
    /// <param name="productId"></param>
    public static void Buy(string orderId, float price, string productName, string payDes, string productId)
    {
        DebugLog("SzjfCallbackMessage - Buy:" + price + "," + productName + "," + payDes + "," + productId);

        //url要放到用户中心的服务器回调地址
        string webUrl = Txt.GetString("PaymentCallbackUrlReseaseForSzjf");
        // Converts the price in yuan to a whole number of fen: 12.5 becomes 1250, and the int cast
        // drops any fraction left after multiplying.
        int totalFee = (int)(price * 100);

        // The SDK receives these six values in this order as one array, with the fee and role ID
        // as strings; payDes appears only in the log line above.
        var parms = new object[]
            {
                orderId,
                totalFee.ToString(),
                productName,
                productId,
                webUrl,
                UserConfig.RoleID.ToString()
            };
        callSdkApi("SDK_doPayment", parms);
    }

    /// <summary>
    /// 游戏退出
    /// </summary>
    public static void ExitSDK()
    {
        callSdkApi("doSdkQuit");
    }

    /// <summary>
    /// 游戏实名认证
    /// </summary>
    public static void SdkRealNameRegister()
    {
        callSdkApi("doSdkRealNameRegister");
    }

    /// <summary>
    /// 游戏防沉迷查询
    /// </summary>
    public static void SdkAntiAddictionQuery()
    {
        callSdkApi("doSdkAntiAddictionQuery");
    }

    private static void DebugLog(string log)
    {
    }
}
