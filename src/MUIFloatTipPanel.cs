/*
 * Queues tip strings and shows them one at a time as floating labels under goRoot, with at most
 * one new label every 0.2 seconds of real time. FloatTip only enqueues. Update takes the oldest
 * entry, builds a label object, hands it this panel and the text, and starts it at zero scale.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoEnum;

public class MUIFloatTipPanel : MUIPanel
{
    public GameObject goRoot;

    List<string> listInfo = new List<string>(0);

    public void FloatTip(string sTip)
    {
        MDebug.Log("FloatTip:" + sTip);
        listInfo.Add(sTip);
    }

    public void RemoveObj(string sTip)
    {
    }
    float TimeLast = 0;

    /// <summary>
    /// 浮动消息框
    /// </summary>
    void Update()
    {
        if (listInfo.Count > 0)
        {
            // Real time ignores the time scale, so tips keep appearing while the game is paused.
            float fTimeCurrent = Time.realtimeSinceStartup;
            float fOffTime = fTimeCurrent - TimeLast;
            if (fOffTime < 0.2f)
            {
                return;
            }

            // TimeLast starts at 0, so the first tip shows as soon as 0.2 seconds have passed
            // since startup.
            TimeLast = Time.realtimeSinceStartup;

            string stext = listInfo[0];
            GameObject goText = MResFactory.InitNGUILabelObject("FloatTipText", this.gameObject.name);
            MNGUITools.AddChild(goRoot, goText);
            UIFloatTip goUIFloat = goText.GetComponent<UIFloatTip>();
            goUIFloat.FloatPanel = this;
            goUIFloat.Text = stext;

            goText.transform.localScale = Vector3.zero;
            listInfo.RemoveAt(0);
        }
    }

    void OnDestroy()
    {
        MDebug.Log("Destory....---------------------------------------------------");
    }

}
