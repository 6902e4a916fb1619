using UnityEngine;
using LitJson;

/// SDK回调接收﻿
/// </summary>
public class YuenanCallbackMessage : MonoBehaviour 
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
    public void OnYuenanGameSdkCallback(string jsonstr)
    {
        DebugLog("YuenanCallbackMessage - message: jsonstr=" + jsonstr);
        JsonData data = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)data["callbackType"];
        int code = (int)data["code"];
        switch (callbackType)
        {
            case CALLBACKTYPE_Login:
                {
                    string uid = (string)data["data0"];
                    string name = (string)data["data1"];
                    string token = (string)data["data2"];
                    OnLoginResult(code, uid, name, token);
                }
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

    private void OnLoginResult(int code, string uid, string name, string token) {
		DebugLog(string.Format("YuenanCallbackMessage - OnLoginResult: code={0}, uid={1}, name={2}", code, uid, name));
        if (code == 0 && PublicSdkManager.Instance.sdkLoginSuccess != null) {
            GameEvent.LoginInfo li = new GameEvent.LoginInfo();
			li.uin = uid;
            li.sessionId = token;
			DebugLog(string.Format("YuenanCallbackMessage - LoginInfo: li.loginUID={0}", li.uin));
			PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.ANDROID_MOBIZ, li);
        }
    }

    private void OnLogoutResult(int code, string msg) {
		DebugLog(string.Format("YuenanCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        if (code == 0) {
			MUserService.Instance.SdkLoginOut();
        }
    }

    private void OnPayCallback(int code, string payData) {
		DebugLog(string.Format("YuenanCallbackMessage - OnPayCallback: code={0}, payData={1}", code, payData));
        if (code == 9000) {
        }
    }

    void DebugLog(string log) {
        OutLog.LogFile(log);
    }
}
