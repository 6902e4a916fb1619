/*
 * Shows the first daily top-up offer and its gifts. Start asks the server for the daily pay list,
 * and DailyPayRespon caches the reply in MDBFactory, fills the layout through SetItemObj and hides
 * the wait bar. Reconnects and player-info updates repeat the request. Clicks open either the pay
 * list panel or the full daily pay list panel.
 */
using UnityEngine;

public class MUIPanelDailyPay : MUIPanel
{
    public MUIList listItem;

    public UILabel lableRewardsTitle;
    
    public UISprite SpriteBG;
    public UISprite SpriteBGChild;

    public MUIButton BTGet;

    public UILabel LabelAlreadyGet;

    public override void Start()
    {
             // Each override first offers the call to the Lua method of the same name; a non-null
             // result means Lua handled it and the C# body is skipped.
             if(CallLuaMethod("Start",gameObject)!=null) return;
            sendMessage();
            base.Start();
    }
    //设置物体信息

    public void SetItemObj(ProtoGameRespon.DailyPayListItem Info){

        BTGet.IsDiableCheckLevel=true;

        MNGUITools.SetActive(BTGet.gameObject,Info.isShowPayButton);
        // Exactly one of the two is visible: the buy button while paying is still offered,
        // otherwise the already-got label.
        MNGUITools.SetActive(LabelAlreadyGet.gameObject,!Info.isShowPayButton);
       
        lableRewardsTitle.text = Info.Title;
        //调整Spri大小
        SpriteBGChild.height=90;
        SpriteBG.height=130;

        int len=Info.ItemList.Length;
        int defaultItemNum=4;
        int spriteNum=1;//默认一个格子
        if(len>defaultItemNum){
            spriteNum=len/defaultItemNum;
            if(len%defaultItemNum>0)spriteNum++;
        }
        if(spriteNum>1){
            SpriteBG.height+=(SpriteBG.height-60)*(spriteNum-1);
            SpriteBGChild.height+=SpriteBGChild.height*(spriteNum-1)-20;
        }
        listItem.UpdateList(Info.ListGift);
    }
    public override void OnNetReConnect(){
            if(CallLuaMethod("OnNetReConnect",gameObject)!=null) return;
            sendMessage();
        }
        public void sendMessage(){
           if(CallLuaMethod("sendMessage",gameObject)!=null) return;
            MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.DailyPayListRequest, DailyPayRespon);
        }

        public override void UpdatePlayerInfo()
        {
            if(CallLuaMethod("UpdatePlayerInfo",gameObject)!=null) return;
            sendMessage();
        }

        public void DailyPayRespon(MPacketRespon res){
           if(CallLuaMethod("DailyPayRespon",gameObject, res)!=null) return;
            // The cache is read later by the daily pay list panel. Only the first ListDailyPay
            // entry is displayed, so an empty list throws here.
            MDBFactory.Instance.mDailyPayList=res.ProtoRespon.DailyPayListRespon;
            ProtoGameRespon.DailyPayListItem Info=MDBFactory.Instance.mDailyPayList.ListDailyPay[0];
            SetItemObj(Info);
            listItem.UpdateList(Info.ListGift);
            UIFactory.Instance.HiddenWaitBar();  
        }

        public override void HandleClick(GameObject go)
        {
           if(CallLuaMethod("HandleClick",gameObject, go)!=null) return;
            if (UIFactory.IsClick(go, "BTGet"))
            {
                // Opens the pay list panel with 11 before closing this panel.
                UIFactory.Instance.InitPayListPanel(11);
                 HandleCloseButton();
            }else if(UIFactory.IsClick(go,"LookPayList")){
                UIFactory.Instance.InitPanel("DailyPayListPanel");
            }
        }
}
