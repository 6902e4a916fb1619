/*
 * Static access to shared UI services: a lazily created MResFactory, plus show and hide calls on
 * the sLoading screen. sLoading must be assigned before showWait or hiddenWait is used.
 */
using System;
using UnityEngine;

public class MFactory
{
    private static MResFactory resFacInstance = null;

    /// <summary>
    /// 初始化数据
    /// </summary>
    private static Boolean isInitFinal = true;    

    public static MResFactory ResInstance
    {
        get
        {
            if (resFacInstance == null)
                resFacInstance = new MResFactory();
            return resFacInstance;
        }
        // The setter discards its value, so assignment never replaces the cached instance.
        set { }
    }

    #region 模态窗体
    public static ScreenLoading sLoading;
    public static void showWait()
    {
        sLoading.showLoading();
    }

    public static void hiddenWait()
    {
        sLoading.stopLoading();
    }
    #endregion
    
    /***
     * 资源是否初始化完成
     */
    public static Boolean IsInitCompleted()
    {
        return isInitFinal;
    }

    public static void InitRes()
    {
        MResFactory fac = ResInstance;
        ResInstance = fac;
        fac.initUIRes();
    }
}
