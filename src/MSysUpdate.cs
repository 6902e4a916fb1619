/*
 * Runs the start-up sequence of a Unity loading panel. Start sets the graphics quality from device
 * memory, and the first LateUpdate then works through the stages that DataInit picks: extract the
 * shipped data pack, register the device and fetch server addresses, download and extract resource
 * packs one by one, and check for app or resource updates, ending in MABundleManager.AB_Init. Each
 * finished stage clears its flag (IsDataExtract, IsUpdateRes) and calls DataInit again.
 * Per-version MPrefs flags "D" and "Z" keep finished extraction and pack downloads from running
 * again on later launches. Pack extraction runs on worker threads, and the main thread collects
 * the result through a coroutine or by polling Islzres in LateUpdate; failures show dialogs whose
 * OK repeats the failed step and whose close quits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Text;
using System.Threading;

/// <summary>
/// 更新
/// </summary>
public class MSysUpdate : MUIPanel
{

    /// <summary>
    /// When true, EnterCover first initialises the platform SDK, unless UIStartApp reports it
    /// already done, and updates user info from the success callback; when false it updates user
    /// info at once.
    /// </summary>
    public static bool IsUseSdk = false;
    /// <summary>
    /// Base for the "register" and "info" requests; the paths are appended with no separator, so
    /// the value must end in "/".
    /// </summary>
    public static string FirstURL = "http://203.0.113.10:8899/";
    public MLoadBar loadBar;
    public UILabel lableInfo;
    public int mQualityLevel = 0;
    public int MemorySize = 600;
    public int mHigQualityLevel = 2;
    public UIWidget spriteLogo;
    public GameObject ObjLoad;

    /// <summary>
    /// Set by Start and cleared by the first LateUpdate after it, so the start-up work there runs
    /// once.
    /// </summary>
    private bool IsInit = false;
    private bool IsAlphaStart = false;//Load场景Alpha开关
    public bool IsDataExtract = false;//数据包解压开关
    public bool IsUpdateRes = false;//资源包开关

    /// <summary>
    /// Set in ResDownLoad to the number of pack URLs; ExtractOK counts DataExtractNum up to it.
    /// </summary>
    public int DataNum = 0;//需要解压的数量
    private int DataExtractNum = 0;//当前解压的量

    public UILabel TxtJD;
    public MSliderBar sliderProgress;
    public UILabel TxtTS;
    public UILabel TxtWWWSpeed;

    /// <summary>
    /// Selects the active download path: 1 for the resource packs listed in the info response, 3
    /// for the single zip offered by the update check; the progress display, DelayZipExtract and
    /// ExtractOK branch on it.
    /// </summary>
    private int TSType = 0;
    private bool IsProgress = false;
    /// <summary>
    /// Time-based progress for thread extractions, reset to 0 before each one and advanced by
    /// UpdateJD.
    /// </summary>
    private float ProgressValue = 0;
    /// <summary>
    /// Last URL passed to ResDown, reused by HDOK on retry; after an app update check it holds the
    /// link that IsStrOKHD opens.
    /// </summary>
    private string DownloadUrl;
    /// <summary>
    /// Size string from the update check; the display code parses it and divides by 1024 for K, and
    /// again for M.
    /// </summary>
    private string zipSize;
    public static bool IsShowGuangGao = false;//是否显示广告栏
    public static bool IsDisableVIP = false;//不显示VIP入口-vip对user表中的数据有依赖，这个是windows上的应急开关 
    public static bool IsDisableMonthCard = false;//不显示月卡功能

    /// <summary>
    /// 請求操作狀態：0請求註冊 1請求更新IP 2請求資源更新
    /// </summary>
    private byte bRequestStatus = 0;

    /// <summary>
    /// One download URL per resource pack, indexed by DataExtractNum; set to null when
    /// UIStartApp.isBigPackage is on, which skips the pack downloads.
    /// </summary>
    private List<object> ListresourcePackageDownloadURLs = new List<object>();

    /// <summary>
    /// Eight values, picked with the same index as the pack URLs and assigned to
    /// MABundleManager.WWWSize before each pack download.
    /// </summary>
    float[] mResSize = new float[] { 9110, 9496, 18412, 7210, 10136, 8678, 7331, 6638 };

    /// <summary>
    /// Set in Start; Instance returns it, and MyThread.run writes its results through it.
    /// </summary>
    private static MSysUpdate mMSysUpdate = null;

    public override void Start()
    {
        SdkConectorMta.CompressBeginKVEvent("panel1");
        SdkConectorMta.CompressEndKVEvent("panel1");
        MNGUITools.ActiveObject(lableInfo.gameObject);
        // systemMemorySize is in megabytes: with MemorySize 600, a 512 MB device gets
        // mQualityLevel (0) and a 2048 MB device gets mHigQualityLevel (2).
        if (SystemInfo.systemMemorySize < MemorySize)
            QualitySettings.SetQualityLevel(mQualityLevel);
        else
            QualitySettings.SetQualityLevel(mHigQualityLevel);
        mMSysUpdate = this;
        IsInit = true;
        base.Start();
        if (spriteLogo != null)
            spriteLogo.MakePixelPerfect();
        lableInfo.text = Txt.GetString("Loading0 ");
    }

    void LateUpdate()
    {
        if (IsInit)
        {
            // The flag is cleared first so this block runs only once. In test mode the update
            // chain is skipped and bundles initialise directly; otherwise RequestUpdate starts the
            // stages.
            IsInit = false;
            MNGUITools.ActiveObject(lableInfo.gameObject);
            UIStartApp.Instance.InitLoaclPushObject();
            if (UIStartApp.Instance.IsTest)
            {
                MABundleManager.Instance.AB_Init();
            }
            else
                RequestUpdate();
        }
        // Alpha drops 0.015 per frame, so from 1 it reaches zero after 67 frames; the flag is then
        // cleared, the panel destroyed and EnterCover called a single time.
        if (IsAlphaStart)
        {
            UIPanel upanel = GetComponent<UIPanel>();
            upanel.alpha -= 0.015f;
            if (upanel.alpha <= 0)
            {
                IsAlphaStart = false;
                DestoryPanel();
                EnterCover();
            }
        }
        if (IsProgress)
        {
            switch (TSType)
            {
                // Only the update-zip download (TSType 3) is shown frame by frame: the slider maps
                // progress to 0..1000, and the text uses M when zipSize/1024 is over 1024, else K.
                // For example, "2097152" at progress 0.5 shows 1.0M/2.0M, and "512000" shows
                // 250.0K/500.0K.
                case 3:
                    if (MABundleManager.Instance.wwwDown != null)
                    {
                        sliderProgress.UpdateValue((int)(MABundleManager.Instance.wwwDown.progress * 1000), 1000);
                        if (float.Parse(zipSize) / 1024 > 1024)
                            TxtJD.text = Txt.GetString("ResUpdate1") + (MABundleManager.Instance.wwwDown.progress * (float.Parse(zipSize) / 1024 / 1024)).ToString("0.0") + "M/" + (float.Parse(zipSize) / 1024 / 1024).ToString("0.0") + "M";
                        else
                            TxtJD.text = Txt.GetString("ResUpdate1") + (MABundleManager.Instance.wwwDown.progress * (float.Parse(zipSize) / 1024)).ToString("0.0") + "K/" + (float.Parse(zipSize) / 1024).ToString("0.0") + "K";
                    }
                    break;
            }
        }

        // Main-thread side of pack extraction: once MyThread.run raises Islzres, this stops the
        // timer progress, drops the thread reference and passes lzres 1 to ExtractOK as success.
        if (Islzres)
        {
            Islzres = false;
            CancelInvoke("UpdateJD");
            newThrd = null;
            if (lzres == 1)
                ExtractOK(true);
            else
                ExtractOK(false);
        }
    }

    /// <summary>
    /// Worker that runs MyThread.run for a downloaded pack; LateUpdate clears it when the result
    /// flag arrives.
    /// </summary>
    System.Threading.Thread newThrd = null;
    /// <summary>
    /// Result of lzma.doDecompress7zip from the worker. 1 counts as success, and any other value is
    /// appended to the error text key.
    /// </summary>
    public int lzres = 0;
    public bool Islzres = false;
    /// <summary>
    /// Carries the writable folder path to the worker thread; run extracts the "Data.zip" found
    /// there into that same folder.
    /// </summary>
    public class MyThread
    {
        public int count;
        private string thrdName;
        public MyThread(String nam)
        {
            count = 0;
            thrdName = nam;
        }
        public void run()
        {
            // Runs off the main thread, so it only stores lzres and then raises Islzres;
            // LateUpdate does the rest.
            MSysUpdate.Instance.lzres = lzma.doDecompress7zip(thrdName + "Data.zip", thrdName, false, true, null);
            MSysUpdate.Instance.Islzres = true;
        }
    }

    /// <summary>
    /// 启动主菜单
    /// </summary>
    void EnterCover()
    {
        SdkConectorMta.CompressBeginKVEvent("panel2");
        SdkConectorMta.CompressEndKVEvent("panel2");
        UIFactory.Instance.ShowWaitAlwaysBar();
        PublicAudioPlayer.PlayMusic(1);

        SdkConectorFB.Init();
        SdkConectorUnBill.Init();

        // The SDK path hands StartUpdateUserInfo to SdkInitOk; the non-SDK path calls it directly
        // with the same arguments.
        if (IsUseSdk)
        {
            if (!UIStartApp.Instance.IsInitSdk)
                PublicSdkManager.Instance.Init(new GameEvent.OnSdkInitSuccess(SdkInitOk));
            else
                SdkInitOk();
        }
        else
        {
            MUserService.Instance.StartUpdateUserInfo(true, false);
            if (SelmelinUI.BVersion == UIPropties.VersionChannel.SELMELIN_MM)
            {
            }
        }
        
    }
    /// <summary>
    /// Load场景完成
    /// </summary>
    public void LoadComplete()
    {
        // LateUpdate picks this up and fades the panel out, then destroys it and calls EnterCover.
        IsAlphaStart = true;
        MDebug.Log("LoadComplete");
    }
    /// <summary>
    /// 成功淡入
    /// </summary>
    public void AlphaDone()
    {
        MUserService.Instance.ShowCover(false, true, false);
    }

    /// <summary>
    /// 请求资源更新
    /// </summary>
    public void RequestUpdate()
    {        
        // Starts the stage chain with the flags set on the panel.
        DataInit(IsDataExtract, IsUpdateRes);
    }

    /// <summary>
    /// 网络数据交换出错
    /// </summary>
    /// <param name="msg"></param>
    public override void NetFail(string msg)
    {
        // Handled like a lost connection, so the same retry dialog appears.
        NetError(new Exception(msg));
    }
    /// <summary>
    /// 断网处理
    /// </summary>
    /// <param name="e"></param>
    public override void NetError(System.Exception e)
    {
        // OK retries the failed step, chosen by bRequestStatus: 0 registration, 1 server info,
        // anything else the resource check; the trailing "", "!" or "!!" on the message tells the
        // stages apart on screen.
        switch (bRequestStatus)
        {
            case 0:
                UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ChineseAddKey139"), Txt.GetString("ChineseAddKey138") + string.Empty, Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), SendGetRegisterIdNew, IsQuitApp);
                break;
            case 1:
                UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ChineseAddKey139"), Txt.GetString("ChineseAddKey138") + "!", Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), SendGetUpdateIPNew, IsQuitApp);
                break;
            default:
                UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ChineseAddKey139"), Txt.GetString("ChineseAddKey138") + "!!", Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), RequestCheckResource, IsQuitApp);
                break;
        }
    }

    void SdkInitOk()
    {
        MUserService.Instance.StartUpdateUserInfo(true, false);
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGame()
    {
        PublicDataManager.Instance.banSoundPlay = false;
        MUserService.Instance.ClearStatus();
        UIStartApp.Instance.InitSysObject();
        UIFactory.Instance.InitBasePanel();
        UIStartApp.Instance.InitSdkObject();
        // Starts the fade in LateUpdate, which ends by destroying this panel and calling
        // EnterCover; AlphaDone shows the cover right away.
        IsAlphaStart = true;

        AlphaDone();

        LoadYC();
    }

    /// <summary>
    /// 加载预存
    /// </summary>
    void LoadYC()
    {
        MNGUITools.DeActiveObject(ObjLoad);
    }

    public void OnConfirm()
    {
        MUserService.Instance.QuitGame();
    }

    public static MSysUpdate Instance
    { get { return mMSysUpdate; } }

    /// <summary>
    /// Fixed order: shipped-pack extraction first, then the online update chain, otherwise bundle
    /// initialisation.
    /// </summary>
    void DataInit(bool mIsDataExtract, bool mIsUpdateRes)
    {
        if (mIsDataExtract)
        {
            // Invoke calls these methods by name after 0.1 s, so the strings must match the method
            // names.
            Invoke("DataExtract", 0.1f);
        }
        else if (mIsUpdateRes)
        {
            Invoke("SendGetRegisterIdNew", 0.1f);
        }
        else
        {
            MABundleManager.Instance.AB_Init();
        }
    }

    /// <summary>
    /// 数据包解压: the data pack shipped with the game (StreamingAssets/Data.zip, a 7z archive like
    /// the downloaded packs) is extracted into the writable folder once per version (the
    /// Version+"D" flag), on a worker thread; then the start goes on without the extract step.
    /// No shipped pack, or already extracted: it goes straight on.
    /// </summary>
    void DataExtract()
    {
        string dataPack = Path.Combine(Application.streamingAssetsPath, "Data.zip");
        if (!File.Exists(dataPack) || MPrefs.GetBool(UserConfig.Version + "D", false))
        {
            IsDataExtract = false;
            DataInit(IsDataExtract, IsUpdateRes);
            return;
        }
        StartCoroutine(DataExtractAsyn(dataPack));
    }

    /// <summary>
    /// Extracts the shipped pack into MABundleManager.CanWritePath on a background thread while the
    /// coroutine waits one frame at a time. On success it records the per-version flag and returns
    /// to DataInit; on failure the dialog's OK runs DataExtract again.
    /// </summary>
    System.Collections.IEnumerator DataExtractAsyn(string dataPack)
    {
        MNGUITools.SetActive(TxtTS.gameObject, true);
        MNGUITools.SetActive(sliderProgress.gameObject, true);
        TxtTS.text = Txt.GetString("ResUpdate14");
        int result = 0;
        bool isDone = false;
        // result and isDone are captured locals: the thread writes them, and the loop below polls
        // isDone every frame.
        Thread extractThread = new Thread(delegate()
        {
            result = lzma.doDecompress7zip(dataPack, MABundleManager.CanWritePath, false, true, null);
            isDone = true;
        });
        // A background thread does not keep the process alive if the app quits during extraction.
        extractThread.IsBackground = true;
        ProgressValue = 0;
        // The slider fills by elapsed time, not by real progress: UpdateJD runs once a second.
        InvokeRepeating("UpdateJD", 0, 1);
        extractThread.Start();
        while (!isDone)
        {
            yield return null;
        }
        CancelInvoke("UpdateJD");
        if (result != 1)
        {
            TxtTS.text = Txt.GetString("ResUpdate6");
            // The text key is "ResUpdate19" with the numeric result appended, so result 0 gives
            // "ResUpdate190".
            UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResUpdate18"), Txt.GetString("ResUpdate19" + result), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), DataExtract, IsQuitApp);
            yield break;
        }
        sliderProgress.UpdateValue(100, 100);
        // Saved only after success, so a failed or interrupted extraction runs again on the next
        // start.
        MPrefs.SetBool(UserConfig.Version + "D", true);
        MPrefs.Save();
        IsDataExtract = false;
        DataInit(IsDataExtract, IsUpdateRes);
    }

    /// <summary>
    /// Shows speed, remaining seconds and amount from MABundleManager's WWW fields. The amount is
    /// WWWSize times progress over 1024, so WWWSize 2048 at progress 0.25 shows "0.5MB/2.0MB".
    /// </summary>
    public void UpdateProgress()
    {
        Debug.Log(MABundleManager.Instance.WWWSpeed);
        MNGUITools.SetActive(sliderProgress.gameObject, true);
        sliderProgress.UpdateValue((int)(MABundleManager.Instance.WWWProgress * 100), 100);
        MNGUITools.SetActive(TxtWWWSpeed.gameObject, true);
        MNGUITools.SetActive(TxtTS.gameObject, false);
        TxtWWWSpeed.text = MABundleManager.Instance.WWWSpeed.ToString("0.0") + "KB/s       " + Txt.GetString("PanelUpdate1") + MABundleManager.Instance.WWWTimeSY.ToString("0") + "s             " + (MABundleManager.Instance.WWWSize * MABundleManager.Instance.WWWProgress / 1024).ToString("0.0") + "MB/" + (MABundleManager.Instance.WWWSize / 1024).ToString("0.0") + "MB";
    }

    private void ResDown(string mUrl)
    {
        // Kept so that HDOK can restart the same download after a failure.
        DownloadUrl = mUrl;
        MABundleManager.Instance.ZipDown(mUrl, DownOK);
    }

    private void HDOK()
    {
        MABundleManager.Instance.ZipDown(DownloadUrl, DownOK);
    }

    /// <summary>
    /// On success, extraction starts after 0.1 s. On failure the error is shown with retry (HDOK)
    /// and quit buttons.
    /// </summary>
    void DownOK(bool isok, string e)
    {
        if (isok)
        {
            Invoke("DelayZipExtract", 0.1f);
        }
        else
        {
            UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResUpdate7"), "Error:" + e + "\n" + Txt.GetString("ResUpdate8"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), HDOK, IsQuitApp);
        }
    }

    /// <summary>
    /// 解压开始
    /// </summary>
    void DelayZipExtract()
    {
        // Pack path: progress runs on the timer while the 7z extraction runs on a new thread, and
        // LateUpdate collects the result. Update-zip path: MABundleManager's coroutine extracts
        // the zip, moves the slider and reports to ExtractOK.
        if (TSType == 1)
        {
            ProgressValue = 0;
            InvokeRepeating("UpdateJD", 0, 1);
            MyThread mthr = new MyThread(MABundleManager.CanWritePath);
            newThrd = new System.Threading.Thread(mthr.run);
            newThrd.Start();
        }
        else if (TSType == 3)
        {
            StartCoroutine(MABundleManager.Instance.ZipExtractAsyn(null, ExtractOK, sliderProgress));
        }
    }

    void UpdateJD()
    {
        // Adds 1/30 per call; at one call a second the slider reaches 100 after 30 s, and 15 calls
        // give 50.
        ProgressValue += (1.0f / 30);
        sliderProgress.UpdateValue((int)(ProgressValue * 100), 100);
    }

    /// <summary>
    /// 解压完成
    /// </summary>
    void ExtractOK(bool isok)
    {
        // Pack path: marks one pack done, then either downloads the next or, after the last, saves
        // the version flags and goes to the resource check. Update-zip path: clears both flags, so
        // DataInit ends in AB_Init. On failure, the dialog's OK runs DelayZipExtract again.
        if (isok)
        {
            if (TSType == 1)
            {
                if (DataNum > 0)
                {
                    // Analytics events "bag1", "bag2" and so on bracket each pack; the end event
                    // uses the index before it is incremented.
                    SdkConectorMta.CompressEndKVEvent("bag" + (DataExtractNum + 1));
                    DataExtractNum++;
                    sliderProgress.UpdateValue(100, 100);
                    // With DataNum 3: after the first pack DataExtractNum is 1, the text shows 2/3
                    // and URL index 1 is downloaded; after the third pack it is 3 and the chain
                    // finishes.
                    if (DataExtractNum < DataNum)
                    {
                        TxtTS.text = Txt.GetString("ResUpdate14" + DataExtractNum);
                        TxtJD.text = Txt.GetString("ResUpdate20") + (DataExtractNum + 1) + "/" + DataNum;
                    }

                    if (DataExtractNum >= DataNum)
                    {
                        // -2 is SleepTimeout.SystemSetting, undoing the NeverSleep that
                        // ResDownLoad set.
                        Screen.sleepTimeout = -2;
                        // "Z" stops ResDownLoad from fetching the packs again for this version,
                        // and "D" stops DataExtract from extracting the shipped pack.
                        MPrefs.SetBool(UserConfig.Version + "Z", true);
                        MPrefs.SetBool(UserConfig.Version + "D", true);
                        MPrefs.Save();
                        MABundleManager.Instance.WWWTS = false;
                        RequestCheckResource();
                    }
                    else
                    {
                        SdkConectorMta.CompressBeginKVEvent("bag" + (DataExtractNum + 1));
                        MABundleManager.Instance.WWWSize = mResSize[DataExtractNum];
                        ResDown(ListresourcePackageDownloadURLs[DataExtractNum].ToString());
                    }
                }
                else
                {
                    // Reached when no packs were counted; both buttons quit.
                    UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResUpdate9"), Txt.GetString("ResUpdate10"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), IsQuitApp, IsQuitApp);
                }
            }
            else if (TSType == 3)
            {
                sliderProgress.UpdateValue(100, 100);
                // Clearing IsProgress stops the LateUpdate progress display.
                IsProgress = false;
                IsDataExtract = false;
                IsUpdateRes = false;
                DataInit(IsDataExtract, IsUpdateRes);
            }
        }
        else
        {
            if (TSType == 1)
            {
                TxtTS.text = Txt.GetString("ResUpdate6");
                // Pack failures append lzres to the text key; the update-zip failure uses the
                // plain key.
                UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResUpdate18"), Txt.GetString("ResUpdate19" + lzres), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), DelayZipExtract, IsQuitApp);
            }
            else if (TSType == 3)
            {
                TxtTS.text = Txt.GetString("ResUpdate6");
                UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResUpdate18"), Txt.GetString("ResUpdate19"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), DelayZipExtract, IsQuitApp);
            }

        }
    }

    public void SendGetRegisterIdNew()
    {
        // With no network, a dialog offers only retry (cancel disabled, no cancel callback), and
        // OK calls this method again.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            MUIPanelAlertConfim ptemp = UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("NetError0"), Txt.GetString("NetErrorIsNotOpen"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), SendGetRegisterIdNew, null);
            ptemp.DisableCancle();
            return;
        }

        bRequestStatus = 0;
        MHttpInfo listRequest = MHttpInfo.GetJsonInfo(this, FirstURL + "register");
        listRequest.DealEvent = OnDealGetRegisterIdNew;
        listRequest.AddField("imei", UserConfig.imei);
        listRequest.AddField("channelId", UserConfig.ChannelID);
        listRequest.AddField("appVersion", UserConfig.Version);
        listRequest.AddField("model", UserConfig.model);
        listRequest.AddIDFAField();
        listRequest.SendRequest(false);
    }

    public void OnDealGetRegisterIdNew(MBinaryReader br)
    {
        // Success stores registerId, which the info request sends next; any other result offers to
        // retry registration and shows the server message.
        if (br.GetJsonInt("result") == 0)
        {
            UserConfig.registerId = br.GetJsonStr("registerId");
            SendGetUpdateIPNew();
        }
        else
        {
            MDebug.LogError(br.GetJsonStr("message"));
            UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("NetError0"), Txt.GetString("NetError7") + ":" + bRequestStatus + "-Error:" + br.GetJsonStr("message"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), SendGetRegisterIdNew, IsQuitApp);
        }

	}

    public void SendGetUpdateIPNew()
    {
        bRequestStatus = 1;
        MHttpInfo listRequest = MHttpInfo.GetJsonInfo(this, FirstURL + "info");
        listRequest.DealEvent = OnDealGetUpdateIPNew;
        listRequest.AddField("registerId", UserConfig.registerId);
        listRequest.AddField("appVersion", UserConfig.Version);
        listRequest.AddField("deviceType", UserConfig.DeviceType);
        listRequest.SendRequest(false);
    }

    public void OnDealGetUpdateIPNew(MBinaryReader br)
    {
        // Result 0 loads server addresses, pack URLs, the ad flag and local push messages, then
        // calls ResDownLoad. Results -4 and -5 show the maintainReason or message with both
        // buttons quitting; any other result starts again from registration.
        if (br.GetJsonInt("result") == 0)
        {
            List<object> lsloginIP = br.GetJSonList("loginURL");
            List<object> lsresourceIP=br.GetJSonList("resourceURL");
            List<object> lssocketAddress=br.GetJSonList("socketAddress");
            ListresourcePackageDownloadURLs=br.GetJSonList("androidResourcePackageDownloadURLs");
			if(UIStartApp.Instance.isBigPackage)
				ListresourcePackageDownloadURLs = null;
            // Only a non-empty value other than "0" changes IsShowGuangGao; it is then parsed as
            // "true" or "false", and the SELMELIN_MM channel forces it on.
            if (br.GetJsonStr("showAD") != null && br.GetJsonStr("showAD") != string.Empty && br.GetJsonStr("showAD") != "0")
            {
                IsShowGuangGao = bool.Parse(br.GetJsonStr("showAD"));
                if (SelmelinUI.BVersion == UIPropties.VersionChannel.SELMELIN_MM)
                    IsShowGuangGao = true;
            }
            // Each push entry is read for message, hour, min and a "true"/"false" repeat value.
            if (bool.Parse(br.GetJsonStr("hasPush")))
            {
                List<object> lsA = br.GetJSonList("pushMessages");
                foreach (object loginIPi in lsA)
                {
                    Dictionary<string, object> loginIPid = loginIPi as Dictionary<string, object>;
                    LocalPushForIOS.AddNotificationMessage(
                        MBinaryReader.GetStrValueFRDic("message", loginIPid),
                        MBinaryReader.GetIntValueFRDic("hour", loginIPid),
                        MBinaryReader.GetIntValueFRDic("min", loginIPid),
                        bool.Parse(MBinaryReader.GetStrValueFRDic("repeat", loginIPid)));
                }

            }
            // Only the first entry of each list is used; "/" is appended because request paths
            // such as "update/" are joined on directly.
            MUrl.UpdateIP = lsresourceIP[0].ToString() + "/";

            MUrl.MainIP = lsloginIP[0].ToString() + "/";

            // Split on ":", so "host:9000" gives SocketIP "host" and SocketPort 9000.
            MUrl.SocketPort = int.Parse(MNGUITools.SplitString(lssocketAddress[0].ToString(), ":")[1]);
            MUrl.SocketIP = MNGUITools.SplitString(lssocketAddress[0].ToString(), ":")[0];
            // Turns off the HTTP "Expect: 100-continue" header for System.Net requests across the
            // process.
            System.Net.ServicePointManager.Expect100Continue = false;
            ResDownLoad();
        }
        else if (br.GetJsonInt("result") == -4)
        {
            MUIPanelAlertConfim ptemp = UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResUpdate22"), br.GetJsonStr("maintainReason"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), IsQuitApp, IsQuitApp);
            ptemp.DisableCancle();
        }
        else if (br.GetJsonInt("result") == -5)
        {
            MUIPanelAlertConfim ptemp = UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResUpdate23"), br.GetJsonStr("message"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), IsQuitApp, IsQuitApp);
            ptemp.DisableCancle();
        }
        else
        {
            MDebug.LogError(br.GetJsonStr("message"));
            SendGetRegisterIdNew();
        }
    }

    private void ResDownLoad()
    {
        if (ListresourcePackageDownloadURLs != null && ListresourcePackageDownloadURLs.Count > 0)
        {
            DataNum = ListresourcePackageDownloadURLs.Count;
            ///若是有新包或是解压程序出问题，重新解压资源
            if (!Directory.Exists(MABundleManager.CanWritePath + "assetbundle_resources") || !MPrefs.GetBool(UserConfig.Version + "Z", false))
            {
                // -1 is SleepTimeout.NeverSleep, keeping the screen on through the pack chain.
                // Packs are fetched from index 0 when the assetbundle_resources folder is missing
                // or the version's "Z" flag is unset.
                Screen.sleepTimeout = -1;
                DataExtractNum = 0;
                MNGUITools.SetActive(TxtJD.gameObject, true);
                MNGUITools.SetActive(sliderProgress.gameObject, true);
                MNGUITools.DeActiveObject(lableInfo.gameObject);
                MNGUITools.SetActive(TxtTS.gameObject, true);
                TxtTS.text = Txt.GetString("ResUpdate14");
                TxtJD.text = Txt.GetString("ResUpdate20") + (DataExtractNum + 1) + "/" + DataNum;
                TSType = 1;
                IsProgress = true;
                SdkConectorMta.CompressBeginKVEvent("bag" + (DataExtractNum + 1));
                // Same index as the URL below; ExtractOK repeats these steps for each later pack.
                MABundleManager.Instance.WWWSize = mResSize[DataExtractNum]; //输出下载的大小
                MABundleManager.Instance.WWWTS = true;
                ResDown(ListresourcePackageDownloadURLs[DataExtractNum].ToString());
            }
            else
            {
                RequestCheckResource();
            }
        }
        else
        {
            RequestCheckResource();
        }
    }
    /// <summary>
    /// 资源更新
    /// </summary>
    void RequestCheckResource()
    {
        // Without IsUpdateRes, the server check is skipped and bundles initialise directly. This
        // method is also the retry target for stage-2 network errors and failed update checks.
        if (IsUpdateRes)
        {
            bRequestStatus = 2;
            // Built from the resource server returned by the info request, so SendGetUpdateIPNew
            // must succeed first.
            MHttpInfo ResCheck = MHttpInfo.GetJsonInfo(this, MUrl.UpdateIP + "update/" + UserConfig.DeviceType);
            ResCheck.DealEvent = OnDealUpdate;
            ResCheck.AddField("version", UserConfig.Version);
            ResCheck.AddField("device", UserConfig.DeviceId);
            ResCheck.AddField("channelId", UserConfig.ChannelName);
            ResCheck.AddField("resourceVersion", AssCfgTool.GetResVer(MABundleManager.CanWritePath));
            ResCheck.AddField("deviceType", UserConfig.DeviceType);

            ResCheck.SendRequest(false);
        }
        else
        {
            MABundleManager.Instance.AB_Init();
        }
    }

    public void OnDealUpdate(MBinaryReader br)
    {
        // Here result is compared as a string, while the other handlers read it as an integer.
        if (br.GetJsonStr("result") != "0")
        {
            UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("NetError0"), Txt.GetString("NetError7") + ":" + bRequestStatus + "-Error:" + br.GetJsonStr("message"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), RequestCheckResource, IsQuitApp);
        }
        else
        {
            //appUpdate：应用更新(true/false)
            //appUpdateInfo：应用更新内容(appUpdate为true时存在)
            //downloadURL：应用下载地址(appUpdate为true时存在)
            //resUpdate：资源是否可以更新(true/false)
            //resDownloadURL：资源包下载地址
            //size：资源包大小

            if (bool.Parse(br.GetJsonStr("appUpdate")))
            {
                //需要整包更新
                MNGUITools.DeActiveObject(lableInfo.gameObject);
                DownloadUrl = br.GetJsonStr("downloadURL");
                // An app update without a link is skipped: resource updating is switched off and
                // DataInit continues.
                if (DownloadUrl == null || DownloadUrl == string.Empty)
                {
                    IsUpdateRes = false;
                    DataInit(IsDataExtract, IsUpdateRes);
                }
                else if (DownloadUrl == "block")
                {
                    // "block" forces the update: cancel is disabled and OK quits.
                    MUIPanelAlertConfim ptemp = UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResourceUpdateTS"), br.GetJsonStr("appUpdateInfo"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), IsQuitApp, IsQuitApp);
                    ptemp.DisableCancle();
                }
                else
                {
                    // OK goes to IsStrOKHD, which opens the link and quits one second later.
                    MUIPanelAlertConfim ptemp = UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResourceUpdateTS"), br.GetJsonStr("appUpdateInfo"), Txt.GetString("ResourceUpdateBT1"), Txt.GetString("IsOKBTClose"), IsStrOKHD, IsQuitApp);
                    ptemp.DisableCancle();
                }
            }
            else if (bool.Parse(br.GetJsonStr("resUpdate")))
            {
                MNGUITools.DeActiveObject(lableInfo.gameObject);
                ///显示下载资源的数据大小
                DownloadUrl = br.GetJsonStr("resDownloadURL");
                
                zipSize = br.GetJsonStr("size");
                string sl;
                // Sizes over 1024 K are offered in MB, the rest in KB: "3145728" shows 3.0MB and
                // "204800" shows 200.0KB. OK starts the download through IsOKHD.
                if (float.Parse(zipSize) / 1024> 1024)
                {
                    float sl2 = float.Parse(zipSize) / 1024 / 1024;
                    sl = sl2.ToString("0.0") + "MB";
                    UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResourceUpdateTS"), Txt.GetString("ResourceUpdateTS1M") + Txt.GetGreenTxt(sl) + Txt.GetString("ResourceUpdateTS2M"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), IsOKHD, IsQuitApp);
                }
                else
                {
                    sl = (float.Parse(zipSize) / 1024).ToString("0.0") + "KB";
                    UIFactory.Instance.AlertConfirmInfoLK(Txt.GetString("ResourceUpdateTS"), Txt.GetString("ResourceUpdateTS1K") + Txt.GetGreenTxt(sl) + Txt.GetString("ResourceUpdateTS2K"), Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), IsOKHD, IsQuitApp);
                }
            }
            else
            {
                // Nothing to update, so resource updating is switched off and DataInit continues.
                IsUpdateRes = false;
                DataInit(IsDataExtract, IsUpdateRes);
            }
        }
    }

    void IsStrOKHD()
    {
        Application.OpenURL(DownloadUrl);
        Invoke("IsQuitApp", 1f);
    }
    void IsOKHD()
    {
        MNGUITools.SetActive(TxtJD.gameObject, true);
        MNGUITools.SetActive(sliderProgress.gameObject, true);
        MNGUITools.SetActive(TxtTS.gameObject, true);
        TxtTS.text = Txt.GetString("ResUpdate25");
        IsProgress = true;
        TSType = 3;
        if (DownloadUrl.StartsWith("http"))
            ResDown(DownloadUrl);
        else
            ResDown("http://" + DownloadUrl);
    }

    public void IsQuitApp()
    {
        UserConfig.QuitApp();
    }
}
