/*
 * Runs the account and start screen. Start hides the start button and info blocks and reads two
 * flags from Lua. In test builds it also shows a server picker, and OnSelectChange turns each pick
 * into the MUrl socket port, HTTP base address and socket host. Other panels reach the live
 * instance through the static muiAcountPanel set in Awake, calling UpdateAcountInfo or
 * StartGameFromServerList. StartUpdate only sets flags; the next LateUpdate consumes them once,
 * refreshes the info, hooks SdkLoginRet as the SDK login callback and either schedules SdkLogin or
 * shows the start button.
 */
using UnityEngine;
using System.Text;
using System;

public class MUIAccountPanel : MUIPanel
{
    public UILabel lableUser;
   
    public UILabel lableRoleName;
    public UILabel lableServer;
    public UILabel lableUserButton;
    public UILabel lableServerButton;
    public GameObject goChangeUser;
    public UISprite InfoBg;
    public UILabel lableVersion;
    public UILabel lableStart;

    public GameObject goServerInfo;
    public GameObject goUserInfo;
    public GameObject goInfoRoot;
    public MUIButton goStartButton;
	
	/// <summary>
	/// Holds the live instance, set in Awake and read by Intance and the static helpers. It is null
	/// until a panel has woken, and in that case those helpers do nothing.
	/// </summary>
	static MUIAccountPanel muiAcountPanel;
	public UIWidget spriteLogo;
	
	
	/// <summary>
	/// Makes ShowGuangGao open PanelPopAD at most once for each panel instance.
	/// </summary>
	public bool IsShowed = false;
	public bool IsShowSdkLogin = false;
	
	public UIPopupList popList;
	public UILabel lableIPShow;

	/// <summary>
	/// A static one-shot flag. When it is set, the next SdkLogin call clears it and only re-shows
	/// the start button, without logging in.
	/// </summary>
	public static bool IsDisableLogin = false;
	/// <summary>
	/// StartUpdate sets this and LateUpdate clears it, so each StartUpdate call leads to one
	/// refresh, run in the late update rather than at the caller's point.
	/// </summary>
	private bool IsUpdate = false;
    public bool IsAutoLogin = false;

    public override void Start()
    {
        base.Start();
        if (UserConfig.IsOneInstall)
        {
            UserConfig.IsOneInstall = false;
        }
        // The first Lua return value is unboxed as bool, so a result that is not a bool, or an
        // empty result, throws here.
        MSysUpdate.IsDisableVIP = (bool)Game.Instance.gameMgr.luaMgr.CallLuaFunction("mgame_lua.GetIsDisableVIP", (object)null)[0];
        MSysUpdate.IsDisableMonthCard = (bool)Game.Instance.gameMgr.luaMgr.CallLuaFunction("mgame_lua.GetIsDisableMonthCard", (object)null)[0];
     

        // The start button stays hidden until UpdateInfo, UpdateUserInfo or LateUpdate shows it.
        MNGUITools.DeActiveObject(goStartButton.gameObject);

        MNGUITools.DeActiveObject(goInfoRoot);
        MNGUITools.DeActiveObject(goServerInfo);
        MNGUITools.DeActiveObject(goUserInfo);
        
        if (this.lableVersion != null)
        {
            lableVersion.text = string.Empty;
        lableVersion.text = "V:" + UserConfig.Version;
        }
        // The server picker appears only in test mode (IsTest or IsAlwaysTest) and never when
        // IsSELMELIN is set. The saved choice stored under "IpListPop" is restored, defaulting to
        // "118".
        if (!UIStartApp.Instance.IsSELMELIN && (UIStartApp.Instance.IsTest||UIStartApp.Instance.IsAlwaysTest))
        {
            MNGUITools.ActiveObject(lableIPShow.gameObject);
            MNGUITools.ActiveObject(popList.gameObject);
            string sList = MPrefs.GetString("IpListPop", "118");
            MNGUITools.ActiveObject(popList.gameObject);
            popList.selection = sList;
            lableIPShow.text = MUrl.MainIP.ToString();
        }
        else
        {
            MNGUITools.DeActiveObject(lableIPShow.gameObject);
            MNGUITools.DeActiveObject(popList.gameObject);
        }
        // This runs after the test branch, so IsSELMELIN builds always end up on these fixed
        // endpoints whatever was saved.
        if (UIStartApp.Instance.IsSELMELIN)
        {
            MNGUITools.DeActiveObject(popList.gameObject);
            MUrl.SocketPort = 5555;
            MUrl.MainIP = "http://203.0.113.121:6677/";
            MUrl.SocketIP = "203.0.113.121";
        }
        UIFactory.Instance.HiddenLoading(null);

        if (spriteLogo != null)
        {
            spriteLogo.MakePixelPerfect();
        }
    }
	
