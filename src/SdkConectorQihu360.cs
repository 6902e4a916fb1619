/*
 * Static entry points for the Qihu360 SDK. Init creates the GameObject that receives its
 * callbacks, and Qihu360CallbackMessage on that object parses the replies. The other calls invoke
 * a method of the given name on the current Unity activity through callSdkApi.
 */
using UnityEngine;

///<summary>Qihu360 SDK代码,包括init、login、pay等功能</summary>
public class SdkConectorQihu360 : MonoBehaviour
{
    #region Sdk
    const string SDK_JAVA_CLASS = "com.rennoria.ltqq.Qihu360.Qihu360Activity";

    #endregion

    ///<summary>初始化Sdk，Sdk的GameObject初始化</summary>
    public static void Init()
    {
        // Only on Android is the QiHu360SDKObserver object created with its Qihu360CallbackMessage
        // component. sdkInitSuccess is then raised, and only if a listener is attached.
        if (Application.platform == RuntimePlatform.Android)
        {
            GameObject QiHu360SDKExec = new GameObject("QiHu360SDKObserver");
            if (QiHu360SDKExec != null)
            {
                QiHu360SDKExec.AddComponent<Qihu360CallbackMessage>();

                if (PublicSdkManager.Instance.sdkInitSuccess != null)
                {
                    DebugLog("Qihu360CallbackMessage - PublicSdkManager.Instance.sdkInitSuccess()");
                    PublicSdkManager.Instance.sdkInitSuccess();
                    return;
                }


            }
        }
    }

    public static void callSdkApi(string apiName, params object[] args)
    {

        // The method name and the argument types and order must match a method on the current
        // activity, which is resolved through UnityPlayer.currentActivity on every call.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(apiName, args);
    }

    ///<summary>SDK登录</summary>
    public static void Login()
    {
        DebugLog("Qihu360CallbackMessage - doSdkLogin:");
        // The login call passes false and a URL made of MUrl.MainIP plus "qhInfo".
        string urlStr = MUrl.MainIP + "qhInfo";
        DebugLog("Qihu360CallbackMessage - doSdkLogin:" + urlStr);
        callSdkApi("doSdkLogin", false, urlStr);
    }

    ///<summary>退出登录</summary>
    public static void Logout()
    {
        callSdkApi("doSdkLogout");
    }

    ///<summary>打开用户信息中心</summary>
    public static void ShowCenter()
    {

    }

    ///<summary>切换账号</summary>
    public static void SwitchAccount()
    {
        callSdkApi("doSdkSwitchAccount");
    }

    ///<summary>购买游戏币，包括游戏币的数量和使用的现金数量</summary>
    public static void Buy(string orderId, float price, string productName, string payDes, string productId)
    {
       
        DebugLog("Qihu360CallbackMessage - Buy:" + price + "," + productName + "," + payDes + "," + productId);
        // The notify URL is read from the text table under the key
        // PaymentCallbackUrlReseaseForQihu360.
        string notifyUrl = Txt.GetString("PaymentCallbackUrlReseaseForQihu360");
        // The price is turned into hundredths and truncated toward zero, e.g. 6.5 becomes 650, and
        // is sent as text.
        int iep = (int)(price * 100);
        // Arguments go in the order orderId, amount, productName, productId, notifyUrl, payDes,
        // which the activity's doSdkPay must accept.
        callSdkApi("doSdkPay",orderId,iep.ToString(),productName,productId,notifyUrl,payDes);
    }

    ///<summary>退出SDK</summary>
    public static void ExitSDK()
    {
        callSdkApi("doSdkQuit");
    }

    public static void SdkRealNameRegister()
    {
        callSdkApi("doSdkRealNameRegister");
    }

    public static void SdkAntiAddictionQuery()
    {
        callSdkApi("doSdkAntiAddictionQuery");
    }

    private static void DebugLog(string log)
    {
    }
}
