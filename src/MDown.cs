/*
 * MDownInfo packs a resource type tag, a file name and an ILoad callback into one object.
 * MDownLoad is a lazily created singleton whose Lunch starts a background thread. That thread
 * sleeps in one-second steps and blocks on an AutoResetEvent once every six passes, until Resume
 * signals it. StartDownload is a coroutine that fetches fileName from a base URL with WWW and
 * instantiates the bundle's main asset.
 */
using System;
using System.Collections;
using System.Threading;
using UnityEngine;

public class MDownInfo
{
    public const String BGameObject = "GameObject";
    public const String BTexture2D = "Texture2D";
    public const String BMaterial = "Material";
    public const String BShader = "Shader";
    public const String BScript = "MonoScript";
    public const String BCustom = "Custom";
    public const String BTerrain = "TerrainData";
    public ILoad iLoad;

    public String sFileName = string.Empty;
    public String sType = string.Empty;

    public static MDownInfo getInfo(String sType, String name, ILoad iLoad)
    {
        MDownInfo mdi = new MDownInfo();
        mdi.sType = sType;
        mdi.sFileName = name;
        mdi.iLoad = iLoad;
        return mdi;
    }
}

/**
 * 下载管理
 */
public class MDownLoad
{
    private WWW download;
    private GameObject instanced;
    private AssetBundle assetBundle;
    private static MDownLoad mDownLoad;
    private Thread threadDown;
    private AutoResetEvent are;
    public String fileName = string.Empty;

    /**下载列表*/
    private ArrayList alDownList = new System.Collections.ArrayList();
    private static String SUrlDown = "http://192.168.1.100/down/";
    private static int version = 1;

    IEnumerator StartDownload()
    {
        // The request URL is the static base path with fileName appended, so fileName must be set
        // before the coroutine starts.
        string url = SUrlDown + fileName;
        download = new WWW(url);
        MDebug.Log(url);
        yield return download;
        assetBundle = download.assetBundle;
        if (assetBundle != null)
        {
            UnityEngine.Object go = assetBundle.mainAsset;
            if (go != null)
            {
                // Instantiate is a UnityEngine method, not affiliated with System.Object.Instantiate          
                instanced = GameObject.Instantiate(go) as GameObject;
            }
            else
                MDebug.Log("Couldnt load resource");
        }
        else
            MDebug.Log("Couldnt load resource");
    }

    public static void Lunch()
    {
        // Only the first call builds the instance and starts its thread; later calls do nothing.
        if (mDownLoad == null)
        {
            mDownLoad = new MDownLoad();
            mDownLoad.Init();
        }
    }

    public static void AddTask()
    {

    }
    private void Init()
    {
        are = new System.Threading.AutoResetEvent(false);
        threadDown = new Thread(new ThreadStart(DownThread));
        threadDown.Start();
    }

    /**下载线程*/
    private void DownThread()
    {
        while (true)
        {
            loop++;
            // Passes 1 to 5 only sleep. On the sixth, loop resets to 0 and the thread blocks until
            // Resume sets the event, then the count restarts.
            if (loop > 5)
            {
                loop = 0;
                // An AutoResetEvent lets one wait through per Set and then resets. A Set made
                // while the thread is not waiting lets the next WaitOne return at once.
                are.WaitOne();
            }
            Thread.Sleep(TimeSpan.FromMilliseconds(1000));
        }
    }

    int loop = 0;

    public static String GetState()
    {
        if (mDownLoad == null)
            return "Null";
        return "Run:" + mDownLoad.loop;
    }


    public static void Resume()
    {
        // Throws NullReferenceException if Lunch has not run, since mDownLoad is still null.
        mDownLoad.are.Set();
    }

    public static bool IsFree()
    {
        return mDownLoad.asDownTask.Count == 0;
    }

    private System.ArraySegment<String> asDownTask = new System.ArraySegment<string>();

}
