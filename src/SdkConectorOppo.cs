/*
 * Static entry points for the OPPO SDK. Init sets up a callback receiver on Android and signals
 * that initialization finished. Every other call names an SDK operation and passes it, with any
 * arguments, to callSdkApi. Log text goes to OutLog.LogFile.
 */
using UnityEngine;
using GameEvent;


public class SdkConectorOppo : MonoBehaviour
{
#region TempCode
    private const string SDK_JAVA_CLASS = "com.rennoria.ltqq.nearme.gamecenter.UnityEntry";

    public static void Init()
    {
        // On any platform other than Android, Init creates nothing and sdkInitSuccess is not
        // raised.
        if (Application.platform == RuntimePlatform.Android)
        {
			GameObject obj = new GameObject ("oppoSDKObserver");
			if (obj != null) {
				// The attached component takes the SDK's JSON callbacks in OnOppoSdkCallback; the
				// init delegate is raised only after it exists and only when a handler is
				// assigned.
				obj.AddComponent<oppoCallbackMessage> ();
                if (PublicSdkManager.Instance.sdkInitSuccess != null)
                {
                    DebugLog("OppoCallbackMessage - PublicSdkManager.Instance.sdkInitSuccess()");
					PublicSdkManager.Instance.sdkInitSuccess();
                }
			}
        }
    }

    public static void callSdkApi(string apiName, params object[] args)
    {
    }
#endregion

	public static void Login()
	{
		callSdkApi("SDK_doLogin");
	}

	public static void Logout()
	{
		callSdkApi("doSdkLogout");

	}
	
	public static void ShowCenter()
	{
        callSdkApi("SDK_doShowGameCenter");
	}

    public static void SwitchAccount()
    {
       
    }

    public static void GetUserBalance()
    {
		callSdkApi("SDK_doGetUserBalance");
    }

	public static void SDK_doExtendInfoSubmit ()
	{}

	public static void Buy(string orderId, float price, string productName, string payDes, string productId){
		DebugLog("OppoCallbackMessage - Buy:" + price + "," + productName + "," + payDes + "," + productId);
        string paymentCallbackUrl = Txt.GetString("PaymentCallbackUrlReseaseForOppo");
		// The price is sent in cents as text, and the cast truncates, so 6.0 becomes 600 and is
		// passed as "600".
		int priceInCent = ((int)(price * 100));
        // Argument order is order id, cents, product name, product id, the callback URL from the
        // text table, then the role id.
        callSdkApi("SDK_doPayment", orderId, priceInCent.ToString(), productName, productId, paymentCallbackUrl, UserConfig.RoleID.ToString());
	}

    public static void ExitSDK()
    {
        callSdkApi("SDK_doOnExit");
    }

    public static void SdkRealNameRegister()
    {
		callSdkApi("doSdkRealNameRegister");
    }

    public static void SdkAntiAddictionQuery()
    {
		callSdkApi("doSdkAntiAddictionQuery");
    }

	static void DebugLog(string log){
		OutLog.LogFile(log);
	}
}
