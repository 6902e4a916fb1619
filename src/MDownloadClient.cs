using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Downloads player icons and voice clips from the file server (MUrl.DownLoadURL) on one worker
/// thread (MDownLoadThread), keeps them in a cache folder, and hands each finished download to
/// its callback on the main thread (Update). A component on its own object, made on first use of
/// Instance.
///
/// Addresses: icons are DownLoadURL + "icon/&lt;playerId&gt;_&lt;version&gt;_&lt;size&gt;.jpg" (size 0 the small
/// 64x64 icon, 1 the large photo), voice clips DownLoadURL + "sound/&lt;playerId&gt;_&lt;version&gt;.amr".
/// The server must send a Content-Length (MDownLoadThread reads exactly that many bytes).
/// </summary>
public class MDownloadClient : MonoBehaviour
{
    private static MDownloadClient instance;
    private static readonly List<MDownloadInfo> listReady = new List<MDownloadInfo>();

    private MDownLoadThread downThread;

    public static MDownloadClient Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("MDownloadClient");
                go.AddComponent<MDownloadClient>();
                if (instance == null)
                {
                    // An inactive parent or a stand-in without Awake: set it here.
                    instance = go.GetComponent<MDownloadClient>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Folder of cached downloads, ending with "/".
    /// </summary>
    public static string WWWResSavePathRoot
    {
        get { return Application.persistentDataPath + "/wwwres/"; }
    }

    public void Awake()
    {
        instance = this;
    }

    private void StartThread()
    {
        if (downThread == null || !downThread.isRunning || downThread.downThread == null || !downThread.downThread.IsAlive)
        {
            downThread = new MDownLoadThread(this);
            downThread.StartService();
            downThread.downThread.IsBackground = true;
        }
    }

    public void OnDestroy()
    {
        if (downThread != null)
        {
            downThread.isRunning = false;
            downThread = null;
        }
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// A player's icon: size 0 the small icon, 1 the large photo. Version is the icon's version
    /// number, so a cached file stays valid until the player changes it.
    /// </summary>
    public void GetImaIcon(int version, long playerId, int size, Action<MDownloadInfo> dealDownload)
    {
        string url = MUrl.DownLoadURL + "icon/" + playerId + "_" + version + "_" + size + ".jpg";
        AddDownload(url, "jpg", dealDownload, true);
    }

    /// <summary>
    /// A player's voice clip; isSave keeps it in the cache folder.
    /// </summary>
    public void GetSound(string version, long playerId, Action<MDownloadInfo> dealDownload, bool isSave)
    {
        string url = MUrl.DownLoadURL + "sound/" + playerId + "_" + version + ".amr";
        AddDownload(url, "amr", dealDownload, isSave);
    }

    /// <summary>
    /// Fetches the test image DownLoadURL + "test.png" (test float panel), never cached.
    /// </summary>
    public static void TestDown(Action<MDownloadInfo> dealDownload)
    {
        Instance.AddDownload(MUrl.DownLoadURL + "test.png", "png", dealDownload, false);
    }

    private void AddDownload(string url, string extension, Action<MDownloadInfo> dealDownload, bool isSave)
    {
        MDownloadInfo info = new MDownloadInfo(url, extension);
        info.DealDownload = dealDownload;
        info.IsSave = isSave;
        if (!isSave)
        {
            // Not kept, so not read from the cache either: remove an older copy.
            try
            {
                string file = WWWResSavePathRoot + DESEncryptUrl(info);
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch (Exception)
            {
            }
        }
        StartThread();
        downThread.AddDownRequest(info);
    }

    /// <summary>
    /// Called by the worker when a download has finished (well or not): keeps the file when it is
    /// to be saved and queues the result for the main thread.
    /// </summary>
    public static void AddReadyInfo(MDownloadInfo info)
    {
        if (info.downData != null && info.downData.Length > 0 && info.IsSave)
        {
            try
            {
                string file = WWWResSavePathRoot + DESEncryptUrl(info);
                if (!File.Exists(file))
                {
                    Directory.CreateDirectory(WWWResSavePathRoot);
                    File.WriteAllBytes(file, info.downData);
                }
            }
            catch (Exception e)
            {
                Debug.Log("Download cache: " + e.Message);
            }
        }
        lock (listReady)
        {
            listReady.Add(info);
        }
    }

    /// <summary>
    /// The cache file name of a download: its URL, DES-encrypted (Util.DECKey) and written in a
    /// file-name-safe Base64, plus the extension.
    /// </summary>
    public static string DESEncryptUrl(MDownloadInfo info)
    {
        string name = Util.DESEncrypt(info.url, Util.DECKey);
        name = name.TrimEnd('=').Replace('+', '-').Replace('/', '_');
        if (!string.IsNullOrEmpty(info.Extension))
        {
            name += "." + info.Extension;
        }
        return name;
    }

    public void Update()
    {
        MDownloadInfo[] ready = null;
        lock (listReady)
        {
            if (listReady.Count > 0)
            {
                ready = listReady.ToArray();
                listReady.Clear();
            }
        }
        if (ready == null)
        {
            return;
        }
        foreach (MDownloadInfo info in ready)
        {
            if (info.DealDownload == null)
            {
                continue;
            }
            try
            {
                info.DealDownload(info);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
