/*
 * Shows an activity panel driven by server replies. Showing, reconnecting and countdown expiry
 * each send an info request, and DealRespon redraws the description, countdown, start button and
 * tip from HDChiBZInfo. A StartChi click sets isChi and sends a start request. That reply reaches
 * the same DealRespon, which floats TiliAddValue and, after redrawing, plays the particle effect.
 * ChiOver turns all clicks back on once the effect's destroy time has passed.
 */
using UnityEngine;

public class MUIChiBaoZiPanel : MUICenterPanel
{
    public UILabel labelDesc;
    public UILabel labelTip0;

    public GameObject goStart;
    public MUITimerLeft TimeLeftStart;

    public GameObject spriteBaoZi;
    public UILabel lableTiliValue;
    public UILabel lableChiStart;
    public GameObject goRoot;

    private bool isChi;
    public Vector3 sBaoZiEffect = new Vector3(0, 0, -500);

    public override void Start()
    {
        base.Start();
        // goRoot stays hidden until the first reply, where DealRespon activates it; goStart stays
        // hidden until a reply allows starting.
        MNGUITools.DeActiveObject(goRoot);
        MNGUITools.DeActiveObject(goStart);
    }

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "StartChi"))
        {
            // Set before sending so DealRespon can tell this reply apart from an info refresh.
            isChi = true;
            MSocketService.Instance.SendHuoDonBettleStart(4, null, 0, DealRespon);
        }
    }
    public void StartChi()
    {
        GameObject objRes = Util.CreateObj(PublicDataManager.Instance.pathParticles + "chibaozi2", Vector3.zero, ProfabName);
        Transform rTS = objRes.transform;
        rTS.parent = goRoot.transform;
        rTS.localPosition = new Vector3(0, 0, 0);
        rTS.localRotation = Quaternion.identity;
        rTS.localScale = Vector3.one;
        MUIPanel mPanel = objRes.GetComponent<MUIPanel>();
        // The panel's layer is copied onto the effect unless the effect carries an MUIPanel that
        // sets IsCustomLayer.
        if (mPanel == null || mPanel.IsCustomLayer == false)
        {
            NGUITools.SetLayer(objRes, goRoot.layer);
        }
        MNGUITools.ActiveObject(objRes);
        // After activation the effect is placed at sBaoZiEffect, by default (0, 0, -500) in
        // goRoot's local space.
        objRes.transform.localPosition = sBaoZiEffect;
        DY_DelayAndDestroy dyDestroy = objRes.GetComponent<DY_DelayAndDestroy>();
        // The prefab must carry DY_DelayAndDestroy, whose destroyTime sets when ChiOver runs;
        // ChiOver is found by name, so renaming it breaks this call.
        Invoke("ChiOver", dyDestroy.destroyTime);
    }

    void ChiOver()
    {
        UIFactory.Instance.EnableAllClick = true;
    }




    public override void OnNetReConnect()
    {
        OnShow();
        base.OnNetReConnect();
    }

    public override void OnShow()
    {
        OnMoveFinished();
        base.OnShow();
    }

    public override void OnMoveFinished()
    {
        RequestInfo();
    }

    private void RequestInfo()
    {
        MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.HuoDongChiBZRequest, DealRespon);
    }
    private ProtoGameRespon.HDChiBZInfo hdInfo;
    private void DealRespon(MPacketRespon pInfo)
    {
        MNGUITools.ActiveObject(goRoot);
        hdInfo = pInfo.ProtoRespon.HDChiBaoZi;
        // The flag is copied before it is cleared, so the effect can still be started after the
        // redraw below.
        bool chiReply = isChi;
        if (isChi)
        {
            isChi = false;
            UIFactory.Instance.FloatItemNeed(4444, hdInfo.TiliAddValue);
        }
        
        
        labelDesc.text = hdInfo.Desc;

        if (hdInfo.TimeStartLeft <= 0)
        {//时间结束，可以进行吃包子
            MNGUITools.DeActiveObject(TimeLeftStart.gameObject);
        }
        else
        {
            MNGUITools.ActiveObject(TimeLeftStart.gameObject);
            // On expiry the countdown calls TimeUp, which re-requests info so the start button can
            // appear.
            TimeLeftStart.UpdateTime(hdInfo.TimeStartLeft, TimeUp);
        }
        MDebug.Log("hdInfo.TimesLeft:" + hdInfo.TimesLeft + ",TimeStartLeft:" + hdInfo.TimeStartLeft);
        // Start is offered only when the countdown is over and tries remain. Otherwise the tip
        // reads Advance1 while tries remain and Advance2 when none do; for example, TimeStartLeft
        // 0 with TimesLeft 0 gives Advance2.
        if (hdInfo.TimeStartLeft <= 0 && hdInfo.TimesLeft > 0)
        {
            MNGUITools.ActiveObject(goStart);
            MNGUITools.DeActiveObject(labelTip0.gameObject);
            UIFactory.ClearAllTween(lableChiStart.gameObject);
            UIFactory.AddTweenFlash(lableChiStart.gameObject);

        }
        else
        {
            MNGUITools.DeActiveObject(goStart);

            MNGUITools.ActiveObject(labelTip0.gameObject);
            if (hdInfo.TimesLeft > 0)
            {
                labelTip0.text = Txt.GetString("Advance1");
            }
            else
            {
                labelTip0.text = Txt.GetString("Advance2");
            }
        }
        lableTiliValue.text = Txt.GetGreenTxt("+" + hdInfo.TiliAddValue);

        UIFactory.Instance.HiddenWaitBar();

        // Runs only on the reply to the start click, so info refreshes do not play the effect.
        if (chiReply)
        {
            StartChi();
        }

    }

    private void TimeUp(GameObject go)
    {
        RequestInfo();
    }

 
  




}
