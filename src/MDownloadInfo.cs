using System;
using UnityEngine;

/// <summary>
/// One file download of MDownloadClient (a player icon or voice clip): what to fetch, and, once
/// MDownLoadThread has run it, the bytes (downData) or the reason it failed (errorInfo, with
/// downData null).
/// </summary>
public class MDownloadInfo
{
    public string url;
    /// <summary>
    /// File extension without the dot ("jpg", "amr"); gives the request's content type and the
    /// cache file's name.
    /// </summary>
    public string Extension;
    public byte[] downData;
    public string errorInfo;

    /// <summary>
    /// Whether the downloaded file is kept in the cache folder (MDownloadClient.WWWResSavePathRoot).
    /// </summary>
    public bool IsSave;
    public Action<MDownloadInfo> DealDownload;

    public MDownloadInfo(string url, string extension)
    {
        this.url = url;
        this.Extension = extension;
    }

    /// <summary>
    /// The downloaded image as a texture of the given size (the image's own size once loaded);
    /// a blank texture when nothing was downloaded.
    /// </summary>
    public Texture2D CreatImage(int width, int height)
    {
        Texture2D tex = new Texture2D(width, height);
        if (downData != null && downData.Length > 0)
        {
            tex.LoadImage(downData);
        }
        return tex;
    }
}
