using UnityEngine;

///<summary>PPS SDK,Android/Unity3D</summary>
public class PPSGameSdk : MonoBehaviour
{
    private static void callSdkApi(string apiName, params object[] args)
    {
       print("pps - " + "PPSGameSdk Call " + apiName);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(apiName, args);
    }

    private static void log(string msg)
    {
        print(msg);
    }

    private const string SDK_JAVA_CLASS = "com.Rennoria.Skill.pps.UnityPlayerProxyActivity";

    public static void login()
    {
        print("ppsdk login");
        #if UNITY_ANDROID && !UNITY_EDITOR
        callSdkApi("Login");
        #endif
    }

    public static void logout()
    {
        #if UNITY_ANDROID && !UNITY_EDITOR
        callSdkApi("LogoutPPS");
        #endif
    }
    public static void ExitSDK()
    {
        #if UNITY_ANDROID && !UNITY_EDITOR
        callSdkApi("LogoutPPS");
        #endif
    }

    public static void pay(int price, string roleId, string serverId, string userData)
    {
        #if UNITY_ANDROID && !UNITY_EDITOR
        callSdkApi("Payment1", price, roleId, serverId, userData);
        #endif
    }

    public static void ChangeAccount()
    {
        #if UNITY_ANDROID && !UNITY_EDITOR
        callSdkApi("ChangeAccount");
        #endif
    }

    public static void AccountCenter()
    {
        #if UNITY_ANDROID && !UNITY_EDITOR
        callSdkApi("AccountCenter");
        #endif
    }

    public static void CreateRole()
    {
        #if UNITY_ANDROID && !UNITY_EDITOR
        callSdkApi("CreateRole");
        #endif
    }

    public static void EnterGame()
    {
        #if UNITY_ANDROID && !UNITY_EDITOR
        callSdkApi("EnterGame");
        #endif
    }
}
