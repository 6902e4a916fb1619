/*
 * Receives SDK replies as a JSON string in OnVivoGameSdkCallback, reads callbackType and code, and
 * dispatches Login and Pay entries. A login with code 0 becomes a GameEvent.LoginInfo, which is
 * passed to PublicSdkManager's sdkLoginSuccess with the VIVO channel. LeavePlatform and any
 * unmatched type are ignored. DebugLog writes to OutLog's file.
 */
using UnityEngine;
using LitJson;

/// SDK回调接收(VIVO)
/// </summary>
public class VivoCallbackMessage : MonoBehaviour 
{
    public const string CALLBACKTYPE_Login = "Login";
    public const string CALLBACKTYPE_Logout = "Logout";
    public const string CALLBACKTYPE_FloatMenu = "FloatMenu";
    public const string CALLBACKTYPE_UserCenter = "UserCenter";
    public const string CALLBACKTYPE_EnterUI = "EnterUI";
    public const string CALLBACKTYPE_Pay = "Pay";
    public const string CALLBACKTYPE_DebugInfo = "DebugInfo";
    public const string CALLBACKTYPE_LeavePlatform = "LeavePlatform";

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
    public void OnVivoGameSdkCallback(string jsonstr) {
        DebugLog("VivoCallbackMessage - message: jsonstr=" + jsonstr);
        // LitJson's explicit casts below throw if a field is missing or holds another JSON type,
        // for example code sent as "0" rather than 0.
        JsonData data = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)data["callbackType"];
        int code = (int)data["code"];
        switch(callbackType) {
            case CALLBACKTYPE_Login:
                {
                    // A Login reply carries the user id in data0 and the token in data1.
                    string uid = (string)data["data0"];
                    string token = (string)data["data1"];
                    OnLoginResult(code, uid, token);
                }
                break;
            case CALLBACKTYPE_Pay:
                {
                    // A Pay reply is read from a field named "data", not data0.
                    string payResult = (string)data["data"];
                    OnPayCallback(code, payResult);
                }
                break;
			case CALLBACKTYPE_LeavePlatform://添加离开SDK的回调，在执行退出游戏操作
				break;
        }
    }

    private void OnLoginResult(int code, string uid, string token) {
        DebugLog(string.Format("VivoCallbackMessage - OnLoginResult: code={0}, uid={1}", code, uid));
        // Nothing happens unless code is 0 and a login handler is registered.
        if (code == 0 && PublicSdkManager.Instance.sdkLoginSuccess != null) {
            GameEvent.LoginInfo li = new GameEvent.LoginInfo();
            // The SDK user id is stored as nickName, and the token as sessionId.
            li.nickName = uid;
            li.sessionId = token;
			DebugLog(string.Format("VivoCallbackMessage - LoginInfo: li.loginUID={0}", li.nickName));
			PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.VIVO, li);
		}
	}

    private void OnLogoutResult(int code, string msg) {
        DebugLog(string.Format("VivoCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        if (code == 0) {
			// Code 0 signs the user out through MUserService, and other codes are only logged.
			MUserService.Instance.SdkLoginOut();
		}
    }

    private void OnPayCallback(int code, string payData) {
        DebugLog(string.Format("VivoCallbackMessage - OnPayCallback: code={0}, payData={1}", code, payData));
        if (code == 9000) {
        }
    }

    void DebugLog(string log) {
        OutLog.LogFile(log);
    }
}
