/*
 * Runs one worker thread that drains a shared queue of MDownloadInfo requests in arrival order.
 * Each request is served from a cached file under MDownloadClient.WWWResSavePathRoot when one
 * exists, otherwise by an HTTP GET. The data or error text is written back onto the request
 * object. Every processed request, succeeded or failed, goes to MDownloadClient.AddReadyInfo.
 * AddDownRequest is the producer side, and StartService must run before anything is processed.
 */
using System;
using System.Threading;
using MNet;
using System.Net;
using System.IO;
using System.Collections.Generic;

public class MDownLoadThread
{
    /**工作线程*/
    public int numsNull = 0;
    public Thread downThread;
    private MDownloadClient downClient;
    public bool isRunning = true;

    public List<MDownloadInfo> listDownInfo;

    public MDownLoadThread(MDownloadClient downClient)
    {
        this.downClient = downClient;
        listDownInfo = new List<MDownloadInfo>(0);
    }

    /// <summary>
    /// The list is shared with the worker thread under a lock on the list.
    /// </summary>
    public void AddDownRequest(MDownloadInfo dInfo)
    {
        lock (listDownInfo)
        {
            listDownInfo.Add(dInfo);
        }
    }

    public void StartService()
    {
        downThread = null;
        downThread = new Thread(new ThreadStart(run));
        downThread.Start();
    }

    public void run()
    {
        // Clearing isRunning from another thread stops the loop after its current pass; an
        // exception escaping a pass also clears it and ends the thread.
        while (isRunning)
        {
            try
            {
                MDownloadInfo info = null;
                lock (listDownInfo)
                {
                    if (listDownInfo.Count > 0)
                    {
                        // The head is only peeked here and removed after the download, so the list
                        // is not locked during network I/O and producers can keep appending
                        // meanwhile.
                        info = listDownInfo[0];
                    }
                }
                if (info != null)
                {
                    DoDownLoad(info);
                    lock (listDownInfo)
                    {
                        listDownInfo.RemoveAt(0);
                    }
                }

                // Sleeps 10 ms per pass, so an empty queue is polled about 100 times a second.
                Thread.Sleep(10);
            }
            catch (Exception)
            {
                isRunning = false;
            }
        }
    }

    /**正在下载*/
    public void DoDownLoad(MDownloadInfo dInfo)
    {
        try
        {
            // Exceptions from GetResponse, such as a timeout or an HTTP error status, reach here
            // and are recorded; either way the request is passed on exactly once.
            DoGetImage(dInfo);
        }
        catch (Exception e)
        {
            dInfo.errorInfo = e.ToString();
            dInfo.downData = null;
        }
        MDownloadClient.AddReadyInfo(dInfo);
    }

    public void DoGetImage(MDownloadInfo dInfo)
    {
        // The cache file name comes from MDownloadClient.DESEncryptUrl(dInfo). A cached file that
        // fails to read is reported as an error, and no network fetch follows.
        if (File.Exists(MDownloadClient.WWWResSavePathRoot + MDownloadClient.DESEncryptUrl(dInfo)))
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(MDownloadClient.WWWResSavePathRoot + MDownloadClient.DESEncryptUrl(dInfo));
                dInfo.downData = bytes;
            }
            catch (Exception er)
            {
                dInfo.errorInfo = er.ToString();
                dInfo.downData = null;
            }
            return;
        }
        HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(dInfo.url);
        // Suppresses the Expect: 100-continue handshake; the 5000 ms timeout below bounds the wait
        // in GetResponse.
        httpWebRequest.ServicePoint.Expect100Continue = false;
        httpWebRequest.Method = "GET";
        httpWebRequest.Timeout = 5000;
        httpWebRequest.KeepAlive = true;
        httpWebRequest.ContentType = FileContentType.GetMimeType(dInfo.Extension);
        HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse(); //这个WebResponse类实例的方法GetResponseStream方法将返回来自internet资源的数据流	
        Stream stream = null;
        try
        {
            stream = response.GetResponseStream();
            long leftLength = response.ContentLength;
            MemoryStream received = new MemoryStream();
            byte[] buffer = new byte[8192];
            // Reads up to Content-Length in 8192-byte chunks; an unknown length (-1) reads to the
            // end of stream, zero yields empty data, and an early end of stream keeps what arrived.
            while (leftLength != 0)
            {
                // With a Content-Length of 20000, the reads ask for 8192, 8192 and then 3616
                // bytes, after which leftLength reaches 0.
                int len = stream.Read(buffer, 0, leftLength < 0 ? buffer.Length : (int)Math.Min((long)buffer.Length, leftLength));
                if (len == 0)
                {
                    break;
                }
                received.Write(buffer, 0, len);
                leftLength = leftLength - len;
            }
            dInfo.downData = received.ToArray();
        }
        catch (Exception e)
        {
            dInfo.errorInfo = e.ToString();
            dInfo.downData = null;
        }
        finally
        {
            if (stream != null)
            {
                stream.Close();
            }
            if (response != null)
            {
                response.Close();
            }
        }
    }

}
