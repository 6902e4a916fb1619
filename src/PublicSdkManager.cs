using UnityEngine;

/// <summary>
/// The channel-SDK front the game talks to (init, login, account switch, player centre, pay).
/// The SdkConector* scripts and the *CallbackMessage observers report into its two delegate
/// fields. No channel SDK is present on this platform, so every call answers as an absent SDK
/// does: init has nothing to wait for, login gives no account, and nothing is ever paid.
/// PublicSdkManager.Instance is made on first use (UIStartApp.InitSdkObject makes it).
/// </summary>
public class PublicSdkManager : MonoBehaviour
{
    private static PublicSdkManager mInstance;

    public static PublicSdkManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("PublicSdkManager");
                DontDestroyOnLoad(go);
                go.AddComponent<PublicSdkManager>();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Called with the channel's account when an SDK login succeeds. By default it logs in to the
    /// account server with that account (as the account panel's handler does).
    /// </summary>
    public GameEvent.OnSdkLoginSuccess sdkLoginSuccess;
    /// <summary>
    /// Called when the SDK has finished initialising.
    /// </summary>
    public GameEvent.OnSdkInitSuccess sdkInitSuccess;

    void Awake()
    {
        mInstance = this;
        sdkLoginSuccess = OnSdkLoginSuccess;
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    /// <summary>
    /// Whether the channel has a player centre to open (the settings' button). No SDK, none.
    /// </summary>
    public bool IsPlayerCenter
    {
        get { return false; }
    }

    /// <summary>
    /// Initialises the channel SDK; initOk runs when it is ready. With no SDK there is nothing to
    /// wait for: it runs at once and the start goes on as without an SDK.
    /// </summary>
    public void Init(GameEvent.OnSdkInitSuccess initOk)
    {
        sdkInitSuccess = initOk;
        if (UIStartApp.Instance != null)
        {
            UIStartApp.Instance.IsInitSdk = true;
        }
        Debug.Log("PublicSdkManager.Init: no channel SDK");
        if (sdkInitSuccess != null)
        {
            sdkInitSuccess();
        }
    }

    /// <summary>
    /// Opens the channel's login; loginRet gets the account. With no SDK it gets no account
    /// (null) at once, and the caller stays where it is.
    /// </summary>
    public void Login(GameEvent.OnSdkLoginSuccess loginRet)
    {
        sdkLoginSuccess = loginRet;
        Debug.Log("PublicSdkManager.Login: no channel SDK");
        if (loginRet != null)
        {
            loginRet(SelmelinUI.BVersion, null);
        }
    }

    /// <summary>
    /// Switches the channel account. No SDK, no account to switch.
    /// </summary>
    public void SwitchAccount()
    {
        Debug.Log("PublicSdkManager.SwitchAccount: no channel SDK");
    }

    /// <summary>
    /// Opens the channel's player centre. No SDK, none to open.
    /// </summary>
    public void ShowCenter()
    {
        Debug.Log("PublicSdkManager.ShowCenter: no channel SDK");
    }

    /// <summary>
    /// Pays the order the game server created (the fields of ClientRechargeBackData) through the
    /// channel; payReturn gets the receipt, or "0" when nothing was paid. With no SDK nothing is
    /// paid: payReturn gets "0".
    /// </summary>
    public void BuyNow(string orderId, string productKey, string productName, string price, string originalPrice, int count, string payDes, string orderNumber, string accessKey, string gameName, string ywId, string sign, GameEvent.OnSdkBuyNowCallback payReturn)
    {
        Debug.Log("PublicSdkManager.BuyNow " + orderId + " " + productName + ": no channel SDK, not paid");
        if (payReturn != null)
        {
            payReturn("0");
        }
    }

    /// <summary>
    /// The default login handler: keeps the channel account and logs in with it
    /// (MUserService.StartSdkLogin, funcName sdklogin&lt;channel&gt;). No account, nothing to do.
    /// </summary>
    private void OnSdkLoginSuccess(UIPropties.VersionChannel channel, GameEvent.LoginInfo info)
    {
        if (info == null)
        {
            return;
        }
        SelmelinUI.BVersion = channel;
        UserConfig.UUIDSdk = info;
        UserConfig.NickName = info.nickName;
        if (MUserService.Instance != null)
        {
            MUserService.Instance.StartSdkLogin();
        }
    }
}
