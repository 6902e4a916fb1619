/*
 * Receives PYW SDK callbacks as JSON strings, switches on callbackType and sends login, logout and
 * pay results to private handlers. Login arrives under the LoginSuccess type with three data
 * fields; the plain Login type is accepted but does nothing. A login with code 1 becomes a
 * GameEvent.LoginInfo handed to PublicSdkManager.Instance.sdkLoginSuccess with the PYW channel. A
 * logout with code 0 calls MUserService.Instance.SdkLoginOut.
 */
using UnityEngine;
using Egametang.Config;

//同游Sdk回调解析类（挂载）
public class pywCallbackMessage : MonoBehaviour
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

    //跳出SDK主界面首次回调
    public const string CALLBACKTYPE_LeavePlatform = "LeavePlatform";

    //实名注册回调
    public const string CALLBACKTYPE_RealNameRegister = "RealNameRegister";

    //防沉迷查询回调
    public const string CALLBACKTYPE_AntiAddictionQuery = "AntiAddictionQuery";

    ///<summary>SDK回调方法以json数据的形式发起消息</summary>
    ///<param name="jsonstr">Sdk传来的json字符串</param>
    public void OnPywSdkCallback(string jsonstr)
    {
        DebugLog("pywCallbackMessage - OnPywSdkCallback message: jsonstr=" + jsonstr);

        // callbackType and code are read for every message. A missing key or a mismatched JSON
        // type makes the cast throw before the switch.
        JsonData jsonData = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jsonData["callbackType"];
        int code = (int)jsonData["code"];

        // Types with no case, such as DebugInfo, FloatMenu or RealNameRegister, are ignored.
        switch (callbackType)
        {
            case CALLBACKTYPE_LoginSuccess:
                // data0 is the user id, data1 the auth string and data2 the channel string.
                string uid = (string)jsonData["data0"];
                string auths = (string)jsonData["data1"];
                string channel = (string)jsonData["data2"];
                DebugLog("uid:" + uid + "token:" + auths + "tokenSecret:" + channel);
                //处理登录结果
                OnLoginResult(code, uid, auths, channel);
                break;
            case CALLBACKTYPE_Login:

                break;
            case CALLBACKTYPE_Logout:
                // Named msg1 because the Pay section below declares msg in a nested block, and C#
                // does not allow the same name in an enclosing scope.
                string msg1 = (string)jsonData["data"];
                OnLogoutResult(code, msg1);
                break;
            case CALLBACKTYPE_Pay:
                {
                    string msg = (string)jsonData["data"];
                    OnPayCallback(code, msg);
                    break;
                }
            case CALLBACKTYPE_LeavePlatform:
                break;
        }
    }

    private void OnLoginResult(int code, string uid, string uName, string tokenSecret)
    {
        DebugLog(string.Format("PywCallbackMessage - OnLoginResult: code={0}, uid={1}, token={2},tokenSecret={3}", code, uid, uName, tokenSecret));
        // Unlike the logout and pay handlers, login success here is code 1. Nothing is sent when
        // no listener is attached to sdkLoginSuccess.
        if (code == 1)
        {
            if (PublicSdkManager.Instance.sdkLoginSuccess != null)
            {
                GameEvent.LoginInfo li = new GameEvent.LoginInfo();
                li.uin = uid;
                // The channel string goes into sessionId and the auth string into nickName.
                li.sessionId = tokenSecret;
                li.nickName = uName;
                DebugLog(string.Format("PywCallbackMessage - LoginInfo: li.loginUID={0}, li.sessionID={1}", li.uin, li.sessionId));
                PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.PYW, li);
                DebugLog("PywCallbackMessage-sdkLoginSuccess over");
            }
        }
    }

    private void OnLogoutResult(int code, string msg)
    {
        DebugLog(string.Format("PywCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        // Only code 0 ends the game session.
        if (code == 0)
        {
            MUserService.Instance.SdkLoginOut();
        }
    }

    private void OnPayCallback(int code, string payData)
    {
        DebugLog(string.Format("PywCallbackMessage - OnPayCallback: code={0}, payData={1}", code, payData));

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
