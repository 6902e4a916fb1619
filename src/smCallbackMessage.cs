/*
 * Receives SM SDK callbacks as JSON strings and routes login, logout, pay, debug and exit messages
 * to one handler each. Each handler gets the code and that type's data fields. A Login with code 0
 * becomes a GameEvent.LoginInfo for PublicSdkManager.Instance.sdkLoginSuccess under the SMRHMH
 * channel. The logout code chooses between ending the game session, quitting the app through
 * UserConfig.QuitApp, or doing nothing.
 */
using UnityEngine;

//互娱回调解析类（挂载）
public class smCallbackMessage : MonoBehaviour
{
    //登录成功回调
    public const string CALLBACKTYPE_Login = "Login";

    //登录成功回调
    public const string CALLBACKTYPE_LoginSuccess = "LoginSuccess";

    //登出成功回调
    public const string CALLBACKTYPE_Logout = "Logout";

    //打开角标菜单回调
    public const string CALLBACKTYPE_FloatMenu = "FloatMenu";

    //进入会员中心回调
    public const string CALLBACKTYPE_UserCenter = "UserCenter";

    //进入方形菜单回调
    public const string CALLBACKTYPE_EnterUI = "EnterUI";

    //支付回调
    public const string CALLBACKTYPE_Pay = "Pay";

    //反馈Debug日志回调
    public const string CALLBACKTYPE_DebugInfo = "DebugInfo";

    //退出游戏回调
    public const string CALLBACKTYPE_ExitSDK = "ExitSDK";

    //跳出SDK主界面首次回调
    public const string CALLBACKTYPE_LeavePlatform = "LeavePlatform";

    //实名注册回调
    public const string CALLBACKTYPE_RealNameRegister = "RealNameRegister";

    //防沉迷查询回调
    public const string CALLBACKTYPE_AntiAddictionQuery = "AntiAddictionQuery";

    ///<summary>SDK回调方法以json数据的形式发起消息</summary>
    ///<param name="jsonstr">Sdk传来的json字符串</param>
    public void OnSmSdkCallback(string jsonstr)
    {
        DebugLog("smCallbackMessage - OnSmSdkCallback message: jsonstr=" + jsonstr);

        // callbackType and code are read for every message. A missing key or a mismatched JSON
        // type makes the cast throw before any handler runs.
        JsonData jsonData = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jsonData["callbackType"];
        int code = (int)jsonData["code"];

        // Types with no case, including LoginSuccess, FloatMenu and LeavePlatform, are ignored.
        switch (callbackType)
        {
            case CALLBACKTYPE_Login:
                // data0 is the user id, data1 the channel and data2 the ssoid, all read as
                // strings.
                string uid = (string)jsonData["data0"];
                string Channel = (string)jsonData["data1"];
                string ssoid = (string)jsonData["data2"];
                DebugLog("uid:" + uid + "token:" + Channel + "ssoid:" + ssoid);
                //处理登录结果
                OnLoginResult(code, uid, Channel, ssoid);
                break;
            case CALLBACKTYPE_Logout:
                string msg1 = (string)jsonData["data"];
                OnLogoutResult(code, msg1);
                break;
            case CALLBACKTYPE_Pay:
                {
                    // Each of these sections declares msg inside its own braces, which keeps the
                    // three declarations apart in the switch's shared scope. Logout uses msg1 for
                    // the same reason.
                    string msg = (string)jsonData["data"];
                    OnPayCallback(code, msg);
                    break;
                }
            case CALLBACKTYPE_DebugInfo:
                {
                    string msg = (string)jsonData["data"];
                    OnDebugCallback(code, msg);
                    break;
                }
            case CALLBACKTYPE_ExitSDK:
                {
                    string msg = (string)jsonData["data"];
                    OnExitCallback(code, msg);
                    break;
                }
        }
    }

    private void OnLoginResult(int code, string uid, string Channel, string ssoid)
    {
        DebugLog(string.Format("smCallbackMessage - OnLoginResult: code={0}, uid={1}, token={2},tokenSecret={3}", code, uid, Channel, ssoid));
        // Code 0 is success and other codes are ignored. Nothing is sent when no listener is
        // attached to sdkLoginSuccess.
        if (code == 0)
        {
            if (PublicSdkManager.Instance.sdkLoginSuccess != null)
            {
                GameEvent.LoginInfo li = new GameEvent.LoginInfo();
                // The uid goes into uin, the channel into sessionId and the ssoid into nickName.
                li.uin = uid;
                li.sessionId = Channel;
                li.nickName = ssoid;
                DebugLog(string.Format("smCallbackMessage - LoginInfo: li.loginUID={0}, li.sessionID={1}", li.uin, li.sessionId));
                PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.SMRHMH, li);
                DebugLog("smCallbackMessage-sdkLoginSuccess over");
            }

        }
    }

    private void OnLogoutResult(int code, string msg)
    {
        DebugLog(string.Format("smCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        // Code 0 ends the game session and code 1 quits the app. Code 2 and any other code change
        // nothing.
        if (code == 0)
        {
            MUserService.Instance.SdkLoginOut();
        }
        else if (code == 1)
        {
            QuitApp();
        }
        else if (code == 2)
        {

        }
    }

    public void QuitApp()
    {

        // This is the quit path used for a logout with code 1; the quit itself is done by
        // UserConfig.QuitApp.
        UserConfig.QuitApp();
    }
    private void OnExitCallback(int code, string channelLabel)
    {
        DebugLog(string.Format("smCallbackMessage - OnPayCallback: code={0}, payData={1}", code, channelLabel));

        if (code == 0)
        {
        }
        else if (code == 1)
        {
        }
    }

    private void OnDebugCallback(int code, string channelLabel)
    {
        DebugLog(string.Format("smCallbackMessage - OnPayCallback: code={0}, payData={1}", code, channelLabel));

        if (code == 0)
        {
        }
        else if (code == 1)
        {
        }
    }
    private void OnPayCallback(int code, string payData)
    {
        DebugLog(string.Format("smCallbackMessage - OnPayCallback: code={0}, payData={1}", code, payData));

        if (code == 0)
        {
            //支付成功
        }
        else if (code == 1)
        {
            //支付失败
        }
    }

    private void DebugLog(string log)
    {
    }
}
