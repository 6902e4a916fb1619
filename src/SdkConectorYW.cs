/*
 * Static wrappers that map game actions to named SDK calls, with arguments built from UserConfig
 * and MDBFactory player data. On Android only, Init creates a "ywSDKObserver" GameObject holding
 * ywCallbackMessage and then invokes sdkInitSuccess if it is set. Every request goes through
 * callSdkApi, and IsSupportSwitchAccount goes through callSdkApiReturnBool. DebugLog writes to
 * OutLog's file.
 */
using UnityEngine;
using LitJson;

public class SdkConectorYW : MonoBehaviour {
    
    public static void Init() {
        if (Application.platform == RuntimePlatform.Android) {
            GameObject observer = new GameObject("ywSDKObserver");
            if (observer != null) {
                observer.AddComponent<ywCallbackMessage>();
				if (PublicSdkManager.Instance.sdkInitSuccess != null) {
					DebugLog("ywCallbackMessage - PublicSdkManager.Instance.sdkInitSuccess()");
					PublicSdkManager.Instance.sdkInitSuccess();
				}
            }
        }
    }

    public static void callSdkApi(string apiName, params object[] args) {
       
    }
    public static bool callSdkApiReturnBool(string apiName, params object[] args) {
       
        return false;
    }
    public static void Login()
    {
        callSdkApi("SDK_doLogin");
    }

    public static void SetUserInfo(int dataType)
    {
        // Arguments in order are dataType, role id, role name, player level as a string, the
        // constant 1, server name, and then gold as a string.
        callSdkApi("SDK_doSetUserInfo", dataType, UserConfig.RoleID, UserConfig.RoleName, MDBFactory.PlayerLevel.ToString(), 1, UserConfig.ServerName, MDBFactory.Instance.PlayerInfo.Gold.ToString());
    }

    public static void Logout()
    {
        //调用登出接口
    }

    public static void ShowExit()
    {
		// The same message is logged before and after the call, so a missing second line shows the
		// call did not return.
		Debug.Log ("SDK_doExit");
		callSdkApi("SDK_doExit");
		Debug.Log ("SDK_doExit");
	}

    public static void ShowCenter()
    {
        //显示平台个人中心，可以不做实现
    }

    public static void SwitchAccount()
    {
        //切换账号接口
        callSdkApi("SDK_doSwitchAccount");
    }

    public static bool IsSupportSwitchAccount()
    {

        bool isTrue = callSdkApiReturnBool("SDK_isSupportSwitchAccount");
        DebugLog(string.Format("Unity3DMainActivity -{0} ", isTrue.ToString()));
        return isTrue;
    }

    public static void Buy(string productId, string productName, string productDesc, float money, string ratio, string coinNum, string uid, string GameName, string roleId, string roleName, int roleLevel, string orderID, string sign, string extension)
    {
		// Converts money to an integer amount in hundredths by truncating toward zero, so 6.5
		// gives 650 and 1.999 gives 199. The pay call receives it as a string.
		int c = (int)(money * 100.0f);
        DebugLog("ywCallbackMessage - Buy+++" + productId + "+++" + productName + "+++" + productDesc + "+++" + c + "+++" + ratio + "+++" + coinNum + "+++" + uid + "+++" + GameName + "+++" + roleId + "+++" + roleName + "+++" + roleLevel + "+++" + orderID + "+++" + sign + "+++" + extension);
        // Sends fourteen arguments in a fixed order. Only roleLevel stays an int, and the rest are
        // strings.
        callSdkApi("SDK_doPay", productId, productName, productDesc, c.ToString(), ratio, coinNum, uid, GameName, roleId, roleName, roleLevel, orderID, sign, extension);
        DebugLog("ywCallbackMessage - Buyend");
    }

    static void DebugLog(string log) {
        OutLog.LogFile(log);
    }	
}
