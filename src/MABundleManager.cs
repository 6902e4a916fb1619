using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Threading;
using UnityEngine;

/// <summary>
/// The resource side of the start: where resources are read from and written to, the download
/// of resource packs (one at a time, into &lt;CanWritePath&gt;Data.zip, with the progress the update
/// screen shows), their zip extraction into the writable folder, and AB_Init, which takes the
/// extracted asset-bundle table and then starts the game on the update screen.
/// MABundleManager.Instance is set in Awake; UIStartApp creates it.
/// </summary>
public class MABundleManager : MonoBehaviour
{
    /// <summary>
    /// Name of a downloaded pack in CanWritePath.
    /// </summary>
    public const string ZipFileName = "Data.zip";

    private static MABundleManager mInstance;

    public static MABundleManager Instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// The download running now (null between downloads).
    /// </summary>
    public WWW wwwDown;
    /// <summary>
    /// Progress of the running download, 0..1.
    /// </summary>
    public float WWWProgress;
    /// <summary>
    /// Size of the pack being downloaded in KB (the update screen sets it; the reply's length is
    /// taken when it is not set).
    /// </summary>
    public float WWWSize;
    /// <summary>
    /// Download speed in KB/s.
    /// </summary>
    public float WWWSpeed;
    /// <summary>
    /// Seconds left of the download at the current speed.
    /// </summary>
    public float WWWTimeSY;
    /// <summary>
    /// While set, the update screen shows the download's speed and size (MSysUpdate.UpdateProgress)
    /// each frame.
    /// </summary>
    public bool WWWTS = false;

    private bool isStarted = false;

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    /// <summary>
    /// The writable folder (downloads, extracted resources, caches), ending with "/".
    /// </summary>
    public static string CanWritePath
    {
        get { return Application.persistentDataPath + "/"; }
    }

    /// <summary>
    /// URL base (for WWW) of the files shipped with the game, ending with "/".
    /// </summary>
    public static string BaseLoadPath
    {
        get { return "file://" + Application.streamingAssetsPath + "/"; }
    }

    /// <summary>
    /// Path of a pack in the writable folder; an empty name is the downloaded pack (Data.zip).
    /// </summary>
    public static string GetZipPath(string zipName)
    {
        return CanWritePath + (string.IsNullOrEmpty(zipName) ? ZipFileName : zipName);
    }

    #region 启动

    /// <summary>
    /// The resources are in place: reads the asset-bundle table of the extracted resources (if
    /// any), then has the update screen start the game (system objects, base panels, cover).
    /// Called again once the game has started, it only ends the update screen (LoadComplete).
    /// </summary>
    public void AB_Init()
    {
        AssCfgTool.InitAssetsDict(CanWritePath);
        MSysUpdate sysUpdate = MSysUpdate.Instance;
        if (sysUpdate == null)
        {
            Debug.LogError("AB_Init: no update screen");
            return;
        }
        if (!isStarted)
        {
            isStarted = true;
            sysUpdate.StartGame();
        }
        else
        {
            sysUpdate.LoadComplete();
        }
    }

    /// <summary>
    /// Releases what was loaded for a panel. Assets come from Resources here, so this frees
    /// whatever is no longer used.
    /// </summary>
    public void ClearLoadedAsset(string sPanelName)
    {
        Resources.UnloadUnusedAssets();
    }

    #endregion

    #region 下载

    /// <summary>
    /// Downloads url into &lt;CanWritePath&gt;Data.zip; downOK(true, null) when it is saved,
    /// downOK(false, error) otherwise.
    /// </summary>
    public void ZipDown(string url, Action<bool, string> downOK)
    {
        StartCoroutine(DownZip(url, downOK));
    }

