/*
 * Sends a typed declaration to another player. ShowUI stores the target's ID and head-icon data
 * statically and opens "PanelQHXY". The BTSend button then sends the text twice, as a
 * PartakeMarryRequest and as a chat message naming the target. The PartakeMarryRequest reply
 * restarts the PanelXQLook list and closes this panel, while Start and HandleCloseButton advance
 * the panel-learning flow when it is active.
 */
using UnityEngine;
using ProtoBuf;
using ProtoGameRespon;

public class MUIQHXYPanel : MUIPanel
{

    public static string ModuleName = "muiqhxypanel_lua";
    public static void ShowUI(ProtoGameRespon.HeadIconInfo HeadIconInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".ShowUI", new object[] { HeadIconInfo }))
        {
            return;
        }

        mPlayerID = HeadIconInfo.PlayerID;
        mHeadIconInfo = HeadIconInfo;
        UIFactory.Instance.InitPanel("PanelQHXY");

    }

    //输入款
    public UIInput mInput;
    //关闭按钮
    public GameObject goCloseButton;

    //赠送者的ID
    public static long mPlayerID;

    //头像的信息
    public static ProtoGameRespon.HeadIconInfo mHeadIconInfo;

    /// <summary>
    /// Start and HandleCloseButton make no Lua takeover call; the learning step targets this panel
    /// on open and MUIXQLookPanel.goPanel on close.
    /// </summary>
    public  override void Start()
    {
        base.Start();
        bool isLean = MDBFactory.Instance.IsPanelLearn();
        if (isLean)
        {
            MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
        }
    }

    //虚方法用来响应关闭按钮
    public override void HandleCloseButton()
    {
        base.HandleCloseButton();
        bool isLean = MDBFactory.Instance.IsPanelLearn();
        if (isLean)
        {
            MDBFactory.Instance.UpdateLearnBaseNext(MUIXQLookPanel.goPanel);
        }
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
            // Empty input sends nothing and shows the GMTypeinfo error tip instead.
            if (mInput.value != string.Empty)
            {
                

                ProtoGameRequest.PartakeMarryRequest mRequest = new ProtoGameRequest.PartakeMarryRequest();
                mRequest.Declaration = mInput.value;
                mRequest.PlayerID = mPlayerID;
                mRequest.MarryType = (int)(SetDataType.XIANGQIN_SELECT);
                mRequest.ProtoCMD = (int)ProtoGameCMD.CMD.PartakeMarryRequest;
                MSocketService.Instance.SendProBuf(mRequest, DealRespon);

                //世界聊天消息
                //特殊消息用字段给区分
				ChatInfo mLoveInfo = ChatInfo.CreatInfo(2,mInput.value,0,mHeadIconInfo.Name);
				// The chat copy is sent separately from the marriage request, and its reply in
				// DealSendMsg only hides the wait bar.
				ProtoGameRequest.ChatSendRequest mRequest2 = new ProtoGameRequest.ChatSendRequest();
				mRequest2.chatSend = mLoveInfo;
				mRequest2.ProtoCMD = (int)ProtoGameCMD.CMD.ChatFreeSend;
				MSocketService.Instance.SendProBuf(mRequest2,DealSendMsg);
				
            }
            else
            {
                UIFactory.Instance.FloatTipError("GMTypeinfo", true);
            }
        }

    }

	private void DealSendMsg(MPacketRespon pInfo)
	{
		UIFactory.Instance.HiddenWaitBar();

	}

    public void DealRespon(MPacketRespon pInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealRespon", new object[] { gameObject, pInfo }))
        {
            return;
        }
        UIFactory.Instance.HiddenWaitBar();

        // Assumes PanelXQLook is still open, because GetPanel's result is used directly.
        UIFactory.Instance.GetPanel("PanelXQLook").GetComponent<MUIXQLookPanel>().ReStart();
        MUIXQLookPanel.InType = true;
        // HandleCloseButton here also runs the learning step toward that panel.
        HandleCloseButton();
    }
}
