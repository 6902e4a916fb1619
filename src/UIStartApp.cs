using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start object of the first scene. In Awake it reads where the servers are
/// (StreamingAssets/server.txt), creates the system objects the game reaches as X.Instance and
/// reads the saved user settings (UserConfig.Init);
/// it also carries the build switches the scripts read (all off in a normal start).
///
/// server.txt holds key=value lines ('#' starts a comment): host (the servers' machine), http
/// (the update, account and download port), socket (the game socket port). When the file is
/// there every address is pinned to that machine (MUrl.SetLocalHost); without it the MUrl
/// defaults (127.0.0.1) stay. Either way the first update request (MSysUpdate.FirstURL) goes to
/// MUrl.UpdateIP.
/// </summary>
public class UIStartApp : MonoBehaviour
{
    public const string ServerSettingFile = "server.txt";

    private static UIStartApp mInstance;

    public static UIStartApp Instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// Test build: skips the update server at start and shows the test server picker and test
    /// shop tab.
    /// </summary>
    public bool IsTest = false;
    /// <summary>
    /// Debug build: status button and logout tips.
    /// </summary>
    public bool IsDebug = false;
    /// <summary>
    /// SELMELIN build (its own fixed servers, no test UI).
    /// </summary>
    public bool IsSELMELIN = false;
    /// <summary>
    /// Test UI even in a release build.
    /// </summary>
    public bool IsAlwaysTest = false;
    /// <summary>
    /// Cheat (test shop) tab.
    /// </summary>
    public bool IsCheat = false;
    /// <summary>
    /// Profiling build: the main UI opens without the main-city map.
    /// </summary>
    public bool IsProfiler = false;
    /// <summary>
    /// Full package: the resource packs are shipped, none is downloaded.
    /// </summary>
    public bool isBigPackage = false;
    /// <summary>
    /// Set once the channel SDK has been initialised.
    /// </summary>
    public bool IsInitSdk = false;

    void Awake()
    {
        mInstance = this;
        ReadServerSetting();
        InitSysObject();
        // The saved account, server and sound settings, as the older launcher read them at start.
        UserConfig.Init();
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    #region 服务器设置

    /// <summary>
    /// Reads server.txt (see the class comment) and points the addresses at that machine.
    /// </summary>
    private void ReadServerSetting()
    {
        string path = Path.Combine(Application.streamingAssetsPath, ServerSettingFile);
        if (File.Exists(path))
        {
            string host = MUrl.LocalHost;
            int httpPort = MUrl.DefaultHttpPort;
            int socketPort = MUrl.DefaultSocketPort;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw;
                int iComment = line.IndexOf('#');
                if (iComment >= 0)
                {
                    line = line.Substring(0, iComment);
                }
                int iEq = line.IndexOf('=');
                if (iEq <= 0)
                {
                    continue;
                }
                string key = line.Substring(0, iEq).Trim().ToLowerInvariant();
                string value = line.Substring(iEq + 1).Trim();
                int port;
                switch (key)
                {
                    case "host":
                        if (value.Length > 0)
                        {
                            host = value;
                        }
                        break;
                    case "http":
                        if (int.TryParse(value, out port) && port > 0 && port < 65536)
                        {
                            httpPort = port;
                        }
                        else
                        {
                            Debug.LogError(ServerSettingFile + ": bad http port " + value);
                        }
                        break;
                    case "socket":
                        if (int.TryParse(value, out port) && port > 0 && port < 65536)
                        {
                            socketPort = port;
                        }
                        else
                        {
                            Debug.LogError(ServerSettingFile + ": bad socket port " + value);
                        }
                        break;
                }
            }
            MUrl.SetLocalHost(host, httpPort, socketPort);
        }
        MSysUpdate.FirstURL = MUrl.UpdateIP;
        Debug.Log("Servers: update " + MSysUpdate.FirstURL + ", socket " + MUrl.SocketIP + ":" + MUrl.SocketPort);
    }

    #endregion

    #region 系统对象

    /// <summary>
    /// Creates the system objects (UI factory, resources, socket, session, game/Lua, HTTP client), each once,
    /// on its own object that survives scene loads. Calling it again adds nothing.
    /// </summary>
    public void InitSysObject()
    {
        if (UIFactory.Instance == null)
        {
            CreateSysObject<UIFactory>();
        }
        if (MABundleManager.Instance == null)
        {
            CreateSysObject<MABundleManager>();
        }
        if (MSocketService.Instance == null)
        {
            CreateSysObject<MSocketService>();
        }
        if (MUserService.Instance == null)
        {
            CreateSysObject<MUserService>();
        }
        if (Game.Instance == null)
        {
            CreateSysObject<Game>();
        }
        if (FindObjectOfType<MHttpClient>() == null)
        {
            CreateSysObject<MHttpClient>();
        }
    }

    /// <summary>
    /// Creates the channel-SDK front (PublicSdkManager), once.
    /// </summary>
    public void InitSdkObject()
    {
        PublicSdkManager sdkManager = PublicSdkManager.Instance;
    }

    /// <summary>
    /// Local (scheduled) notifications: an iOS feature reached through the static
    /// LocalPushForIOS bridge, which needs no object; nothing to set up on this platform.
    /// </summary>
    public void InitLoaclPushObject()
    {
    }

    /// <summary>
    /// Hides (true) or shows again (false) the HaiMa channel's floating tool bar while the shop
    /// rebuilds. There is no HaiMa SDK here, so there is no bar.
    /// </summary>
    public void HiddenHaiMa(bool isHidden)
    {
    }

    private static T CreateSysObject<T>() where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        DontDestroyOnLoad(go);
        return go.AddComponent<T>();
    }

    #endregion
}