    IEnumerator DownZip(string url, Action<bool, string> downOK)
    {
        WWW www = new WWW(url);
        wwwDown = www;
        WWWProgress = 0;
        WWWSpeed = 0;
        WWWTimeSY = 0;
        float timeStart = Time.realtimeSinceStartup;
        while (!www.isDone)
        {
            UpdateDownInfo(www, timeStart);
            yield return null;
        }
        UpdateDownInfo(www, timeStart);

        string error = www.error;
        byte[] data = null;
        if (string.IsNullOrEmpty(error))
        {
            data = www.bytes;
            if (data == null || data.Length == 0)
            {
                error = "empty download " + url;
            }
        }
        if (string.IsNullOrEmpty(error))
        {
            try
            {
                File.WriteAllBytes(GetZipPath(null), data);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
        www.Dispose();
        if (wwwDown == www)
        {
            wwwDown = null;
        }
        bool isOk = string.IsNullOrEmpty(error);
        if (!isOk)
        {
            Debug.LogError("ZipDown " + url + ": " + error);
        }
        if (downOK != null)
        {
            downOK(isOk, isOk ? null : error);
        }
    }

    private void UpdateDownInfo(WWW www, float timeStart)
    {
        float kbDown = www.bytesDownloaded / 1024f;
        if (WWWSize <= 0 && www.isDone)
        {
            WWWSize = kbDown;
        }
        if (WWWSize > 0)
        {
            WWWProgress = Mathf.Clamp01(www.isDone ? 1f : kbDown / WWWSize);
        }
        else
        {
            WWWProgress = www.progress;
        }
        float elapsed = Time.realtimeSinceStartup - timeStart;
        WWWSpeed = elapsed > 0 ? kbDown / elapsed : 0;
        WWWTimeSY = WWWSpeed > 0 && WWWSize > kbDown ? (WWWSize - kbDown) / WWWSpeed : 0;
        if (WWWTS && MSysUpdate.Instance != null)
        {
            MSysUpdate.Instance.UpdateProgress();
        }
    }

    #endregion

    #region 解压

    /// <summary>
    /// Extracts the downloaded pack (Data.zip) into the writable folder, or into its subfolder
    /// zipName when one is given, then calls extractOK with the outcome.
    /// </summary>
    public static void ZipExtract(string zipName, Action<bool> extractOK)
    {
        bool isOk = ExtractZip(GetZipPath(null), CanWritePath + zipName, null);
        if (extractOK != null)
        {
            extractOK(isOk);
        }
    }

    /// <summary>
    /// ZipExtract on a worker thread, for StartCoroutine: the slider (if any) shows the share of
    /// files written, and extractOK runs on the main thread when it is over.
    /// </summary>
    public IEnumerator ZipExtractAsyn(string zipName, Action<bool> extractOK, MSliderBar slider)
    {
        string zipPath = GetZipPath(null);
        ExtractState state = new ExtractState();
        Thread thread = new Thread(delegate()
        {
            state.isOk = ExtractZip(zipPath, CanWritePath + zipName, state);
            state.isDone = true;
        });
        thread.IsBackground = true;
        thread.Start();
        while (!state.isDone)
        {
            if (slider != null && state.total > 0)
            {
                slider.UpdateValue(state.done, state.total);
            }
            yield return null;
        }
        if (slider != null && state.isOk)
        {
            slider.UpdateValue(100, 100);
        }
        if (extractOK != null)
        {
            extractOK(state.isOk);
        }
    }

    private class ExtractState
    {
        public volatile int total;
        public volatile int done;
        public volatile bool isDone;
        public volatile bool isOk;
    }

    /// <summary>
    /// Writes every file of the zip under folder (creating folders). An entry that would land
    /// outside folder fails the extraction.
    /// </summary>
    private static bool ExtractZip(string zipPath, string folder, ExtractState state)
    {
        if (!File.Exists(zipPath))
        {
            Debug.LogError("ZipExtract: no pack " + zipPath);
            return false;
        }
        try
        {
            string root = Path.GetFullPath(folder);
            string rootDir = root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (ZipArchive archive = ZipFile.OpenRead(zipPath))
            {
                if (state != null)
                {
                    state.total = archive.Entries.Count;
                }
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string dest = Path.GetFullPath(Path.Combine(root, entry.FullName));
                    if (!dest.StartsWith(rootDir, StringComparison.Ordinal))
                    {
                        Debug.LogError("ZipExtract: entry outside the folder " + entry.FullName);
                        return false;
                    }
                    if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                    {
                        Directory.CreateDirectory(dest);
                    }
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(dest));
                        entry.ExtractToFile(dest, true);
                    }
                    if (state != null)
                    {
                        state.done++;
                    }
                }
            }
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError("ZipExtract " + zipPath + ": " + e.Message);
            return false;
        }
    }

    #endregion
}
