/*
 * Receives Qihu360 SDK callbacks as JSON strings, switches on callbackType and passes the integer
 * code plus that type's data fields to one handler per type. Login data arrives already split into
 * data0 and data1. Logout and pay each carry a single data field, read only inside their own case.
 * A successful login becomes a GameEvent.LoginInfo sent to
 * PublicSdkManager.Instance.sdkLoginSuccess with the U360 channel. A successful logout calls
 * MUserService.Instance.SdkLoginOut.
 */
using UnityEngine;
using Egametang.Config;

//Qihu360回调解析类（挂载）
public class Qihu360CallbackMessage : MonoBehaviour
{
    //登录成功回调
    public const string CALLBACKTYPE_Login = "Login";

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
    public void OnQiHu360SdkCallback(string jsonstr)
    {
        DebugLog("Qihu360CallbackMessage - OnQihu360GameSdkCallback message: jsonstr=" + jsonstr);

        // Only callbackType and code are read for every message. A missing key or a mismatched
        // JSON type makes the cast throw before the switch.
        JsonData jsonData = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jsonData["callbackType"];
        int code = (int)jsonData["code"];

        // Types with no case, including RealNameRegister, AntiAddictionQuery and DebugInfo, fall
        // through the switch and are ignored.
        switch (callbackType)
        {
            case CALLBACKTYPE_Login:
                //这里由于安卓端已经直接解析S字符串，所以可以不用Split
                string uid = (string)jsonData["data0"];
                // data0 holds the user id and data1 the token, both read as strings.
                string token = (string)jsonData["data1"];

                //处理登录结果
                OnLoginResult(code, uid, token);

                break;
            case CALLBACKTYPE_Logout:
                string msg = (string)jsonData["data"];
                OnLogoutResult(code, msg);
                break;
            case CALLBACKTYPE_Pay:
                {
                    // The braces give data its own scope, separate from the names declared in the
                    // other switch sections.
                    string data = (string)jsonData["data"];
                    OnPayCallback(code, data);
                    break;
                }
            case CALLBACKTYPE_LeavePlatform:
                break;

        }
    }

    private void OnLoginResult(int code, string uid, string token)
    {
        DebugLog(string.Format("Qihu360CallbackMessage - OnLoginResult: code={0}, uid={1}, token={2}", code, uid, token));

        // Code 0 is success and other codes are ignored. Nothing is sent when no listener is
        // attached to sdkLoginSuccess.
        if (code == 0)
        {
            if (PublicSdkManager.Instance.sdkLoginSuccess != null)
            {
                GameEvent.LoginInfo li = new GameEvent.LoginInfo();
                // The uid goes into nickName and the token into sessionId. uin keeps its default,
                // so consumers of this channel find the user id in nickName.
                li.nickName = uid;
                li.sessionId = token;
                DebugLog(string.Format("Qihu360CallbackMessage - LoginInfo: li.loginUID={0}, li.sessionID={1}", li.nickName, li.sessionId));
                PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.U360, li);
                DebugLog("Qihu360CallbackMessage-sdkLoginSuccess over");
            }
        }
    }

    private void OnLogoutResult(int code, string msg)
    {
        DebugLog(string.Format("Qihu360CallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        // Only code 0 ends the game session.
        if (code == 0)
        {
            MUserService.Instance.SdkLoginOut();
        }
    }

    private void OnPayCallback(int code, string payData)
    {
        DebugLog(string.Format("Qihu360CallbackMessage - OnPayCallback: code={0}, payData={1}", code, payData));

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
