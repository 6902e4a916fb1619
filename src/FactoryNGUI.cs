using UnityEngine;

/// <summary>
/// The older UI factory of the HTTP-era scripts. Its tips, alerts and wait bar go through
/// UIFactory; it keeps the cameras, fonts, float root and the screen fade. The native bridges
/// (SDK calls, SMS pay) only work on Android/iPhone and do nothing elsewhere.
/// </summary>
public class FactoryNGUI : MonoBehaviour
{
    private static FactoryNGUI mInstance;

    public Camera uiCamera;
    public Camera floatCamera;
    /// <summary>
    /// Full-screen sprite used for fades.
    /// </summary>
    public UISprite fadeOutPanel;
    public UIFont fontTitle;
    public UIFont[] fontNums;
    public GameObject goFloatRoot;

    /// <summary>
    /// The factory component; made on a new object under the UI root the first time it is asked for.
    /// </summary>
    public static FactoryNGUI GetInstance()
    {
        if (mInstance == null)
        {
            GameObject go = new GameObject("FactoryNGUI");
            if (UIFactory.Instance != null && UIFactory.Instance.UIRoot != null)
            {
                MNGUITools.AddChild(UIFactory.Instance.UIRoot, go);
            }
            mInstance = go.AddComponent<FactoryNGUI>();
        }
        return mInstance;
    }

    void Awake()
    {
        mInstance = this;
        if (UIFactory.Instance != null)
        {
            if (uiCamera == null) uiCamera = UIFactory.Instance.CameraUINormal;
            if (floatCamera == null) floatCamera = uiCamera;
        }
        if (fadeOutPanel == null)
        {
            GameObject go = new GameObject("fadeOutPanel");
            MNGUITools.AddChild(gameObject, go);
            fadeOutPanel = go.AddComponent<UISprite>();
            fadeOutPanel.color = Color.black;
            go.SetActive(false);
        }
    }

    #region 文字

    public static string GetString(string key)
    {
        return Txt.GetString(key);
    }

    public static string GetErrorString(string key)
    {
        return Txt.GetErrorString(key);
    }

    public static UIFont FontTitle
    {
        get { return GetInstance().fontTitle; }
    }

    /// <summary>
    /// Number font by style index; null when the font is not set.
    /// </summary>
    public static UIFont GetFontNums(int index)
    {
        UIFont[] fonts = GetInstance().fontNums;
        if (fonts == null || index < 0 || index >= fonts.Length) return null;
        return fonts[index];
    }

    public static void SetNumsText(UILabel label, string s)
    {
        if (label != null) label.text = s;
    }

    /// <summary>
    /// Parent of the battle HP bars and damage numbers.
    /// </summary>
    public static GameObject FloatRoot
    {
        get
        {
            FactoryNGUI f = GetInstance();
            if (f.goFloatRoot == null)
            {
                f.goFloatRoot = new GameObject("FloatRoot");
                MNGUITools.AddChild(f.gameObject, f.goFloatRoot);
            }
            return f.goFloatRoot;
        }
    }

    #endregion

    #region 提示

    public static void ShowFloatTip(string s)
    {
        UIFactory.Instance.FloatTip(s, false);
    }

    public static void ShowFloatTipByKey(string key)
    {
        UIFactory.Instance.FloatTip(key, true);
    }

    public static void ShowOKTip(string key)
    {
        UIFactory.Instance.FloatTipOk(key, true);
    }

    public static void ShowErrorTip(string key)
    {
        UIFactory.Instance.FloatTipError(key, true);
    }

    public static void ShowFloatNumsTip(string s)
    {
        ShowFloatNumsTip(s, false);
    }

    /// <summary>
    /// A gain (gold +5...) rising over the screen; isDelay queues it after the tips before it.
    /// </summary>
    public static void ShowFloatNumsTip(string s, bool isDelay)
    {
        UIFactory.Instance.FloatTweenTxt(s);
    }

    public static void AddMsgError(string s)
    {
        MDebug.LogError(s);
    }

    /// <summary>
    /// Message box; receiver is not called back.
    /// </summary>
    public static void Alert(GameObject receiver, string sTitle, string sMsg)
    {
        UIFactory.Instance.AlertInfo(sTitle, sMsg);
    }

