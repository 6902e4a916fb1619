using System;
using System.Collections;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs one HTTP request of MHttpClient off the main thread. The blocking post
/// (MHttpClient.PostRequest: send, wait, read the reply or record the error) runs on a worker
/// thread; the finished request is handed to MHttpClient.AddDeal from a coroutine of the client,
/// that is on the main thread and only once the request is done. MHttpClient's deal loop waits on
/// the head of its list until IsReceiveDone, and the list has no lock, so neither an unfinished
/// request nor a call from another thread may reach it.
/// </summary>
public class PostThread
{
    private MHttpInfo httpInfo;
    private MHttpClient httpClient;
    private Thread threadPost;
    private volatile bool isDone = false;

    public PostThread(MHttpInfo httpInfo, MHttpClient httpClient)
    {
        this.httpInfo = httpInfo;
        this.httpClient = httpClient;
    }

    /// <summary>
    /// Starts the post and returns at once. Must be called on the main thread (MHttpClient.Update).
    /// </summary>
    public void Send()
    {
        threadPost = new Thread(new ThreadStart(Run));
        threadPost.IsBackground = true;
        threadPost.Name = "PostThread";
        threadPost.Start();
        httpClient.StartCoroutine(WaitDone());
    }

    private void Run()
    {
        try
        {
            MHttpClient.PostRequest(httpInfo);
        }
        catch (Exception e)
        {
            // PostRequest catches its own errors; this is the last guard so the request still
            // finishes as failed and the deal loop is never left waiting on it.
            if (!httpInfo.IsReceiveDone)
            {
                httpInfo.DealError(httpInfo.NetError, e);
            }
        }
        finally
        {
            isDone = true;
        }
    }

    private IEnumerator WaitDone()
    {
        while (!isDone)
        {
            yield return null;
        }
        httpClient.AddDeal(httpInfo);
    }
}
