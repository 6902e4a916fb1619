/*
 * Static entry points for the PYW SDK. Init sets up the receiver for its callbacks, and the other
 * methods turn game actions into named API calls through callSdkApi.
 */
using UnityEngine;

///<summary>PYW SDK代码,包括init、login、pay等功能</summary>
public class SdkConectorPYW : MonoBehaviour
{
    //初始化Sdk，Sdk的GameObject初始化
    public static void Init()
    {
        // Only on Android does Init create the pywSDKObserver object. Its pywCallbackMessage
        // component, whose OnPywSdkCallback takes the SDK's replies, is added first, and then
        // sdkInitSuccess is raised if a listener is attached.
        if (Application.platform == RuntimePlatform.Android)
        {
            GameObject pywSDKExec = new GameObject("pywSDKObserver");
            if (pywSDKExec != null)
            {
                pywSDKExec.AddComponent<pywCallbackMessage>();

                if (PublicSdkManager.Instance.sdkInitSuccess != null)
                {
                    DebugLog("PywCallbackMessage - PublicSdkManager.Instance.sdkInitSuccess()");
                    PublicSdkManager.Instance.sdkInitSuccess();
                    return;
                }


            }
        }
    }

    public static void callSdkApi(string apiName, params object[] args)
    {
    }

    public static void Login()
    {
        callSdkApi("SDK_doLogin");
    }
    public static void SetUserInfo()
    {
        // Sends the role name, the server name and the literal "1", in that order.
        callSdkApi("SDK_doSetUserInfo", UserConfig.RoleName, UserConfig.ServerName, "1");
    }
    public static void Logout()
    {
    }
    public static void ShowCenter()
    {
        callSdkApi("SDK_doOpenUsercenter");
    }
    public static void SwitchAccount()
    {
        callSdkApi("SDK_doOpenUsercenter");
    }
    public static void SDK_doExtendInfoSubmit()
    {

    }
    public static void Buy(string orderId, float price, string productName, string payDes, string productId)
    {
        DebugLog("PywCallbackMessage - Buy:" + price + "," + productName + "," + payDes + "," + productId);
        // The price is converted to hundredths and truncated toward zero, e.g. 6.5 becomes 650. It
        // is then sent as text after orderId and productId and before payDes.
        int iep = (int)(price * 100);
        callSdkApi("SDK_doOpenChargeCenter", orderId, productId, iep.ToString(), payDes);
    }
    private static void DebugLog(string log)
    {
    }
}
