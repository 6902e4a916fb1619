/*
 * Shows a short item list whose rows can be used or bought. MSongHuaItem fills each row from an
 * ItemBaseInfo, and MUISongHuaPanel picks the rows by the static inType: ShowXiuShu sets 1 for the
 * XIUSHU and MARRY items, and ShowSongHua sets 2 and the target mPlayerID for the three flower
 * items. Start builds the list for the current mode, and DealRespon rebuilds it after a use or buy
 * reply. Destroying the panel reruns Start on an open PanelPlayerDetail.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

//List中的基础模块的操作
public class MSongHuaItem : MListItem
{

    public static string ModuleName = "msonghuaitem_lua";
    //形象对象
    public UISprite mIconBG;
    //头像贴图
    public UITexture mIcon;
    //名字标签
    public UILabel mTxtName;
    //描述标签
    public UILabel mTxtDes;
    //数量标签
    public UILabel mTxtNum;
    //金额标签
    public UILabel mTxtGold;

    //基础数据
    public ProtoItem.ItemBaseInfo mInfo;

    //替换方法
    public override void SetItemObj(object obj)
    {
        if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] { gameObject, obj }))
        {
            return;
        }

        mInfo = obj as ProtoItem.ItemBaseInfo;
        // The frame sprite name ends in the quality number; for example, Quality 3 gives
        // "bg-ql0-3".
        mIconBG.spriteName = "bg-ql0-" + mInfo.Quality;
        UIFactory.SetIconTex(string.Empty, mInfo.ID, mIcon);
        mTxtName.text = mInfo.Name;
        mTxtDes.text = mInfo.Desc;
        // The count is what the bag holds, and the gold label shows the Price from GetItemBagInfo
        // for the same ID.
        mTxtNum.text = MDBFactory.Instance.GetItemNumsBag(mInfo.ID).ToString();
        mTxtGold.text = MDBFactory.Instance.GetItemBagInfo(mInfo.ID).Price.ToString();
        //调用基类对象
        base.SetItemObj(obj);
    }
}


//选择赠送送花界面
public class MUISongHuaPanel : MUIPanel
{

    public static string ModuleName = "muisonghuapanel_lua";
    public static void ShowXiuShu()
    {
        if (Util.LuaToTakeOver(ModuleName + ".ShowXiuShu", new object[0]))
        {
            return;
        }

		SdkConectorDataEye.TrackOnEvent(Txt.GetString("PanelTJAdd4"));

        // inType is static and set before InitPanel, so Start on the new panel sees it; ShowXiuShu
        // leaves mPlayerID unchanged.
        inType = 1;
        UIFactory.Instance.InitPanel("PanelSongHua");
    }

    public static void ShowSongHua(long PlayerID)
    {
        if (Util.LuaToTakeOver(ModuleName + ".ShowSongHua", new object[] { PlayerID }))
        {
            return;
        }
        inType = 2;
        mPlayerID = PlayerID;
        UIFactory.Instance.InitPanel("PanelSongHua");

    }
    public MUIList mList;

    //标题
    public UILabel mTxtTitle;

    //检测类型
    public static int inType;

    //玩家的ID
    public static long mPlayerID;

    //主动调用
    public override void Start()
    {
        if (Util.LuaToTakeOver(ModuleName + ".Start", new object[] { gameObject }))
        {
            return;
        }

        // Any inType other than 1 or 2 leaves the title and list untouched.
        switch (inType)
        {

            case 1:
                UpdateXiuShu();
                break;
            case 2:
                UpdateSongHua();
                break;

        }
    }

    public void UpdateSongHua()
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateSongHua", new object[] { gameObject }))
        {
            return;
        }

        mTxtTitle.text = Txt.GetString("PanelPlayerDetail16");
        List<object> mList1 = new List<object>();
        mList1.Add(MDBFactory.Instance.GetItemBase((int)ProtoItemEnum.ITEMBASIC.SONGHUA1));
        mList1.Add(MDBFactory.Instance.GetItemBase((int)ProtoItemEnum.ITEMBASIC.SONGHUA2));
        mList1.Add(MDBFactory.Instance.GetItemBase((int)ProtoItemEnum.ITEMBASIC.SONGHUA3));
        mList.UpdateList(mList1);
    }

    public void UpdateXiuShu()
    {
        if (Util.LuaToTakeOver(ModuleName + ".UpdateXiuShu", new object[] { gameObject }))
        {
            return;
        }

        mTxtTitle.text = Txt.GetString("PanelPlayerDetail14");
        List<object> mList1 = new List<object>();
        mList1.Add(MDBFactory.Instance.GetItemBase((int)ProtoItemEnum.ITEMBASIC.XIUSHU));
        mList1.Add(MDBFactory.Instance.GetItemBase((int)ProtoItemEnum.ITEMBASIC.MARRY));
        mList.UpdateList(mList1);
    }

    //虚方法用来处理按钮的 点击事件,此按钮为 自有函数
    public override void HandleClick(GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new object[] { gameObject, go }))
        {
            return;
        }

        if (UIFactory.IsClick(go, "BTSend"))
        {
            // The row data comes from the MBTListItem on the clicked button, so each BTSend and
            // BTBuy button must carry one that holds an ItemBaseInfo.
            ProtoItem.ItemBaseInfo mInfo = go.GetComponent<MBTListItem>().ObjInfo as ProtoItem.ItemBaseInfo;
            //修书物品如果数量足够则直接使用
            if (mInfo.ID == (int)ProtoItemEnum.ITEMBASIC.XIUSHU)
            {
                // XIUSHU does not go through ItemUseRequest: confirming calls UseXiuShu, which
                // sends CleanMarryTimeRequest, and the cancel callback is null.
                UIFactory.Instance.AlertConfirmInfo(Txt.GetString("PanelSongHua1"), Txt.GetString("PanelSongHua2"),
                                                   Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"),UseXiuShu, null);

            }
            else if(mInfo.ID == (int)ProtoItemEnum.ITEMBASIC.MARRY)
            {
                // MARRY closes this panel first and then opens the marriage-type panel instead of
                // sending a request.
                HandleCloseButton();
                MUIMarryTypePanel.ShowUI(true);

            }
            else
            {
                //使用物品请求
                ProtoGameRequest.ItemUseRequest mRequest = new ProtoGameRequest.ItemUseRequest();
                mRequest.IDItem = mInfo.ID;
                // Flowers are used one at a time, with the target player ID carried in ProbValue.
                mRequest.Nums = 1;
                //字符作为标示
                mRequest.ProbValue = mPlayerID.ToString();
                mRequest.ProtoCMD = (int)ProtoGameCMD.CMD.ItemUseRequest;
                MSocketService.Instance.SendProBuf(mRequest, DealRespon);
            }
        }
        else if (UIFactory.IsClick(go,"BTBuy"))
        {
            ProtoItem.ItemBaseInfo mInfo = go.GetComponent<MBTListItem>().ObjInfo as ProtoItem.ItemBaseInfo;
            // Buying also takes one unit and shares DealRespon, so the list rebuilds with the new
            // bag count.
            ProtoGameRequest.ItemBuyRequest mRequst = new ProtoGameRequest.ItemBuyRequest();
            mRequst.IDItem = mInfo.ID;
            mRequst.Nums = 1;
            mRequst.ProtoCMD = (int)ProtoGameCMD.CMD.ItemBuyRequest;
            MSocketService.Instance.SendProBuf(mRequst, DealRespon);
        }
    }

    private void UseXiuShu()
    {
		MSocketService.Instance.SendCMCRequest((int)ProtoGameCMD.CMD.CleanMarryTimeRequest,DealXSRespon);
    }
    public void DealRespon(MPacketRespon pInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealRespon", new object[] { gameObject, pInfo }))
        {
            return;
        }

        UIFactory.Instance.HiddenWaitBar();
        
        // Rebuilding by mode refreshes each row's count and price labels.
        switch (inType)
        {

            case 1:
                UpdateXiuShu();
                break;
            case 2:
                UpdateSongHua();
                break;

        }


    }


    public void DealXSRespon(MPacketRespon pInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealXSRespon", new object[] { gameObject, pInfo }))
        {
            return;
        }

        UIFactory.Instance.HiddenWaitBar();
        // Only mode 1 follows the clear with a detail request, for the player in
        // MDBFactory.Instance.mMerryPlayerDetail; mode 2 only hides the wait bar.
        switch (inType)
        {

            case 1:

                ProtoGameRequest.MarryPlayerDetailRequest mRequet = new ProtoGameRequest.MarryPlayerDetailRequest();
                mRequet.PlayerID =MDBFactory.Instance.mMerryPlayerDetail.IconInfo.PlayerID;
                mRequet.ProtoCMD = (int)ProtoGameCMD.CMD.MarryPlayerDetailRequest;
                MSocketService.Instance.SendProBuf(mRequet, DealInfoRespon);
                break;
            case 2:

                break;

        }
    }
    public void DealInfoRespon(MPacketRespon pInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealInfoRespon", new object[] { gameObject, pInfo }))
        {
            return;
        }

        // After the detail reply this panel closes, and the game frame panel then hides its point
        // and closes too.
        UIFactory.Instance.HiddenWaitBar();
        HandleCloseButton();
        UIFactory.Instance.GameFramePanel. HiddenPoint();
        UIFactory.Instance.GameFramePanel.HandleCloseButton();
    }

    public override void OnDestroy()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnDestroy", new object[] { gameObject }))
        {
            return;
        }

        // Rerunning Start resets that panel's buttons and sends a new MarryPlayerDetailRequest, so
        // its data reflects what was used or bought here.
        if (UIFactory.Instance.GetPanel("PanelPlayerDetail") != null)
        {
            UIFactory.Instance.GetPanel("PanelPlayerDetail").GetComponent<MUIPlayerDetailPanel>().Start();
        }
    }
}
