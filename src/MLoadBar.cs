/*
 * Runs a timed loading bar. Once StartUpdate is set, Update raises fLoadValue each frame until it
 * reaches 1, then calls loadDoneDelegate a single time. LateUpdate separately animates trailing
 * dots after the label's base text. LoadDone jumps the value to 1, so completion follows on the
 * next frames.
 */
using UnityEngine;
using System.Text;

public class MLoadBar : MonoBehaviour
{
    public UILabel lableInfo = null;
    public UISprite spriteLoadBar = null;
    public NetEvent.LoadBarDoneDelegate loadDoneDelegate = null;
    private bool IsUpdate = false;

    private float fLoadValue = 0f;  //0-1
    private bool IsLoadDone = false; //加载是否完成了
    private byte bIndex = 0;
    private float fTime = 0;

    public float FAddValue = 0.3f;
    private string BarText = string.Empty;
    /// <summary>
    /// 每次都会重置进度条
    /// </summary>
    void OnEnable() {
        IsLoadDone = false;
        // The current label text becomes the base for the dots, so a text assigned before enabling
        // is kept.
        BarText = lableInfo.text;
    }
    public void Reset() {
        fLoadValue = 0f;
        IsLoadDone = false;
    }


    public string LoadInfo {
        get { return lableInfo.text; }
        set { lableInfo.text = value; BarText = value; }
    }
    public bool StartUpdate {
        set { IsUpdate = value; }
        get { return IsUpdate; }
    }
    public void LoadDone() {
        fLoadValue = 1;
    }



    void Update() {
        if (IsUpdate) {
            if (IsLoadDone) {
                if (loadDoneDelegate != null) {
                    loadDoneDelegate();
                    loadDoneDelegate = null;
                }
            } else {
                // Completion is noticed one frame after the value passes 1, and the delegate runs
                // the frame after that. With FAddValue 0.3, reaching 1 takes about 3.3 seconds.
                if (fLoadValue >= 1f) {
                    IsLoadDone = true;
                }
                fLoadValue += FAddValue * Time.deltaTime;
            }
        }
    }
    //动态改变文字后面的点
    void LateUpdate() {
        fTime += 1*Time.deltaTime;
        if (fTime >= 0.2f) {
            fTime = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append(BarText);
            for (int j = 0; j < bIndex; j++) {
                sb.Append(".");
            }
            lableInfo.text = sb.ToString();
            bIndex++;
            if (bIndex >= 6) {
                bIndex = 0;
            }
        }
    }
}
