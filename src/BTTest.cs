using System.Collections.Generic;
#if UNITY_IPHONE || UNITY_ANDROID
using SBSocial;
#endif

using UnityEngine;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoItem;
using ProtoErrorCode;


public class BTTest : MonoBehaviour
{

    public static string MyUrl =  "http://203.0.113.10/aaa.zip";


    public UILabel TxtLog;
    public UISlider MyProgress;

    public UIInput MyInput;

    private WWW www;

    public UITexture[] MyImage;

    string[] Pathaa = new string[]
    {
        "bw-1.png",
        "bw-2.png",
        "bw-3.png",
    };

    private Dictionary<string, object> m_kLoadedAsset;

    public GameObject aaa;
    public UITexture bbb;

    // Use this for initialization
    void Start()
    {
   
    }

    private void LogTest(string Info)
    {
        TxtLog.text = Info + "..\r\n" + TxtLog.text;
    }


    void DownOK(bool isok, string e)
    {
        if (isok)
        {
            MDebug.Log("DownOK");
            MABundleManager.ZipExtract("asdf", ExtractOK);
        }
        else
        {
            MDebug.Log("DownError");
        }
    }
    void ExtractOK(bool isok)
    {
        if (isok)
        {
            MDebug.Log("ExtractOK");
        }
        else
        {
            MDebug.Log("ExtractError");
        }
    }
    private void Pasb(object a)
    {
        GameObject go = Instantiate(a as GameObject) as GameObject;
        go.transform.parent = this.transform.parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    private void OnClick()
    {

        switch (name)
        {
            case "BTLoad":
                for (int i = 0; i < 200; i++)
                {
                    MABundleLoader m1 = new MABundleLoader();
                    bbb.mainTexture = m1.LoadAssetBundleSync("Atlases/UI/UIBaoWu.png", "LKTest") as Texture;
                    GameObject go = Instantiate(bbb.gameObject) as GameObject;
                    if (aaa != null)
                    {
                        go.transform.parent = aaa.transform;
                    }
                    else
                    {
                        go.transform.parent = transform.parent;
                    }
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }

                break;
            case "BTClear":
                MNGUITools.DestroyChildren(aaa);
                MABundleManager.Instance.ClearLoadedAsset("LKTest");
                break;
            case "BTImage":
                break;
            case "BTDown":
                MABundleManager.Instance.ZipDown(MyUrl, DownOK);
                break;
            case "BTExtract":
                MDBFactory.Instance.ReadLevelList(1, asdcc);
                break;
            case "BTReadPrefab":
                break;
            case "BTReadImage":
                break;
            default:
                break;

        }
    }

    private void asdcc(ProtoItem.LevelList aa)
    {
        MDebug.Log("Desc:" + aa.GetLevelInfo(1).Desc);
        for (int i = 0; i < aa.GetLevelInfo(1).DialogEnd.Length; i++)
        {
            MDebug.Log("DialogEnd:" + aa.GetLevelInfo(1).DialogEnd[i]);
        }
        for (int i = 0; i < aa.GetLevelInfo(1).DialogStart.Length; i++)
        {
            MDebug.Log("DialogStart:" + aa.GetLevelInfo(1).DialogStart[i]);
        }
        MDebug.Log("ID:" + aa.GetLevelInfo(1).ID);
        MDebug.Log("IDXiakeShow:" + aa.GetLevelInfo(1).IDXiakeShow);
        MDebug.Log("IsFirst:" + aa.GetLevelInfo(1).IsFirst);
        MDebug.Log("LevelDiffIndex:" + aa.GetLevelInfo(1).LevelDiffIndex);
        MDebug.Log("LevelNeed:" + aa.GetLevelInfo(1).LevelNeed);
        MDebug.Log("Name:" + aa.GetLevelInfo(1).Name);
        for (int i = 0; i < aa.GetLevelInfo(1).PropLevel.Length; i++)
        {
            MDebug.Log("GiftExpXiaKe:" + aa.GetLevelInfo(1).PropLevel[i].GiftExpXiaKe);
        }
    }

    public UITexture[] Imagess;

    public int qishi;
	// Update is called once per frame
	void Update () {
	}
    
}
