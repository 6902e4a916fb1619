/*
 * Wraps the Java class com.qbao.sdk.api.GamePayUnity behind a lazily created singleton and calls
 * its static init, pay and exit methods. Each method looks up the current Unity activity and posts
 * the Java call to the Android UI thread with runOnUiThread. The C# call therefore returns before
 * the SDK has run. Where callback names are passed, results come back later as a message to the
 * named object and method.
 */
using UnityEngine;

public class QbaoPayAndroid
{

    /// <summary>
    /// Result codes as integers. Callers compare them, as text, with the code the SDK sends back,
    /// so 1 means success.
    /// </summary>
    public class LoginResult
    {
        public const int NONE = 0;
        public const int SUCCESS = 1;
        public const int FAILED = 2;
        public const int CANCELED = 3;
    }

    public class PayResult
    {
        public const int NONE = 0;
        public const int SUCCESS = 1;
        public const int FAILED = 2;
        public const int CANCELLED = 3;
    }

    private static QbaoPayAndroid _instance;

    /// <summary>
    /// Created on first access and returned unchanged on every later access.
    /// </summary>
    public static QbaoPayAndroid Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QbaoPayAndroid();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Handle to the SDK's Java class. It is shared by every method below and created together with
    /// the instance.
    /// </summary>
    private AndroidJavaClass klass = new AndroidJavaClass("com.qbao.sdk.api.GamePayUnity");

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="appCode">应用编号</param>
    /// <param name="loginNo">登录流水号</param>
    /// <param name="gameObject">回调对象名称</param>
    /// <param name="runtimeScriptMethod">回调方法名称</param>
    public void InitializeApp(string appCode, string loginNo ,string gameObject, string runtimeScriptMethod)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
       	
         // The SDK call runs later on the Android UI thread, not on Unity's thread. The lambda
         // captures curActivity and the arguments so they are still available when it runs.
         curActivity.Call("runOnUiThread",new AndroidJavaRunnable(()=>
		 {
		 	klass.CallStatic("initSDK", curActivity, appCode,loginNo, gameObject, runtimeScriptMethod);
         })); 
    }


    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="payInfo">支付信息</param>
    /// <param name="gameObject">回调对象名称</param>
    /// <param name="runtimeScriptMethod">回调方法名称</param>
    public void pay(string payInfo, string gameObject, string runtimeScriptMethod)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
       	
         curActivity.Call("runOnUiThread",new AndroidJavaRunnable(()=>
		 {
		 	// Passes payInfo through unchanged. gameObject and runtimeScriptMethod name the
		 	// callback object and method for the reply.
		 	klass.CallStatic("pay", curActivity, payInfo, gameObject, runtimeScriptMethod);
         }));        
    }


    ///<summary>参数适合下载模式游戏退出时弹出退出界面</summary>
    /// <param name="gameObject">回调对象名称</param>
    /// <param name="runtimeScriptMethod">回调方法名称</param>

    public void ExitWithUI(string gameObject, string runtimeScriptMethod)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

       	
         curActivity.Call("runOnUiThread",new AndroidJavaRunnable(()=>
		 {
		 	// Unlike Exit, this passes the activity and the callback names, so the SDK has a
		 	// target to report back to.
		 	klass.CallStatic("exit", curActivity, gameObject, runtimeScriptMethod);
         }));
    }

    public void Exit()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
       	
         curActivity.Call("runOnUiThread",new AndroidJavaRunnable(()=>
		 {
		 	// exitApp takes no arguments; the activity is fetched only to reach the UI thread.
		 	klass.CallStatic("exitApp");
         }));
    }


}
