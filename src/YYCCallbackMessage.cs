using UnityEngine;
using LitJson;

/// SDK回调接收﻿
/// </summary>
public class YYCCallbackMessage : MonoBehaviour 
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
    public void OnYYCGameSdkCallback(string jsonstr) {
        DebugLog("YYCCallbackMessage - message: jsonstr=" + jsonstr);
        JsonData data = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)data["callbackType"];
        int code = (int)data["code"];
        switch(callbackType) {
            case CALLBACKTYPE_Login:
                {
                    string uid = (string)data["data0"];
                    string token = (string)data["data1"];
                    OnLoginResult(code, uid, token);
                }
                break;
            case CALLBACKTYPE_UserCenter:
                {
                    string uid = (string)data["data0"];
                    string token = (string)data["data1"];
                    OnCenterResult(code, uid, token);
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

    private void OnLoginResult(int code, string uid, string token) {
        DebugLog(string.Format("YYCCallbackMessage - OnLoginResult: code={0}, uid={1}", code, uid));
        if (code == 0 && PublicSdkManager.Instance.sdkLoginSuccess != null) {
            GameEvent.LoginInfo li = new GameEvent.LoginInfo();
            li.nickName = uid;
            li.sessionId = token;
			DebugLog(string.Format("YYCCallbackMessage - LoginInfo: li.loginUID={0}", li.nickName));
            PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.YYC, li);
        }
    }

    private void OnCenterResult(int code, string uid, string token) {
        DebugLog(string.Format("YYCCallbackMessage - OnLoginResult: code={0}, uid={1}", code, uid));
        if (code == 0) {
            OnLoginResult(code, uid, token);
        }
    }

    private void OnPayCallback(int code, string payData) {
        DebugLog(string.Format("YYCCallbackMessage - OnPayCallback: code={0}, payData={1}", code, payData));
        if (code == 0) {
        }
    }

    void DebugLog(string log) {
        OutLog.LogFile(log);
    }
}
