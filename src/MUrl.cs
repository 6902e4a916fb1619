using System;

/// <summary>
/// The server addresses the client reads: the account/login HTTP base (MainIP), the update
/// server base (UpdateIP), the game socket (SocketIP:SocketPort), the legacy HTTP game URLs and
/// the base of downloaded files. MainIP, UpdateIP and DownLoadURL end with "/".
///
/// Every default points at 127.0.0.1 (HTTP DefaultHttpPort, socket DefaultSocketPort), and the
/// game's own code may then move them (the update server's "info" reply, the test server picker
/// on the account screen).
///
/// SetLocalHost pins all of them to one host: after it, every getter answers from that host and
/// its two ports whatever the code assigns, so no run reaches an address written in the code.
/// Assigned values are still kept and answer again after ClearLocalHost.
/// </summary>
public static class MUrl
{
    public const string LocalHost = "127.0.0.1";
    public const int DefaultHttpPort = 8880;
    public const int DefaultSocketPort = 7777;

    private static bool isLocalPinned = false;
    private static string localHost = LocalHost;
    private static int localHttpPort = DefaultHttpPort;
    private static int localSocketPort = DefaultSocketPort;

    private static string mainIP = "http://" + LocalHost + ":" + DefaultHttpPort + "/";
    private static string updateIP = "http://" + LocalHost + ":" + DefaultHttpPort + "/";
    private static string socketIP = LocalHost;
    private static int socketPort = DefaultSocketPort;
    private static string urlConnect = null;
    private static string urlDownLoad = null;

    /// <summary>
    /// The game's own test switch: while it is set, UserConfig.AddConnectIP keeps no connect-IP
    /// list. It is independent of SetLocalHost, which never changes it.
    /// </summary>
    public static bool IsTest = false;

    /// <summary>
    /// Pins every address to host: HTTP on httpPort (login, update and downloads share it, as
    /// the stand-in servers serve them all) and the game socket on socketPort.
    /// </summary>
    public static void SetLocalHost(string host, int httpPort, int socketPort)
    {
        if (string.IsNullOrEmpty(host))
        {
            host = LocalHost;
        }
        localHost = host;
        localHttpPort = httpPort;
        localSocketPort = socketPort;
        isLocalPinned = true;
    }

    /// <summary>
    /// Ends the pinning; the addresses last assigned by the code answer again.
    /// </summary>
    public static void ClearLocalHost()
    {
        isLocalPinned = false;
    }

    public static bool IsLocalPinned
    {
        get { return isLocalPinned; }
    }

    private static string LocalHttpBase
    {
        get { return "http://" + localHost + ":" + localHttpPort + "/"; }
    }

    /// <summary>
    /// Base of the account server (doLogin, doReg, func ...).
    /// </summary>
    public static string MainIP
    {
        get { return isLocalPinned ? LocalHttpBase : mainIP; }
        set { mainIP = value; }
    }

    /// <summary>
    /// Base of the update server (update/&lt;device&gt;).
    /// </summary>
    public static string UpdateIP
    {
        get { return isLocalPinned ? LocalHttpBase : updateIP; }
        set { updateIP = value; }
    }

    public static string SocketIP
    {
        get { return isLocalPinned ? localHost : socketIP; }
        set { socketIP = value; }
    }

    public static int SocketPort
    {
        get { return isLocalPinned ? localSocketPort : socketPort; }
        set { socketPort = value; }
    }

    /// <summary>
    /// The game server's host name alone.
    /// </summary>
    public static string IP
    {
        get { return SocketIP; }
    }

    /// <summary>
    /// The legacy HTTP game protocol (pId posts), unless UpdateLoginIP has given another.
    /// </summary>
    public static string URLConnect
    {
        get
        {
            if (isLocalPinned || string.IsNullOrEmpty(urlConnect))
            {
                return MainIP + "game";
            }
            return urlConnect;
        }
    }

    /// <summary>
    /// The legacy version check (SelmelinUI).
    /// </summary>
    public static string URLDefault
    {
        get { return UpdateIP + "version"; }
    }

    /// <summary>
    /// The legacy SDK login (SelmelinUI).
    /// </summary>
    public static string URLSdkLogin
    {
        get { return MainIP + "sdklogin"; }
    }

    /// <summary>
    /// Base of downloaded files (player icons and voice clips), unless UpdateDownLoadURL has given
    /// another.
    /// </summary>
    public static string DownLoadURL
    {
        get
        {
            if (isLocalPinned || string.IsNullOrEmpty(urlDownLoad))
            {
                return MainIP + "down/";
            }
            return urlDownLoad;
        }
    }

    /// <summary>
    /// Reads the login part of the legacy version reply: the game URL (int16 length + UTF-8), then
    /// the connect-IP list in UserConfig's format (int16 count, then one string each).
    /// </summary>
    public static void UpdateLoginIP(MBinaryReader br)
    {
        urlConnect = br.ReadMUTF();
        UserConfig.UpdateConnectIP(br);
    }

    /// <summary>
    /// Reads the download base of the legacy version reply (one string); a "/" is added if it is
    /// missing.
    /// </summary>
    public static void UpdateDownLoadURL(MBinaryReader br)
    {
        string sUrl = br.ReadMUTF();
        if (!string.IsNullOrEmpty(sUrl) && !sUrl.EndsWith("/"))
        {
            sUrl += "/";
        }
        urlDownLoad = sUrl;
    }
}
