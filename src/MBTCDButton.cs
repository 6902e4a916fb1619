/*
 * Drives a button with a cooldown. A click disables the button and starts a countdown of 10 on
 * TimeLeftRefresh, and the timer's TimeUp callback enables it again. Cooldown state lives in a
 * static table keyed by IDTime, so it survives the button being disabled and re-enabled and is
 * shared by every button with the same IDTime.
 */
using UnityEngine;
using System.Collections;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoItem;

public class MBTCDButton : MUIButton {
    
    public UILabel  lableRefresh;
    public MUITimerLeft	TimeLeftRefresh;
    public int          IDTime;
    public bool         IsDiableLable = false;
    /// <summary>
    /// Shared by all instances. GetInfo creates an entry on the first lookup of an id, and no code
    /// in this class removes entries.
    /// </summary>
    private static Hashtable htTimeCD = new Hashtable();

    public override void OnEnable() {
        DisableTip = Txt.GetErrorString("RefrenshDisable");
        CDTimeInfo info = GetInfo(IDTime);
        if (info.TimeCD > 0) {
            IsDisable = true;
            if(IsDiableLable){
                MNGUITools.DeActiveObject(lableRefresh.gameObject);
            }
            // Resumes the running countdown from the stored start time. A true result runs TimeUp
            // at once, which clears the cooldown.
            if(TimeLeftRefresh.UpdateTime((long)info.TimeCD,info.TimeStart,new NetEvent.TimeUpDeleget(TimeUp))){ 
                TimeUp(null);
            }
        }
    }
    
    public override void OnClick()
    {
        base.OnClick();
        // The check comes after base.OnClick, so the base click handling still runs while the
        // button is cooling down.
        if(isDisable)
        {
            return;
        }
        StartCD();
    }

    public void StartCD(){
        if(IsDiableLable){
            MNGUITools.DeActiveObject(lableRefresh.gameObject);
        }
        IsDisable = true;
        CDTimeInfo info = StartCD(10);
        TimeLeftRefresh.UpdateTime((long)info.TimeCD,info.TimeStart,new NetEvent.TimeUpDeleget(TimeUp));
    }

    public CDTimeInfo StartCD(int timeNums)
    {
        CDTimeInfo info = GetInfo(IDTime);
        info.TimeCD = timeNums;
        info.UpdateInfo();
        return info;
    }
    public CDTimeInfo GetInfo(int id)
    {
        CDTimeInfo info = null;
        if(htTimeCD.ContainsKey(id))
        {
            info = htTimeCD[id] as CDTimeInfo;
            return info;
        }
        info = new CDTimeInfo();
        info.ID = id;
        htTimeCD.Add(id,info);

        return info;
    }
    
    
    private void TimeUp(GameObject go) {
        CDTimeInfo info = GetInfo(IDTime);
        info.TimeCD = 0;
        info.TimeStart = 0f;
        IsDisable = false;
        // The label is shown again whatever IsDiableLable is set to.
        MNGUITools.ActiveObject(lableRefresh.gameObject);
    }
}
