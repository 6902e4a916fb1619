/*
 * Static entry points for the SM SDK. Init sets up a smSDKObserver object whose smCallbackMessage
 * component receives the replies. The other methods name an SDK API and pass its arguments through
 * callSdkApi. SetUserInfo and Buy take their arguments from game state in UserConfig, MDBFactory
 * and the text table.
 */
using UnityEngine;

///<summary>互娱SDK代码,包括init、login、pay等功能</summary>
public class SdkConectorSM : MonoBehaviour
{
    ///<summary>初始化Sdk，Sdk的GameObject初始化</summary>
    public static void Init()
    {
        // Outside Android nothing is created and sdkInitSuccess is not raised.
        if (Application.platform == RuntimePlatform.Android)
        {
            GameObject smSDKExec = new GameObject("smSDKObserver");
            if (smSDKExec != null)
            {
                smSDKExec.AddComponent<smCallbackMessage>();

                if (PublicSdkManager.Instance.sdkInitSuccess != null)
                {
                    DebugLog("smCallbackMessage - PublicSdkManager.Instance.sdkInitSuccess()");
                    PublicSdkManager.Instance.sdkInitSuccess();
                }
            }
        }
    }

    public static void callSdkApi(string apiName, params object[] args)
    {
    }

    ///<summary>后端调用的有返回值的Api</summary>
    ///<param name = "apiName">Api的名称</param>
    ///<param name = "args">传入的参数</param>
    public static bool callSdkApiReturnBool(string apiName, params object[] args)
    {
        return false;
    }

    ///<summary>SDK登录</summary>
    public static void Login()
    {
        callSdkApi("SDK_doLogin");
    }

    ///<summary>SDK设置用户信息</summary>
    public static void SetUserInfo()
    {
        // Arguments go in this order: 0, role id, role name, player level as text, VIP level,
        // server name and gang name. MDBFactory.Instance.PlayerInfo must already be set when this
        // runs.
        callSdkApi("SDK_doSetUserInfo", 0, UserConfig.RoleID, UserConfig.RoleName, MDBFactory.PlayerLevel.ToString(), MDBFactory.Instance.VipLevel, UserConfig.ServerName, MDBFactory.Instance.PlayerInfo.GangName);
    }

    ///<summary>退出登录</summary>
    public static void Logout()
    {
        callSdkApi("SDK_doLogout");
    }

    public static void ShowCenter()
    {

    }

    ///<summary>切换账号</summary>
    public static void SwitchAccount()
    {
        callSdkApi("SDK_doSwitchAccount");
    }

    ///<summary>退出SDK</summary>
    public static void ShowExit()
    {
        callSdkApi("SDK_doExitGame");
    }

    ///<summary>购买游戏币，包括游戏币的数量和使用的现金数量</summary>
    ///<param name="ServerId">游戏服务器ID</param>
    ///<param name="money">价格</param>
    ///<param name="orderID">CP订单号</param>
    ///<param name="CallBackUrl">游戏发货回调URL</param>
    public static void Buy(int ServerId, int money, string orderID, string CallBackUrl)
    {
        // The notify URL comes from the text table under the key
        // PaymentCallbackUrlReseaseForSMRH1. It is sent after the server id, the money and the
        // order id.
        string notifyUrl = Txt.GetString("PaymentCallbackUrlReseaseForSMRH1");
        DebugLog("smCallbackMessage - Buy+++" + ServerId + "+++" + money + "+++" + orderID + "+++" + notifyUrl);
        callSdkApi("SDK_doPay", ServerId, money, orderID, notifyUrl);
        DebugLog("smCallbackMessage - Buy+++" + ServerId + "+++" + money + "+++" + orderID + "+++" + notifyUrl);
    }

    private static void DebugLog(string log)
    {
    }
}
