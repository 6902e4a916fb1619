/*
 * Unity-side connector for the QB SDK: a lazily created component singleton that lives on its own
 * GameObject named SdkConectorQB. Login builds a login serial number and hands it to
 * QbaoPayAndroid, together with this object's name and the method name OnLoginCallBack. The SDK's
 * reply therefore arrives as a string on OnLoginCallBack. A successful login is forwarded to
 * PublicSdkManager.Instance.sdkLoginSuccess with the QB channel, and ExitSDK goes through
 * QbaoPayAndroid.Exit.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Text;



///<summary>QB SDK代码,包括init、login、pay等功能，Android，Unity3D</summary>
public class SdkConectorQB : MonoBehaviour
{
    private static SdkConectorQB _instance;
    /// <summary>
    /// Set only when Instance creates the component. Login reads its name, so the instance in use
    /// must be the one made by Instance.
    /// </summary>
    private static GameObject container;
    private StringBuilder sBuilder = new StringBuilder();
    public static SdkConectorQB Instance
    {
        get
        {
            if (_instance == null)
            {
                // The GameObject is created on the first access of Instance; later accesses return
                // the same component.
                container = new GameObject();
                container.name = "SdkConectorQB";
                _instance = container.AddComponent(typeof(SdkConectorQB)) as SdkConectorQB;
            }
            return _instance;
        }
    }

    ///<summary>初始化Sdk，Sdk的GameObject初始化</summary>
    public void Init()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            DebugLog("QBCallbackMessage - PublicSdkManager.Instance.sdkInitSuccess()");
            // On Android, init is reported as successful straight away, with no call into the SDK.
            PublicSdkManager.Instance.sdkInitSuccess();
        }
    }

    ///<summary>SDK登录</summary>
    public void Login()
    {
        string appCode = "YOUR_APP_CODE";
        DateTime currentTimeNow = DateTime.Now;
        // The serial number is a 14-character local timestamp in month, day, year, hour, minute,
        // second order. It is followed by the decimal digits of the absolute hash code of a new
        // GUID.
        string timeString_ = currentTimeNow.ToString("MMddyyyyHHmmss");
        string random_ = Math.Abs(Guid.NewGuid().GetHashCode()).ToString();
        string login_ = timeString_ + random_;
        try
        {
            // Only exceptions thrown while posting the call are caught here; the login result
            // arrives later on OnLoginCallBack.
            QbaoPayAndroid.Instance.InitializeApp(appCode, login_, container.name, "OnLoginCallBack");

        }
        catch (Exception e)
        {
            DebugLog("Error:" + e.Message);
        }
    }

    private void OnLoginCallBack(string result)
    {
        Debug.Log("LoginResult=" + result);
        // The reply is the user id and the result code separated by '|', e.g. "u1|1". Fewer than
        // two parts throws IndexOutOfRangeException.
        var jsonResult = result.Split('|');
        Debug.Log("userId=" + jsonResult[0] + "resultCode=" + jsonResult[1]);
        // The code is compared as text with LoginResult.SUCCESS, so only "1" counts as success.
        if (jsonResult[1] == ((int)QbaoPayAndroid.LoginResult.SUCCESS).ToString())
        {
            if (PublicSdkManager.Instance.sdkLoginSuccess != null)
            {
                GameEvent.LoginInfo loginInfo = new GameEvent.LoginInfo();
                // Only sessionId is filled, and it gets the user id; uin and nickName keep their
                // defaults.
                loginInfo.sessionId = jsonResult[0];
                DebugLog(string.Format("QBCallbackMessage - LoginInfo: li.nickName={0}, li.loginUID={1}, li.sessionID={2}"
                   , loginInfo.nickName, loginInfo.uin, loginInfo.sessionId));
                PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.QB, loginInfo);
            }
        }
        else
        {
            Debug.Log("Login error , resultCode:" + jsonResult[1]);
        }
    }

    ///<summary>退出登录</summary>
    public void Logout()
    {
    }

    ///<summary>打开客户端，用户信息中心，玩家个人信息界面</summary>
    public void ShowCenter()
    {
    }

    ///<summary>切换账号</summary>
    public void SwitchAccount()
    {
    }

    ///<summary>购买游戏币，包括游戏币的数量和使用的现金数量</summary>
    public void Buy(string orderNo, string payCode, string signCode)
    {

    }

    private void OnPayCallBack(string result)
    {
        Debug.Log("PayResult=" + result);

        var jsonResult = result.Split('|');
        Debug.Log("payCode=" + jsonResult[0] + "resultCode=" + jsonResult[1]);
        // Pay replies use the same payCode|resultCode form. Any code other than "1" shows a
        // failure tip.
        if (jsonResult[1] == ((int)QbaoPayAndroid.PayResult.SUCCESS).ToString())
        {
        }
        else
        {
            UIFactory.Instance.FloatTip("抱歉,充值失败！", false);
        }
    }

    ///<summary>退出客户端</summary>
    public void ExitSDK()
    {
        QbaoPayAndroid.Instance.Exit();
    }

    private static void DebugLog(String log)
    {
        OutLog.LogFile(log);
    }


}