    public void ShowGuangGao()
    {
        // Opens the ad panel only for the BD channel, only when MSysUpdate.IsShowGuangGao is on,
        // and only on the first call.
        if (!IsShowed && MSysUpdate.IsShowGuangGao 
            && SelmelinUI.BVersion == UIPropties.VersionChannel.BD)
        {
            IsShowed = true;
            UIFactory.Instance.InitPanel("PanelPopAD");
        }
    }
	
	/// <summary>
	/// Only records intent for LateUpdate. isShowLogin decides whether SdkLogin starts
	/// automatically there.
	/// </summary>
	public void StartUpdate(bool isShowLogin , bool autoLogin)
	{
		IsShowSdkLogin = isShowLogin;
		IsUpdate = true;
        IsAutoLogin = autoLogin;
	}
	
	public override void Awake ()
	{
		muiAcountPanel = this;
		base.Awake ();
	}
	
	
	public static MUIAccountPanel Intance
	{
		get
		{
			return muiAcountPanel;
		}
	}
	
	/// <summary>
	/// Saves the picked text under "IpListPop", then maps the item's position in popList.items to a
	/// port, HTTP base and socket host, and shows the resulting MainIP. For example, the first item
	/// (index 0) gives socket port 7777 with HTTP on port 80.
	/// </summary>
	public void OnSelectChange()
	{
		// IndexOf returns -1 when value is not among the items, and -1 falls through to default.
		int index = popList.items.IndexOf(popList.value);
		
		MPrefs.SetString("IpListPop",popList.selection);
		MPrefs.Save();
		switch(index)
		{
			case 0:
				MUrl.SocketPort = 7777;
                MUrl.MainIP = "http://192.168.0.118:80/";
                MUrl.SocketIP = "192.168.0.118";
				break;
			case 1:
				MUrl.SocketPort = 7777;
				MUrl.MainIP = "http://192.168.0.123:80/";
				MUrl.SocketIP = "192.168.0.123";
				break;
            case 2:
                MUrl.SocketPort = 7777;
                MUrl.MainIP = "http://192.168.0.146:8877/";
                MUrl.SocketIP = "192.168.0.146";
                break;
            case 3:
                MUrl.SocketPort = 7777;
                MUrl.MainIP = "http://203.0.113.121:8877/";
                MUrl.SocketIP = "203.0.113.121";
                break;
            case 4:
                MUrl.SocketPort = 7777;
                MUrl.MainIP = "http://192.168.0.197:8877/";
                MUrl.SocketIP = "192.168.0.197";
                break;
            case 5:
                MUrl.SocketPort = 7120;
                MUrl.MainIP = "http://203.0.113.121:8120/";
                MUrl.SocketIP = "203.0.113.121";
                break;
            case 6:
				MUrl.SocketPort = 8081;
				MUrl.MainIP = "http://game.example:81/";
				MUrl.SocketIP = "game.example";
				// Host-name entries are resolved to an address at once. On success, SocketIP
				// becomes the first address and MainIP is rebuilt from it with the same HTTP port.
				// On failure, the error is logged and the host name stays.
				try{
					System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(MUrl.SocketIP);
					if(ips!=null && ips.Length>0)
					{
						MUrl.SocketIP = ips[0].ToString();
						MUrl.MainIP = "http://"+MUrl.SocketIP+":81/";
					}
				}
				catch(Exception e)
				{
					MDebug.LogError(e.Message);
				}
				break;
			case 7:
				MUrl.SocketPort = 5555;
				MUrl.MainIP = "http://203.0.113.121:6677/";
				MUrl.SocketIP = "203.0.113.121";
				break;
			case 8:
				MUrl.SocketPort = 8085;
				MUrl.MainIP = "http://game.example:8086/";
				MUrl.SocketIP = "game.example";
				// Resolved the same way as case 6, with port 8086 kept in the rebuilt MainIP.
				try{
					System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(MUrl.SocketIP);
					if(ips!=null && ips.Length>0)
					{
						MUrl.SocketIP = ips[0].ToString();
						MUrl.MainIP = "http://"+MUrl.SocketIP+":8086/";
					}
				}
				catch(Exception e)
				{
					MDebug.LogError(e.Message);
				}
				break;

			case 9:
				MUrl.SocketPort = 8116;
				MUrl.MainIP = "http://game.example:8112/";
				MUrl.SocketIP = "game.example";
				try{
					System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(MUrl.SocketIP);
					if(ips!=null && ips.Length>0)
					{
						MUrl.SocketIP = ips[0].ToString();
						MUrl.MainIP = "http://"+MUrl.SocketIP+":8112/";
					}
				}
				catch(Exception e)
				{
					MDebug.LogError(e.Message);
				}
				break;
			case 10:
				MUrl.SocketPort = 8104;
				MUrl.MainIP = "http://game.example:8105/";
				MUrl.SocketIP = "game.example";
				try{
					System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(MUrl.SocketIP);
					if(ips!=null && ips.Length>0)
					{
						MUrl.SocketIP = ips[0].ToString();
						MUrl.MainIP = "http://"+MUrl.SocketIP+":8105/";
					}
				}
				catch(Exception e)
				{
					MDebug.LogError(e.Message);
				}
				break;
			case 11:
				MUrl.SocketPort = 8116;
				MUrl.MainIP = "http://game.example:8112/";
				MUrl.SocketIP = "game.example";
				try{
					System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(MUrl.SocketIP);
					if(ips!=null && ips.Length>0)
					{
						MUrl.SocketIP = ips[0].ToString();
						MUrl.MainIP = "http://"+MUrl.SocketIP+":8112/";
					}
				}
				catch(Exception e)
				{
					MDebug.LogError(e.Message);
				}
				break;

            // Any index outside 0 to 11, including -1, uses this endpoint.
            default:
                MUrl.SocketPort = 7777;
                MUrl.MainIP = "http://203.0.113.121:8877/";
                MUrl.SocketIP = "203.0.113.121";
                break;
		}
		lableIPShow.text = MUrl.MainIP.ToString();
	}
	