    public static void AlertLong(GameObject receiver, string sTitle, string sMsg)
    {
        UIFactory.Instance.AlertInfo(sTitle, sMsg);
    }

    /// <summary>
    /// OK / cancel box; OK sends "AlertConfirm" to receiver.
    /// </summary>
    public static void AlertConfirm(GameObject receiver, string sTitle, string sMsg)
    {
        UIFactory.Instance.AlertConfirmInfo(sTitle, sMsg, null, null, delegate ()
        {
            if (receiver != null)
            {
                receiver.SendMessage("AlertConfirm", SendMessageOptions.DontRequireReceiver);
            }
        });
    }

    public static void ShowWaitBar(string sTip, bool isShowBG)
    {
        UIFactory.Instance.ShowWaitBarBase(sTip, isShowBG, false, false, 0f);
    }

    public static void HiddenWaitBar()
    {
        UIFactory.Instance.HiddenWaitBar();
    }

    #endregion

    #region 淡入淡出

    public static void FadeIn()
    {
        FadeIn(null, 0.5f, Color.black);
    }

    /// <summary>
    /// The black screen fades away over duration, then "FadeInCompleted" is sent to target.
    /// </summary>
    public static void FadeIn(MonoBehaviour target, float duration, Color color)
    {
        Fade(target, duration, color, 1f, 0f, "FadeInCompleted");
    }

    public static void FadeOut(MonoBehaviour target)
    {
        FadeOut(target, 0.5f, Color.black);
    }

    /// <summary>
    /// The screen fades to color over duration, then "FadeOutCompelted" is sent to target.
    /// </summary>
    public static void FadeOut(MonoBehaviour target, float duration, Color color)
    {
        Fade(target, duration, color, 0f, 1f, "FadeOutCompelted");
    }

    static void Fade(MonoBehaviour target, float duration, Color color, float from, float to, string sCompleted)
    {
        UISprite sprite = GetInstance().fadeOutPanel;
        GameObject go = sprite.gameObject;
        UIFactory.ClearTweenAlpha(go);
        go.SetActive(true);
        color.a = from;
        sprite.color = color;
        TweenAlpha ta = TweenAlpha.Begin(go, duration, to);
        ta.from = from;
        ta.AddOnFinished(new EventDelegate(delegate ()
        {
            // A faded-in screen is clear again, so the overlay goes away.
            if (to <= 0f) go.SetActive(false);
            if (target != null)
            {
                target.SendMessage(sCompleted, SendMessageOptions.DontRequireReceiver);
            }
        }));
    }

    public static void ClearFade()
    {
        GameObject go = GetInstance().fadeOutPanel.gameObject;
        UIFactory.ClearTweenAlpha(go);
        go.SetActive(false);
    }

    #endregion

    #region 平台接口

    static bool IsNativePlatform
    {
        get
        {
            return Application.platform == RuntimePlatform.Android
                || Application.platform == RuntimePlatform.IPhonePlayer;
        }
    }

    /// <summary>
    /// Calls an SDK function of the native shell; nothing happens off Android/iPhone.
    /// </summary>
    public static void CallNativeFunction(string sFunction, params object[] args)
    {
        if (!IsNativePlatform)
        {
            MDebug.Log("CallNativeFunction skipped: " + sFunction);
            return;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(sFunction, args);
    }

    public static void OpenURLInBrowser(string url)
    {
        Application.OpenURL(url);
    }

    /// <summary>
    /// Sends a pay SMS; null when sent, otherwise the error text.
    /// </summary>
    public static string SendMsg(string sNumber, string sText)
    {
        if (!IsNativePlatform)
        {
            return "SMS is not available on this platform";
        }
        CallNativeFunction("SendMsg", sNumber, sText);
        return null;
    }

    /// <summary>
    /// China Telecom SMS pay of money yuan; only on the native shell.
    /// </summary>
    public static void PayTelcom(int money, bool isRepeat)
    {
        CallNativeFunction("PayTelcom", money.ToString(), isRepeat.ToString());
    }

    #endregion
}
