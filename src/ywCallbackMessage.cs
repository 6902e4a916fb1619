/*
 * Receives SDK replies as a JSON string in OnYwSdkCallback, reads callbackType and code, and
 * dispatches LoginSuccess, Logout and Pay. Login success here is code 1, not 0, and hands a
 * LoginInfo holding only the token to sdkLoginSuccess with the YW channel. The logout code chooses
 * between a quit confirmation, an immediate quit or nothing. The Login and LeavePlatform cases do
 * nothing, and the other declared types match no case.
 */
using UnityEngine;
using LitJson;

/// SDK回调接收
/// </summary>
public class ywCallbackMessage : MonoBehaviour 
{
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
    /// 平台SDK回调接收
    /// jsonstr格式
    /// 0 - callbackType:回调类型
    /// 1 - code:执行回调的错误码
    /// 2 - data0
    /// 3 - data1
    /// 4 - data2
    /// </summary>
    /// <param name="jsonstr"></param>
    public void OnYwSdkCallback(string jsonstr)
    {
        // Only the arrival is logged, not the payload, which for LoginSuccess holds the token
        // secret.
        DebugLog("ywCallbackMessage - OnPywSdkCallback message received");
        JsonData data = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)data["callbackType"];
        // code must be a JSON integer. LitJson's cast throws otherwise, and a missing key also
        // throws.
        int code = (int)data["code"];
        switch (callbackType)
        {
			case CALLBACKTYPE_LoginSuccess:
                {
                    // A LoginSuccess reply carries the token secret in "data".
                    string tokenSecret = (string)data["data"];	
					DebugLog("tokenSecret received");
					OnLoginResult(code, tokenSecret);
                }
                break;
            case CALLBACKTYPE_Login:
                break;
            case CALLBACKTYPE_Logout:
                {
                    string Data = (string)data["data"];
                    OnLogoutResult(code, Data);
                }
                break;

            case CALLBACKTYPE_Pay:
                {
                    string payResult = (string)data["data"];
                    OnPayCallback(code, payResult);
                }
                break;
            case CALLBACKTYPE_LeavePlatform://添加离开SDK的回调，在执行退出游戏操作
                break;
        }
    }

	private void OnLoginResult(int code, string tokenSecret) {
		DebugLog(string.Format("ywCallbackMessage - OnLoginResult: code={0}", code));
		//code == 1返回登陆成功，code == 0, code == 2都返回登陆失败
        if (code == 1 && PublicSdkManager.Instance.sdkLoginSuccess != null) {
            // Only sessionId is filled, because this callback brings no user id or name.
            GameEvent.LoginInfo li = new GameEvent.LoginInfo();
            li.sessionId = tokenSecret;			
			DebugLog("ywCallbackMessage - LoginInfo created");
			PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.YW, li);
			DebugLog("ywCallbackMessage-sdkLoginSuccess over");
        }

	}

    private void OnLogoutResult(int code, string msg) {
        // Code 0 shows a quit confirmation whose confirm action is QuitApp, and code 1 quits at
        // once. Code 2 and any other value do nothing beyond this log.
        DebugLog(string.Format("ywCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        if (code == 0) {
            //有度（海外渠道）sdk，退出游戏回调
            UIFactory.Instance.AlertQuitConfirmInfo(Txt.GetString("QuitTip0"), Txt.GetString("QuitTip1"), null, null, QuitApp);
        }
        else if( code == 1 )
        {
            //有度（海外渠道）sdk，切换账号是游戏不需要更新，退出游戏
            QuitApp();
        }
        else if (code == 2)
        {
            //游戏暂停，禁止操作
        }
    }

	/// <summary>
	/// Serves both as the confirm delegate for the code-0 dialog and as the direct quit for code 1,
	/// forwarding to UserConfig.QuitApp.
	/// </summary>
	public void QuitApp ()
	{
        UserConfig.QuitApp();
    }

    private void OnPayCallback(int code, string payData) {
        DebugLog(string.Format("ywCallbackMessage - OnPayCallback: code={0}, payData={1}", code, payData));
        if (code == 0) {
            //禁止操作商品
        }
        else if (code == 1) {
        }
        
    }

    void DebugLog(string log) {
        OutLog.LogFile(log);
    }
}