    /// <summary>
    /// The static entry point MUIServerPanel uses to refresh the info. It logs whether the instance
    /// is missing and does nothing if it is.
    /// </summary>
    public static void UpdateAcountInfo()
    {
        MDebug.Log("acountin:" + (muiAcountPanel == null));
        if (muiAcountPanel != null)
        {
            muiAcountPanel.UpdateInfo();
        }
    }

    public void UpdateBaseInfo()
    {
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Also removes the ad panel that ShowGuangGao may have opened.
        UIFactory.Instance.DestoryPanel("PanelPopAD");
    }
    public void UpdateInfo()
    {
        UpdateUserInfo();
        MNGUITools.ActiveObject(goStartButton.gameObject);
    }

    /// <summary>
    /// Rebuilds the info block from UserConfig. With no previous login, it shows a centred prompt
    /// and the "UserTip4" start text. Otherwise it shows the server info, sets the change-user
    /// button by channel, and shows a prompt when there is no previous server. Afterwards the start
    /// button is shown on every channel except UC.
    /// </summary>
    public void UpdateUserInfo()
    {
        MNGUITools.ActiveObject(goInfoRoot);
        MNGUITools.DeActiveObject(goServerInfo);
        if (SelmelinUI.BVersion!=UIPropties.VersionChannel.BD)
        {
            MNGUITools.ActiveObject(goUserInfo);
        }
        
        MNGUITools.DeActiveObject(goChangeUser);
        lableUser.text = Txt.GetGreenTxt(MLocalTxt.GetString("UserTip8"));
        // This left-offset layout is replaced by the centred one below when IsLoginLast is false.
        lableUser.transform.localPosition = new Vector3(28, 0, 0);
        lableRoleName.text = UserConfig.RoleName;
        lableServer.text = UserConfig.ServerName;


        if (lableStart != null)
        {
            lableStart.text = Txt.GetString("EnterGame");
        }

        if (UserConfig.IsLoginLast == false)
        {
            lableUser.text = Txt.GetYellowString("UserTip1");
            lableUser.pivot = UIWidget.Pivot.Center;
            lableUser.transform.localPosition = Vector3.zero;
            lableStart.text = Txt.GetString("UserTip4");
            MNGUITools.DeActiveObject(goChangeUser);
        }
        else
        {
            if (lableUser == null)
            {
                return;
            }


            MNGUITools.ActiveObject(goServerInfo);

            lableUser.pivot = UIWidget.Pivot.Left;

            // The channels listed here hide the change-user button; every other channel shows it.
            if (SelmelinUI.BVersion == UIPropties.VersionChannel.BD || SelmelinUI.BVersion == UIPropties.VersionChannel.BDYX ||
                SelmelinUI.BVersion == UIPropties.VersionChannel.YK || SelmelinUI.BVersion == UIPropties.VersionChannel.OPPO || SelmelinUI.BVersion == UIPropties.VersionChannel.VIVO
                || SelmelinUI.BVersion == UIPropties.VersionChannel.KP || SelmelinUI.BVersion == UIPropties.VersionChannel.TTYY|| SelmelinUI.BVersion == UIPropties.VersionChannel.OW|| SelmelinUI.BVersion == UIPropties.VersionChannel.YK)
            {
                MNGUITools.DeActiveObject(goChangeUser);
            }
            else
            {
                MNGUITools.ActiveObject(goChangeUser);
            }



            // With no saved server, the server label and button switch to prompt texts; otherwise
            // the label shows the saved server name.
            if (UserConfig.IsLoginServerLast == false)
            {
                lableServer.text = Txt.GetYellowString("UserTip2");
                lableServerButton.text = Txt.GetString("UserTip5");
            }
            else
            {
                lableServer.text = UserConfig.ServerName; 
            }
        }
        // On the UC channel the start button keeps whatever state it already had.
        if (SelmelinUI.BVersion != UIPropties.VersionChannel.UC)
        {   
            MNGUITools.ActiveObject(goStartButton.gameObject);
        }
    }

