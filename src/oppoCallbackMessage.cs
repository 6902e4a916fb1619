/*
 * Receives OPPO SDK callbacks as JSON strings, reads their callbackType and code fields, and
 * routes login, logout and pay results to handlers. A successful login becomes a LoginInfo that is
 * passed to PublicSdkManager's sdkLoginSuccess delegate. A successful logout calls
 * MUserService.SdkLoginOut, and pay results are only logged. SdkConectorOppo.Init adds this
 * component to a new GameObject on Android.
 */
using UnityEngine;
using GameEvent;


/// <summary>
/// oppo 回调normal
/// </summary>
public class oppoCallbackMessage : MonoBehaviour
{
    /// <summary>
    /// Of these type names, only Login, Logout, Pay and LeavePlatform are matched in
    /// OnOppoSdkCallback; any other type reaches the default case and is dropped.
    /// </summary>
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_Login = "Login";
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_LoginSuccess = "LoginSuccess";
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_Logout = "Logout";
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_FloatMenu = "FloatMenu";
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_UserCenter = "UserCenter";
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_EnterUI = "EnterUI";
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_Pay = "Pay";
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_DebugInfo = "DebugInfo";
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_LeavePlatform = "LeavePlatform";
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_RealNameRegister = "RealNameRegister";
    [ System.NonSerializedAttribute]
    public const string CALLBACKTYPE_AntiAddictionQuery = "AntiAddictionQuery";

    public oppoCallbackMessage()
    {
    }

    /// <summary>
    /// Receives the SDK callback as a JSON string and dispatches it by callbackType.
    /// </summary>
    /// <param name="jsonstr">Callback JSON.</param>
    public void OnOppoSdkCallback(string jsonstr)
    {
        DebugLog("oppoCallbackMessage - OnoppoSdkCallback message: jsonstr=" + jsonstr);
        // callbackType and code are read before the switch for every message, so each payload must
        // carry both fields whatever its type; code is cast to int.
        JsonData data = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)data["callbackType"];
        int code = (int)data["code"];
        switch (callbackType)
        {
            case CALLBACKTYPE_Login:
                {
                    // Login payloads carry three positional strings: data0 is the uid, data1 the
                    // token and data2 the ssoid; the token is kept out of the log.
                    string uid = (string)data["data0"];
                    string token = (string)data["data1"];
                    string ssoid = (string)data["data2"];
                    DebugLog("uid:" + uid + "ssoid:" + ssoid);
                    OnLoginResult(code, uid, token, ssoid);
                    break;
                }
            case CALLBACKTYPE_Logout:
                {
                    // Logout and pay payloads each carry a single string field named data.
                    string msg = (string)data["data"];
                    OnLogoutResult(code, msg);
                    break;
                }
            case CALLBACKTYPE_Pay:
                {
                    string payData = (string)data["data"];
                    OnPayCallback(code, payData);
                    break;
                }
            // LeavePlatform is matched but, like unknown types, has no effect.
            case CALLBACKTYPE_LeavePlatform:
                {
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Call on login result.
    /// When code is 1, the login info is filled from token, ssoid and uid.
    /// </summary>
    /// <param name="code">Code.</param>
    void OnLoginResult(int code, string uid, string token, string ssoid)
    {
        DebugLog(string.Format("oppoCallbackMessage - OnLoginResult: code={0}, uid={1}, ssoid={2}", code, uid, ssoid));
        // Login success is code 1, while OnLogoutResult treats code 0 as success; any other login
        // code is logged and produces no callback.
        if (code == 1)
        {
            if (PublicSdkManager.Instance.sdkLoginSuccess != null)
            {
                // Fields are remapped: the token goes into uin, the ssoid into sessionId and the
                // uid into nickName, and the result is tagged with the OPPO channel.
                LoginInfo li = new LoginInfo();
                li.uin = token;
                li.sessionId = ssoid;
                li.nickName = uid;
                DebugLog(string.Format("oppoCallbackMessage - LoginInfo: li.sessionID={0}", li.sessionId));
                PublicSdkManager.Instance.sdkLoginSuccess(UIPropties.VersionChannel.OPPO, li);
                DebugLog("oppoCallbackMessage-sdkLoginSuccess over");
            }
        }
    }

    /// <summary>
    /// 登出回调
    /// </summary>
    /// <param name="code">Code.</param>
    /// <param name="msg">Message.</param>
    void OnLogoutResult(int code, string msg)
    {
        DebugLog(string.Format("oppoCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        if (code == 0)
        {
            // Only code 0 ends the local session; other codes are logged and otherwise ignored.
            MUserService.Instance.SdkLoginOut();
        }
    }

    /// <param name="code">Code.</param>
    /// <param name="payData">Pay data.</param>
    void OnPayCallback(int code, string payData)
    {
        // Pay results are only logged here; nothing is granted or confirmed from this callback.
        DebugLog(string.Format("oppoCallbackMessage - OnPayCallback: code={0}, payData={1}", code, payData));
    }

    void DebugLog(string log)
    {
        OutLog.LogFile(log);
    }
}
