/*
 * Receives PPS SDK callbacks as JSON strings on a component. Each message is parsed into a
 * callback type, an integer result code and a data string, then routed to a private handler for
 * login, logout or pay. A successful login is packed into a GameEvent.LoginInfo and handed to
 * PublicSdkManager.Instance.sdkLoginSuccess with the PPS channel. A successful logout calls
 * MUserService.Instance.SdkLoginOut. Callback types without a case, such as FloatMenu or
 * UserCenter, are ignored.
 */
using System;
using UnityEngine;
using Egametang.Config;

//PPS Sdk回调解析类（挂载）
public class PPSCallbackMessage : MonoBehaviour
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

    ///<summary>SDK回调方法以json数据的形式发起消息</summary>
    ///<param name="jsonstr">Sdk传来的json字符串</param>
    public void OnPPSGameSdkCallback(string jsonstr)
    {
        log("PPSCallbackMessage - OnPPSGameSdkCallback message: jsonstr=" + jsonstr);

        // Every message must carry callbackType, code and data, because all three are read before
        // the switch whatever the type is. A missing key or a mismatched JSON type makes the cast
        // throw before any handler runs.
        JsonData jsonData = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jsonData["callbackType"];
        int code = (int)jsonData["code"];
        string msg = (string)jsonData["data"];

        switch (callbackType)
        {
            case CALLBACKTYPE_Login:
                // Login data is a comma-separated string of uid, timestamp and sign in that order,
                // e.g. "u1,t1,s1" gives uid "u1". Fewer than three parts throws
                // IndexOutOfRangeException.
                string[] data = msg.Split(',');

                string uid = data[0];
                string timestamp = data[1];
                string sign = data[2];

                //处理登录结果
                OnLoginResult(code, uid, timestamp, sign);

                break;
            case CALLBACKTYPE_Logout:
                OnLogoutResult(code, msg);
                break;
            case CALLBACKTYPE_Pay:
                // Named _data because all switch sections share one scope with data above. The pay
                // string holds roleId, serverId and userData, separated by commas and in that
                // order.
                string[] _data = msg.Split(',');
                string roleId = _data[0];
                string serverId = _data[1];
                string userData = _data[2];

                OnPayCallback(code, roleId, serverId, userData);
                break;
            case CALLBACKTYPE_DebugInfo:
                log(string.Format("DebugInfo: Code={0}, Msg={1}", code, msg));
                break;
            case CALLBACKTYPE_LeavePlatform:
                break;
        }
    }

    private void OnLoginResult(int code, string uid, string timestamp, string sign)
    {
        log(string.Format("PPSCallbackMessage - OnLoginResult: code={0}, msg={1}", code,uid + ";" + timestamp + ";" + sign));

        // Code 0 means success and any other code is ignored. Nothing is sent when no listener is
        // attached to sdkLoginSuccess.
        if (code == 0)
        {
            if (PublicSdkManager.Instance.sdkLoginSuccess != null)
            {
                GameEvent.LoginInfo li = new GameEvent.LoginInfo();
                li.uin              = uid;
                // The timestamp travels in sessionId and the sign in nickName, so whoever receives
                // this LoginInfo must read them from those fields.
                li.sessionId        = timestamp;
                li.nickName         = sign;
                log(string.Format("LoginInfo: li.loginUID={0}, li.sessionID={1}, li.nickName={2}", li.uin, li.sessionId, li.nickName));
                PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.PPS, li);
            }
        }
    }

    private void OnLogoutResult(int code, string msg)
    {
        log(string.Format("PPSCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        // Only code 0 logs the user out of the game; other codes change nothing.
        if (code == 0)
        {
            MUserService.Instance.SdkLoginOut();
        }
    }

    private void OnPayCallback(int code, string roleId, string serverId, string userData)
    {
        log(string.Format("UCCallbackMessage - OnPayCallback: code={0}", code));

        if (code == 0)
        {
            //支付成功
        }
        else if (code == 1)
        {
            //支付失败
        }
    }



    private void log(string msg)
    {
    }

}