    /// <summary>
    /// Dispatches on the clicked object's name. ChangeUser calls FB.Logout, then with an SDK
    /// switches account, clears the stored UUID and redraws; without one it opens PanelLogin.
    /// </summary>
    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "ChangeUser"))
        {
            FB.Logout();
            if (MSysUpdate.IsUseSdk)
            {
                PublicSdkManager.Instance.SwitchAccount();
                UserConfig.ClearUUID();
                UpdateUserInfo();
            }
            else
            {
                ShowLogin();
            }
        }
        else if (UIFactory.IsClick(go, "ChangeServer"))
        {
            MUserService.Instance.UserLoginNoSdk();
        }
        else if (UIFactory.IsClick(go, "StartGame"))
        {
            StartGame();
        }
        else if (UIFactory.IsClick(go, "BTAbout"))
        {
        	UIFactory.Instance.ShowTextInfo(Txt.GetString("About0"),Txt.GetString("About1"));
        }
    }
    /// <summary>
    /// Called by MUIServerPanel after a server is picked when no SDK is used; does nothing once the
    /// panel is gone.
    /// </summary>
    public static void StartGameFromServerList()
    {
        if (muiAcountPanel != null)
        {
            muiAcountPanel.StartGame();
        }
    }

    /// <summary>
    /// Picks the next login step from stored state. With no UUID it starts the SDK login with
    /// SdkLoginRet as the callback; with a UUID but no current server it starts MUserService's SDK
    /// flow; otherwise it logs in directly. LateUpdate calls it by name through Invoke, so renaming
    /// it breaks that call.
    /// </summary>
    public void SdkLogin()
    {
		if(IsDisableLogin)
		{
			UIFactory.Instance.HiddenWaitBar();
			IsDisableLogin = false;
			MNGUITools.ActiveObject(goStartButton.gameObject);
			return;
		}
		UIFactory.Instance.HiddenWaitBar();
		if (!UserConfig.IsGetUUID)
		{
			PublicSdkManager.Instance.Login(new GameEvent.OnSdkLoginSuccess(SdkLoginRet));
		}
		else if (UserConfig.serverCurrent == null)
		{
			MUserService.Instance.StartSdkLogin();
		}
		else
		{
			MUserService.Instance.UserLogin();
		}
		UIFactory.Instance.HiddenWaitBar();
    }

    public void UserLogin()
    {
        PublicSdkManager.Instance.Login(new GameEvent.OnSdkLoginSuccess(this.SdkLoginRet));
    }

    /// <summary>
    /// The SDK login callback. It records the channel even when login fails, and a null message
    /// just hides the wait bar. When IsParam is set, the server data arrives inline, with '$'
    /// standing for ',', and is parsed as JSON into a reader for OnDealSdkLogin.
    /// </summary>
    void SdkLoginRet(UIPropties.VersionChannel aChannel,GameEvent.LoginInfo aMsg)
    {
        SelmelinUI.BVersion = aChannel;
    	if(aMsg==null)
    	{
    		UIFactory.Instance.HiddenWaitBar();
    		return;
    	}
    	MDebug.Log("aMsg.nickName:"+aMsg.nickName);
        UserConfig.UUIDSdk = aMsg;
        UserConfig.NickName = aMsg.nickName;
		if(aMsg.IsParam)
        {
            // The stream and reader are closed at once. Only sMsg, set below, and the JSON parse
            // of it are used before the reader is handed on.
            byte[] bytes = { 0, 1, 2 };
            System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);
            var br = new MBinaryReader(ms);
            br.Close();
            ms.Close();
            br.sMsg = aMsg.ParamServer.Replace('$', ',');

            br.IsJSon = true;
            br.JSonParser();
            MUserService.Instance.OnDealSdkLogin(br);
        }
        else
        {
            MUserService.Instance.StartSdkLogin();
        }
        MDebug.Log(aChannel.ToString() + ":" + aMsg.ToString());
    }
    /// <summary>
    /// With an SDK the start button goes through SdkLogin's checks; without one it goes straight to
    /// MUserService.StartGame.
    /// </summary>
    void StartGame()
    {
        if (MSysUpdate.IsUseSdk)
        {
            SdkLogin();
        }
        else
        {
            MUserService.Instance.StartGame();
        }
    }

    void ShowLogin()
    {
        UIFactory.Instance.InitPanel("PanelLogin", false);
    }

    /// <summary>
    /// Acts once for each StartUpdate call. With an SDK and IsShowSdkLogin set, a wait bar shows
    /// and SdkLogin runs 0.5 s later; otherwise the start button is shown for the user. IsAutoLogin
    /// is only reset here.
    /// </summary>
    public  override  void LateUpdate()
    {
        if (IsUpdate)
        {
            UIFactory.Instance.HiddenWaitBar();
            IsUpdate = false;
            UpdateUserInfo();
            
            if (MSysUpdate.IsUseSdk)
            {
                PublicSdkManager.Instance.sdkLoginSuccess = new GameEvent.OnSdkLoginSuccess(SdkLoginRet);
				if(IsShowSdkLogin)
				{
					UIFactory.Instance.ShowWaitBar();
					Invoke("SdkLogin", 0.5f);
				}
				else
				{
					MNGUITools.ActiveObject(goStartButton.gameObject);
				}
                ShowGuangGao();
                if (IsAutoLogin)
                {
                    IsAutoLogin = false;
                }
				
            }
            else
            {
                MNGUITools.ActiveObject(goStartButton.gameObject);
            }
			
            
        }
        base.LateUpdate();
    }
}
