/*
 * Shows a countdown in labelTime. UpdateTime stores a length in seconds and the real-time moment
 * it began, and LateUpdate recomputes the remaining milliseconds from Time.realtimeSinceStartup
 * every frame. When the remainder reaches zero, NotifyTimeUp redraws the label, calls the Lua
 * function named in LuaCallFuction, fires the stored receiver once and may deactivate the object.
 * The receiver is replaced on each three-argument UpdateTime call and kept by the two-argument
 * overload.
 */
using System;
using UnityEngine;

public class MUITimerLeft : MonoBehaviour {

    public UILabel labelTime;
    public UILabel label;
    public bool IsOnlyShowSecend = false;   //只显示秒,还是显示天时分秒  如果秒没了不能自动隐藏父物体
    public bool IsShowDays = true;
    public string LuaCallFuction;    //当倒计时结束时需要回调的lua方法
    long lStartTime;          //开始时间 毫秒
	long lCurrentTime;		//当前时间 毫秒
	float fTimeStart;			//开始的真实时间


    public string Lable {
        set { label.text = value; }
    }
    private NetEvent.TimeUpDeleget timeupReceiver;
    public bool IsDisableWhenTimeUp = false;

    /// <summary>
    /// 更新时间 
    /// </summary>
    /// <param name="time">去化为秒的时间周期</param>
    public void UpdateTime(long time, NetEvent.TimeUpDeleget timeUpReceiver) {
        UpdateTime(time, Time.realtimeSinceStartup, timeUpReceiver);
    }

    public bool UpdateTime(long time, float TimeStart) {
        return UpdateTime(time, TimeStart, timeupReceiver);
    }
    /// <summary>
    /// 更新时间 
    /// </summary>
    /// <param name="time">去化为秒的时间周期</param>
    public bool UpdateTime(long time, float TimeStart, NetEvent.TimeUpDeleget timeUpReceiver) {
        SetCallBack(timeUpReceiver);
        lStartTime = time * 1000;
        fTimeStart = TimeStart;
        lCurrentTime = CalculateCurrentTime();
        UpdateTimeLable();
        MNGUITools.ActiveObject(this.gameObject);
        // LateUpdate stops once lCurrentTime is at or below zero, so NotifyTimeUp never runs for a
        // timer that is already over; the true result is how the caller learns that.
        if (lCurrentTime <= 0) {
            if (IsDisableWhenTimeUp) {
                MNGUITools.DeActiveObject(this.gameObject);
            }
            return true;
        }
        return false;
    }

    public void CallLuaFuction() {
        Game.Instance.gameMgr.OnLuaCallDeleg(LuaCallFuction, new object[0]);
    }

    /// <summary>
    /// 设置回调函数
    /// </summary>
    public void SetCallBack(NetEvent.TimeUpDeleget timeUpReceiver) {
        this.timeupReceiver = timeUpReceiver;
    }

    public void Reduce(int seconds) {
        // Converts the seconds to milliseconds and redraws the label at once.
        lCurrentTime -= seconds*1000;
        UpdateTimeLable();
    }
    /// <summary>
    /// 更新时间显示
    /// </summary>
    private void UpdateTimeLable(){
        // Values above 1500 ms drop the 1.5-second margin that CalculateUpdateCurrentTime adds, so
        // the label shows the plain remainder.
        if (lCurrentTime > 1500) {
            if (IsShowDays) {
                labelTime.text = MNGUITools.GetTimeString(!IsOnlyShowSecend, (lCurrentTime-1500));
            } else {
                labelTime.text = MNGUITools.GetHourTimeString((lCurrentTime-1500));
            }
        } else {
            if (IsShowDays) {
                labelTime.text = MNGUITools.GetTimeString(!IsOnlyShowSecend, lCurrentTime);
            } else {
               labelTime.text= MNGUITools.GetHourTimeString(lCurrentTime);
            }
        }
    }

    /// <summary>
    /// 计算当前剩余时间
    /// </summary>
    /// <returns></returns>
    private long CalculateCurrentTime() {
        float ftime = Time.realtimeSinceStartup - fTimeStart;
		long lCount = System.Convert.ToInt64(ftime);
        return lStartTime - lCount * 1000;
    }
    /// <summary>
    /// lateupdate中计算当前剩余时间
    /// </summary>
    /// <returns></returns>
    private long CalculateUpdateCurrentTime() {
        float ftime = Time.realtimeSinceStartup - fTimeStart;
        // Convert.ToInt64 rounds elapsed seconds to the nearest whole number, so the remainder
        // moves in whole-second steps. Example: a 10 s timer with 3.4 s elapsed gives 3, so 10000
        // - 3000 + 1500 = 8500 is stored and 7000 is shown.
        long lCount = System.Convert.ToInt64(ftime);
        return lStartTime - lCount * 1000 + 1500;
    }
    /// <summary>
    /// 倒计时时间到了
    /// </summary>
    private void NotifyTimeUp() {
        UpdateTimeLable();
        CallLuaFuction();
        if (timeupReceiver != null) {
            timeupReceiver(this.gameObject);
            // Cleared so the receiver fires only once per countdown.
            timeupReceiver = null;
        }
        if (IsDisableWhenTimeUp) {
            MNGUITools.DeActiveObject(this.gameObject);
        }
    }

    
    public bool IsTimeUp {
        get { return lCurrentTime <= 0; }
    }
    void LateUpdate() {
        //算出时间差,再加1.5秒
        if (lCurrentTime <= 0) {
            return;
        }
        lCurrentTime = CalculateUpdateCurrentTime();
        if (lCurrentTime <= 0) {
            lCurrentTime = 0;
            NotifyTimeUp();
            return;
        }
        UpdateTimeLable();
    }

    public void Play(){ 
    }
    public void Pause() { 
    }
}
