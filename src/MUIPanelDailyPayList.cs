/*
 * Shows the daily pay gift list from the copy that MDBFactory cached when the daily pay panel got
 * its response, so that cache must be set before this panel starts. Despite its name, sendMessage
 * sends no request and only redraws from the cache. DailyPayListRespon draws from a packet without
 * updating the cache. Each override first yields to a Lua method.
 */
using UnityEngine;

public class MUIPanelDailyPayList : MUIPanel
{
    public MUIList listItem;

    public override void Start()
    {
        if(CallLuaMethod("Start",gameObject)!=null) return;
            sendMessage();
            base.Start();
    }


        public override void OnNetReConnect(){
             if(CallLuaMethod("OnNetReConnect",gameObject)!=null) return;
            sendMessage();
        }
        public void sendMessage(){
            listItem.UpdateList(MDBFactory.Instance.mDailyPayList.ListGift);           
        }

        public override void UpdatePlayerInfo()
        {
             if(CallLuaMethod("UpdatePlayerInfo",gameObject)!=null) return;
            sendMessage();
        }

        public void DailyPayListRespon(MPacketRespon res){
             if(CallLuaMethod("DailyPayListRespon",gameObject, res)!=null) return;
            ProtoGameRespon.DailyPayList Info=res.ProtoRespon.DailyPayListRespon;
            listItem.UpdateList(Info.ListGift);
            UIFactory.Instance.HiddenWaitBar();  
        }

        public override void HandleClick(GameObject go)
        {
             if(CallLuaMethod("HandleClick",gameObject, go)!=null) return;
            if (UIFactory.IsClick(go, "BTGet"))
            {
                UIFactory.Instance.InitPayListPanel(11);
                DestoryPanel();
            }
        }
}
