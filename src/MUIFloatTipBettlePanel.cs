/*
 * Spawns floating prefabs over target objects, either at once or after a delay. FloatObj and
 * FloatArrayObj funnel into FloatObjInit, which packs each request into an MUIFloatSpawInfo. A
 * delay of zero or less spawns it at once through InitSpawInfo; a positive delay queues it in
 * listObjSpaw, which Update counts down every frame and spawns from on expiry. Every spawned
 * object is placed under goRoot, so ClearAllFloat removes them together. The other members load a
 * downloaded image, start a battle sample from JSON bytes, inject a chat message and scatter then
 * gather prefab copies with tweens.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoEnum;
using Newtonsoft.Json;

public class MUIFloatTipBettlePanel : MUIPanel
{
    public const string ResUIFloat = "UI/Float/";

    public GameObject goRoot;
    /// <summary>
    /// Spawns still waiting on a positive delay; entries leave the list only in Update, after they
    /// have been spawned.
    /// </summary>
    List<MUIFloatSpawInfo> listObjSpaw = new List<MUIFloatSpawInfo>(0);

    public GameObject goTestFloat;
    public UILabel lalelTest;

    public MUIButton buttonStatus;
    public GameObject goMoveSrc;

    public UITexture textDownload;

    int iIndexChat = 0;
    public override void Start()
    {
        base.Start();

        // The status button is shown only in debug mode.
        if (UIStartApp.Instance.IsDebug)
        {
            MNGUITools.ActiveObject(buttonStatus.gameObject);
        }
    }

    /// <summary>
    /// 向Float对象插入数据
    /// </summary>
    /// <param name="goTarget"></param>
    /// <param name="cTaget"></param>
    /// <param name="objInfo"></param>
    public GameObject FloatObjInit(GameObject goTarget, Camera cTaget, object objInfo, string sFloatProfab, int iHeightOff, float delay)
    {
        MUIFloatSpawInfo spInfo = new MUIFloatSpawInfo();
        spInfo.goTarget = goTarget;
        // A null camera falls back to the normal UI camera.
        if (cTaget == null)
        {
            spInfo.cTaget = UIFactory.Instance.CameraUINormal;
        }
        else
        {
            spInfo.cTaget = cTaget;

        }
        spInfo.objInfo = objInfo;
        spInfo.sFloatProfab = sFloatProfab;
        spInfo.iHeightOff = iHeightOff;
        spInfo.delay = delay;

        // A delayed request returns null because its object does not exist yet; only an immediate
        // spawn hands the new GameObject back.
        if (delay > 0)
        {
            listObjSpaw.Add(spInfo);
        }
        else
        {
            GameObject goFinish = InitSpawInfo(spInfo);
            return goFinish;
        }
        return null;
    }

    /// <summary>
    /// 根据规则初始化
    /// </summary>
    /// <param name="spInfo"></param>
    /// <returns></returns>
    GameObject InitSpawInfo(MUIFloatSpawInfo spInfo)
    {
        // NGUITools.SetLayer sets the panel and all its children to layer 19 before each spawn.
        NGUITools.SetLayer(this.gameObject, 19);
        // The resource path is the float folder plus the prefab name, so a name X loads
        // "UI/Float/X" under goRoot.
        GameObject goFloat = MResFactory.InitProfebObject(ResUIFloat + spInfo.sFloatProfab, goRoot, this.gameObject.name);
        goFloat.transform.localPosition = Vector3.zero;
        // The prefab must carry an MUIFloatSpaw component, otherwise the next line throws.
        MUIFloatSpaw goSpaw = goFloat.GetComponent<MUIFloatSpaw>();
        goSpaw.ProfabName = spInfo.sFloatProfab;
        goSpaw.SpawnAt(spInfo.goTarget, spInfo.cTaget, spInfo.iHeightOff);
        goSpaw.SetFloatObj(spInfo.objInfo);
        MNGUITools.SetActive(goFloat, true);

        return goFloat;
    }

    void Update()
    {
        if (listObjSpaw.Count > 0)
        {
            // Expired entries are gathered first and removed after the loop, because removing from
            // listObjSpaw while indexing through it would skip the entry that follows.
            List<MUIFloatSpawInfo> listAdd = new List<MUIFloatSpawInfo>();
            for (int i = 0; i < listObjSpaw.Count; i++)
            {
                MUIFloatSpawInfo spInfo = listObjSpaw[i];
                // Delay counts down in scaled game time; a delay of 0.5 at 60 frames per second
                // expires after about 30 frames.
                spInfo.delay -= Time.deltaTime * 1;
                if (spInfo.delay <= 0)
                {
                    spInfo.delay = 0;
                    InitSpawInfo(spInfo);
                    listAdd.Add(spInfo);
                }
            }

            foreach (MUIFloatSpawInfo a in listAdd)
            {
                listObjSpaw.Remove(a);
            }
        }
    }

    /// <summary>
    /// 数组飘字
    /// </summary>
    /// GameObject goTarget,Camera cTaget,object[] objInfo,string sFloatProfab
    /// <param name="goTarget"></param>
    /// <param name="cTaget"></param>
    /// <param name="objInfo"></param>
    /// <param name="sFloatProfab"></param>
    public void FloatArrayObj(GameObject goTarget, Camera cTaget, object[] objInfo, string sFloatProfab, int iHeightOff, float delay, float delayStart)
    {
        // Each item waits one step longer than the one before: with delayStart 0 and delay 0.3,
        // three items get 0, 0.3 and 0.6, so the first spawns at once and the other two are
        // queued.
        float delayCurrent = delayStart;
        foreach (object a in objInfo)
        {
            FloatObjInit(goTarget, cTaget, a, sFloatProfab, iHeightOff, delayCurrent);
            delayCurrent += delay;
        }
    }

    /// <summary>
    /// 标准飘字
    /// </summary>
    /// <param name="goTarget"></param>
    /// <param name="cTaget"></param>
    /// <param name="objInfo"></param>
    /// <param name="sFloatProfab"></param>
    public GameObject FloatObj(GameObject goTarget, Camera cTaget, object objInfo, string sFloatProfab)
    {
        // Height offset and delay are both zero, so the object spawns at once and is returned.
        return FloatObjInit(goTarget, cTaget, objInfo, sFloatProfab, 0, 0);
    }

    /// <summary>
    /// 标准飘字
    /// </summary>
    /// <param name="goTarget"></param>
    /// <param name="cTaget"></param>
    /// <param name="objInfo"></param>
    /// <param name="sFloatProfab"></param>
    public GameObject FloatObj(GameObject goTarget, Camera cTaget, object objInfo, string sFloatProfab, int iHeightOff, float delay)
    {
        return FloatObjInit(goTarget, cTaget, objInfo, sFloatProfab, iHeightOff, delay);
    }

    /// <summary>
    /// 清除所有飘出物体
    /// </summary>
    public void ClearAllFloat()
    {
        // Only spawned objects are destroyed; entries still queued in listObjSpaw spawn later.
        MNGUITools.DestroyChildren(goRoot);
    }

    List<GameObject> TXList = new List<GameObject>(0);
    public GameObject TX;
    private int indexTest = 0;

    public void DownLoadIma(MDownloadInfo md)
    {
        // The downloaded data becomes a 200 by 200 texture on textDownload.
        textDownload.mainTexture = md.CreatImage(200, 200);
    }

    public void TestFloat()
    {
        MDownloadClient.TestDown(DownLoadIma);
    }


    void StartBattleSample(byte[] data)
    {
        string stemp = string.Empty;
        // The byte stream is split into strings that are joined into one JSON text before
        // deserializing.
        List<string> listData = Util.ByteStreamToList(data);
        for (int i = 0; i < listData.Count; i++)
        {
            stemp += listData[i];
        }

        //构造数据解析生成对象，父类直接调用
        TestSkillTable ts = JsonConvert.DeserializeObject<TestSkillTable>(stemp);


        // The sample index is stored before the loading screen opens, and Game.StartBattleSample
        // is passed as the delegate for when that loading panel hides.
        PublicDataManager.Instance.battleSampleIdx = ts.dbIdx;

        UIFactory.Instance.HiddenGameFrame();
        UIFactory.Instance.ShowLoading("Loading", "", new NetEvent.LoadPanelHiddenDelegate(Game.Instance.StartBattleSample));
    }

    /// <summary>
    /// 模拟服务端聊天
    /// </summary>
    void TestChatZMD()
    {
        // The chat holder is created when missing so UpdateSystemInfo below has a target.
        if (MDBFactory.Instance.listChatRespon == null)
        {
            MDBFactory.Instance.listChatRespon = new ChatListInfo();
        }

        ChatListInfo bInfo = new ChatListInfo();

        bInfo.ChatList = new ChatInfo[1];
        // The post-increment numbers messages 0, 1, 2 and so on across calls.
        bInfo.ChatList[0] = new ChatInfo()
        {
            Channel = 4,
            Content = (iIndexChat++) + ":hahsdfasdfasdfasjikofksefasefasefasefas"


        };

        MDBFactory.Instance.listChatRespon.UpdateSystemInfo(bInfo);
    }

    /// <summary>
    /// Start
    /// </summary>
    void TXStartTest()
    {
        TXList.Clear();

        Vector3 posInit = goTestFloat.transform.position;
        // Twenty copies start at local zero under goTestFloat and each tweens in world space, for
        // 0.2 to 1 second, to a random point within 0.5 units of the start in x and y.
        for (int i = 0; i < 20; i++)
        {
            GameObject goMid = GameObject.Instantiate(TX) as GameObject;
            goMid.transform.parent = goTestFloat.transform;
            goMid.transform.localScale = Vector3.one;
            goMid.transform.localPosition = Vector3.zero;
            NGUITools.SetLayer(goMid, goTestFloat.layer);
            MNGUITools.SetActive(goMid, true);
            TXList.Add(goMid);
            GameObject.Destroy(TXList[i].GetComponent<TweenPosition>());
            float sOff = 0.5f;
            TweenPosition tp = TweenPosition.Begin(goMid, Random.Range(0.2f, 1f), new Vector3(Random.Range(posInit.x - sOff, posInit.x + sOff), Random.Range(posInit.y - sOff, posInit.y + sOff), posInit.z), true);
            tp.method = UITweener.Method.EaseIn;
        }

        Invoke("TXShou", 1.5f);
    }

    void TXShouTest()
    {
        for (int i = 0; i < TXList.Count; i++)
        {
            // Each copy tweens back to goMoveSrc's world position over one second.
            TweenPosition tw = TweenPosition.Begin(TXList[i], 1f, goMoveSrc.transform.position, true);
            tw.method = UITweener.Method.EaseOut;
        }
    }

    void DealRespon(MPacketRespon pInfo)
    {
        // The response is answered with an "ok" tip and the wait bar is hidden.
        UIFactory.Instance.FloatTip("ok");
        UIFactory.Instance.HiddenWaitBar();
    }

    void Menu1()
    {
        MDebug.Log("Menu1");
    }

    void Menu2()
    {
        MDebug.Log("Menu2");
    }

    void Menu3()
    {
        MDebug.Log("Menu3");
    }

    void FloatOk()
    {
        MDebug.Log("Floatgok.......................");
    }
}
