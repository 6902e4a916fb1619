/*
 * Receives the platform SDK's replies as JSON strings and routes them by their callbackType field.
 * A LoginSuccess reply sends a user-info request back through SdkConectorSZJF. A Login reply
 * carries three data fields that, on code 1001, become a GameEvent.LoginInfo for
 * PublicSdkManager's login handler. A Logout reply with code 0 signs the user out through
 * MUserService, and Pay replies are compared against PayResultErrorTips. The nested enums hold the
 * numeric codes these checks use, with separate numbering for each reply type.
 */
using UnityEngine;

public class szjfCallbackMessage : MonoBehaviour {

    public const string CALLBACKTYPE_Login = "Login";
    public const string CALLBACKTYPE_LoginSuccess = "LoginSuccess";
    public const string CALLBACKTYPE_Logout = "Logout";
    public const string CALLBACKTYPE_FloatMenu = "FloatMenu";
    public const string CALLBACKTYPE_UserCenter = "UserCenter";
    public const string CALLBACKTYPE_EnterUI = "EnterUI";
    public const string CALLBACKTYPE_Pay = "Pay";
    public const string CALLBACKTYPE_DebugInfo = "DebugInfo";
    public const string CALLBACKTYPE_LeavePlatform = "LeavePlatform";
    public const string CALLBACKTYPE_RealNameRegister = "RealNameRegister";
    public const string CALLBACKTYPE_AntiAddictionQuery = "AntiAddictionQuery";
	/// <summary>
    /// Sdks the callback.
    /// </summary>
    /// <param name="jsonstr">Jsonstr.</param>
    public void OnSzjfSdkCallback(string jsonstr)
    {
        DebugLog("szjfCallbackMessage - OnSzjfSdkCallback message: jsonstr=" + jsonstr);

        // callbackType must be a JSON string and code a JSON integer for the casts below to
        // succeed; code is read for every reply, even for types that ignore it.
        JsonData jd = JsonMapper.ToObject(jsonstr);

        string callbackType = (string)jd["callbackType"];
        int code = (int)jd["code"];

        switch (callbackType)
        {
            //在进CallbackType_LoginSuccess之前先发送CallbackType_Login来处理登录错误或登录成功的问题 
            case CALLBACKTYPE_LoginSuccess:
                {
                    // Only asks for user details; the account data itself is read in the Login
                    // case.
                    SdkConectorSZJF.GetUserInfo();
                    break;
                }
            //登录成功之回调
            case CALLBACKTYPE_Login:
                {
                    var uType = (string)jd["data0"];
                    var uid = (string)jd["data1"];
                    var token = (string)jd["data2"];

                    DebugLog("uid:" + uType + "token:" + uid + "tokenSecret:" + token);
                    // Arguments bind by position, so data0 fills OnLoginResult's uid parameter,
                    // data1 its token and data2 its tokenSecret.
                    OnLoginResult(code, uType, uid, token);
                    break;
                }
            //退出账号之回调
            case CALLBACKTYPE_Logout:
                {
                    // Logout and Pay replies carry a single data string instead of the numbered
                    // data0 to data2 fields.
                    string msg = (string)jd["data"];
                    OnLogoutResult(code, msg);
                    break;
                }
            //支付后回调
            case CALLBACKTYPE_Pay:
                {
                    string payData = (string)jd["data"];
                    OnPayCallback(code, payData);
                    break;
                }
            //离开平台SDK回调
            case CALLBACKTYPE_LeavePlatform:
                {
                    // LeavePlatform, and any callbackType not listed here, such as DebugInfo,
                    // leaves the switch without effect.
                    break;
                }
        };

    }

    //登录回调
    void OnLoginResult(int code, string uid, string token, string tokenSecret)
    {
        DebugLog(string.Format("szjfCallbackMessage - OnLoginResult: code={0}, uid={1}, token={2},tokenSecret={3}", code, uid, token, tokenSecret));

        //登录成功
        if (code == (int)LoginResultErrorTips.LOGIN_SUCCESS)
        {
            // Only code 1001 gets this far, and the login goes on only when a handler is assigned;
            // 1002 to 1004 and any other code are dropped.
            if (PublicSdkManager.Instance.sdkLoginSuccess != null)
            {
                // Traced from the JSON, uin gets data1, sessionId gets data2 and nickName gets
                // data0.
                var li = new GameEvent.LoginInfo();
                li.uin = token;//to be pkg.tgw_login_init user name at sservice. and pkg.login_req.oid
                li.sessionId = tokenSecret;//to be pkg.login_req.sid. only for user request
                li.nickName = uid;//to be pkg.tgw_login_init unionid, username

                DebugLog(string.Format("szjfCallbackMessage - LoginInfo: li.loginUID={0}, li.sessionID={1}", li.uin, li.sessionId));
                PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.SZJF, li);
                DebugLog("szjfCallbackMessage-sdkLoginSuccess over");
            }
        }
    }

    //退出账号之回调
    void OnLogoutResult(int code, string msg)
    {
        DebugLog(string.Format("szjfCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));

        //成功退出账号
        if (code == (int)LogoutAccountResultErrorTips.LOGIN_SUCCESS)
        {
            // Code 0, which this enum names LOGIN_SUCCESS, is the only logout code acted on; codes
            // 1 to 3 leave the session as it is.
            MUserService.Instance.SdkLoginOut();
        }
    }

    /// <summary>
    /// Only codes 0 and 1 are compared, so cancel (2) and pending (3) match neither branch.
    /// </summary>
    void OnPayCallback(int code, string payData)
    {
        DebugLog(string.Format("szjfCallbackMessage - OnPayCallback: code={0}, payData={1}", code, payData));

        //支付成功
        if (code == (int)PayResultErrorTips.PAY_SUCCESS)
        {
        }
        //支付失败
        else if (code == (int)PayResultErrorTips.PAY_FAILURE)
        {
        }
    }

    /// <summary>
    /// 支付结果回调错误信息返回（0:支付成功 1:支付失败  2:支付取消 3:支付结果待确认）。
    /// </summary>
    public enum PayResultErrorTips
    {
        /// <summary>
        /// Pay codes start at 0 while login codes start at 1001, so the same number means different
        /// things for each callback type.
        /// </summary>
        PAY_SUCCESS = 0,
        PAY_FAILURE = 1,
        PAY_CANCEL = 2,
        PAY_UNKNOWN = 3
    }

    /// <summary>
    /// 登录账号之回调
    /// </summary>
    public enum LoginResultErrorTips
    {
        /** 登录成功 */
        LOGIN_SUCCESS = 1001,
        /** 登录失败 */
        LOGIN_FAIL = 1002,
        /** 登录取消 */
        LOGIN_CANCEL = 1003,
        /** 登录超时 */
        LOGIN_TIMEOUT = 1004
    }

    /// <summary>
    /// 退出账号之回息错误信
    /// </summary>
    public enum LogoutAccountResultErrorTips
    {
        /** 账号切换成功  */
        LOGIN_SUCCESS = 0,
        /** 账号切换失败 */
        LOGIN_FAIL = 1,
        /** 账号切换取消 */
        LOGIN_CANCEL = 2,
        /** 账号切换超时 */
        LOGIN_TIMEOUT = 3
    }

    void DebugLog(string log)
    {
    }
}
