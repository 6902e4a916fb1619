/*
 * Shows another player's profile and the actions on it. ShowUI or ShowUINew stores the head-icon
 * data and a close callback in static fields and opens "PanelPlayerDetail". Start then sets the
 * default button states and sends a MarryPlayerDetailRequest, whose reply goes through DealRespon
 * into UpdateInfo to fill the labels and reveal further buttons. The look, report and sound
 * buttons read sInfo, which is set only once that reply arrives. OnDestroy clears the static
 * fields, so they must be set again before the next opening.
 */
using UnityEngine;
using ProtoBuf;

public class MUIPlayerDetailPanel : MUIPanel
{

    public static string ModuleName = "muiplayerdetailpanel_lua";
    public static void ShowUI(ProtoGameRespon.HeadIconInfo sHeadIconInfo)
    {
        // Uses UIFactory.Instance.ShowGameFrame as the close callback that the BTTeam button later
        // passes on.
        ShowUINew(sHeadIconInfo,UIFactory.Instance.ShowGameFrame);
    }
    public static void ShowUINew(ProtoGameRespon.HeadIconInfo sHeadIconInfo, NetEvent.CloseTeamInfoDelegate mCloseDeleg)
    {
        // Each entry point first calls Util.LuaToTakeOver with the module-qualified method name;
        // when it returns true, the C# body is skipped.
        if (Util.LuaToTakeOver(ModuleName + ".ShowUINew", new object[] { sHeadIconInfo }))
        {
            return;
        }

        mHeadIconInfo = sHeadIconInfo;
        CloseDeleg = mCloseDeleg;
        // The data is stored even when it is null, but the panel opens only for non-null info,
        // because Start reads mHeadIconInfo.PlayerID.
        if (mHeadIconInfo != null)
        {
            UIFactory.Instance.InitPanel("PanelPlayerDetail");
        }

    }

    //形象对象
    public UISprite IconBG;
    //头像贴图
    public UITexture Icon;
    //名字标签
    public UILabel TxtName;
    //性别标签
    public UILabel TxtSex;
    //是否在线标签
    public UILabel TxtOnLine;
    //级别标签
    public UILabel TxtLevel;
    //魅力标签
    public UILabel TxtML;
    //侠侣名字标签
    public UILabel TxtXL;
    //侠侣级别标签
    public UILabel TxtXLLevel;
    //帮派标签
    public UILabel TxtGang;
    //攻击力标签
    public UILabel TxtAtk;
    //送花按钮物体赋值
    public GameObject SHObj;
    //赠花按钮物体赋值
    public GameObject GHObj;
     //查看按钮物体赋值
    public GameObject LookObj;
    //音频按钮物体
    public GameObject SoundObj;
    //大图物体
    public GameObject BigObj;
    //举报按钮物体
    public GameObject TSObj;
    //形象对象
    public UISprite IconBGBig;
    //头像贴图
    public UITexture IconBig;

    //封闭方法用来 显示窗体
    public static NetEvent.CloseTeamInfoDelegate CloseDeleg;

    //头像的相关信息
    public static ProtoGameRespon.HeadIconInfo mHeadIconInfo;

    //婚姻资料
    public ProtoGameRespon.MerryPlayerDetail sInfo;

    //销毁时执行
    public void OnDestroy()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnDestroy", new object[] { gameObject }))
        {
            return;
        }

        //释放赋值
        mHeadIconInfo = null;
        //释放赋值
        CloseDeleg = null;
    }

    //主界面初始化
    public void Start()
    {
        if (Util.LuaToTakeOver(ModuleName + ".Start", new object[] { gameObject }))
        {
            return;
        }

        //送花按钮物体赋值
        MNGUITools.SetActive(SHObj,true);
        //赠花按钮物体赋值
         MNGUITools.SetActive(GHObj,false);
         //查看按钮物体赋值
        MNGUITools.SetActive(LookObj,false);
        //大图物体
        MNGUITools.SetActive(BigObj,false);
        //举报按钮
        MNGUITools.SetActive(TSObj,false);
        //音频按钮物体
        MNGUITools.SetActive(SoundObj,false);

        //新建请求
        ProtoGameRequest.MarryPlayerDetailRequest mRequet = new ProtoGameRequest.MarryPlayerDetailRequest();
        // The request goes out before the own-profile check below, and its reply comes later
        // through DealRespon, so the button states set here show until UpdateInfo runs.
        mRequet.PlayerID = mHeadIconInfo.PlayerID;
        mRequet.ProtoCMD = (int)ProtoGameCMD.CMD.MarryPlayerDetailRequest;
        MSocketService.Instance.SendProBuf(mRequet, DealRespon);

        //判定是否是自己
        if (MDBFactory.Instance.IsMe(mHeadIconInfo.PlayerID))
        {
            // On one's own profile the send-flower button is replaced by BTGH and reporting stays
            // hidden; UpdateInfo repeats the IsMe check before it shows the report button.
            MNGUITools.SetActive(SHObj,false);
            MNGUITools.SetActive(GHObj,true);
            MNGUITools.SetActive(TSObj,false);
        }
    }

    //返回方法
    public void DealRespon(MPacketRespon pInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealRespon", new object[] { gameObject, pInfo }))
        {
            return;
        }

        UpdateInfo(pInfo.ProtoRespon.PlayerDetailRespon);
        UIFactory.Instance.HiddenWaitBar();
    }

    public void UpdateInfo(ProtoGameRespon.MerryPlayerDetail mInfo)
    {
        // sInfo is stored before the Lua check, so HandleClick can read the reply even when Lua
        // handles the display.
        sInfo = mInfo;
        if (Util.LuaToTakeOver(ModuleName + ".UpdateInfo", new object[] { gameObject, mInfo }))
        {
            return;
        }

        if (mInfo != null)
        {
            // Both frames take the same quality sprite from XiaKeID, but only the small Icon gets
            // a texture here; IconBig is filled by the BTLook download.
            IconBG.spriteName = MUIItemBase.GetItemQulityBigSprName(mInfo.IconInfo.XiaKeID);
            IconBGBig.spriteName = MUIItemBase.GetItemQulityBigSprName(mInfo.IconInfo.XiaKeID);
            UIFactory.SetIconTex(gameObject.name, mInfo.IconInfo.XiaKeID, Icon);
            TxtName.text = mInfo.IconInfo.Name;
            TxtSex.text =Txt.GetString("PanelPlayerDetail1") + mInfo.IconInfo.SexStr;
            TxtOnLine.text = Txt.GetString("PanelPlayerDetail2") + mInfo.IsOnLineStr;
            TxtLevel.text = Txt.GetString("PanelPlayerDetail3") + mInfo.IconInfo.Level.ToString();
            TxtML.text = Txt.GetString("PanelPlayerDetail4") + mInfo.charm.ToString();
            TxtXL.text = Txt.GetString("PanelPlayerDetail5") + mInfo.XiaLvNameStr;
            TxtXLLevel.text = Txt.GetString("PanelPlayerDetail6") + MDBFactory.Instance.GetXiaLvLevel(mInfo.XiaLvLevel).ToString();
            TxtGang.text = Txt.GetString("PanelPlayerDetail7") + mInfo.GangNameStr;
            TxtAtk.text = Txt.GetString("PanelPlayerDetail8") + mInfo.Atk.ToString();
            // Url holds a number. For example, "12" parses to 12, which is above zero, so image 12
            // is downloaded at index 0 into the 64x64 Icon and the look button shows; null, empty
            // or "0" hides the look button.
            if (mInfo.IconInfo.Url != null && mInfo.IconInfo.Url != string.Empty && int.Parse(mInfo.IconInfo.Url) > 0)
            {
                MDownloadClient.Instance.GetImaIcon(int.Parse(mInfo.IconInfo.Url), mInfo.IconInfo.PlayerID, 0, DownLoadIma);
                MNGUITools.SetActive(LookObj,true);
                // The report button shows only on someone else's profile that has an uploaded
                // image.
                if(!MDBFactory.Instance.IsMe(mHeadIconInfo.PlayerID))
                {
                    MNGUITools.SetActive(TSObj,true);
                }

            }
            else
            {
                MNGUITools.SetActive(LookObj,false);
            }

            // Nothing here hides SoundObj; that relies on Start having hidden it.
            if(sInfo.soundUrl != null)
            {
                MNGUITools.SetActive(SoundObj,true);
            }

           
        }
    }
   

  public void DownLoadIma(MDownloadInfo md)
    {
        // Skipped when Icon is null, which in Unity includes a destroyed component, so a late
        // download writes nothing.
        if (Icon != null)
        {
            Icon.mainTexture = md.CreatImage(64, 64);
        }
    }

    public void DownLoadImaBig(MDownloadInfo md)
    {
        if (IconBig != null)
        {
            IconBig.mainTexture = md.CreatImage(400,400 );
        }
    }

    public void DownLoadSound(MDownloadInfo md)
    {
        if (md.downData != null)
        {
        }
        else
        {
            // Only a failed download is acted on, by logging its errorInfo.
            Debug.Log(md.errorInfo);
        }
    }
    //虚方法用来处理按钮的 点击事件,此按钮为 自有函数
    public override void HandleClick(GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new object[] { gameObject, go }))
        {
            return;
        }

        // Buttons are matched by name through UIFactory.IsClick; the else-if chain means one click
        // runs at most one branch.
        if (UIFactory.IsClick(go, "BTSH"))
        {
            MUISongHuaPanel.ShowSongHua(mHeadIconInfo.PlayerID);
        }
        else if (UIFactory.IsClick(go, "BTGH"))
        {
            UIFactory.Instance.InitPanel("PanelScreenshot");
        }
        else if (UIFactory.IsClick(go, "BTLook"))
        {
            // Repeats UpdateInfo's Url test on sInfo and requests image index 1 for the 400x400
            // view, whose frame is shown before the download finishes.
            if (sInfo.IconInfo.Url != null && sInfo.IconInfo.Url != string.Empty && int.Parse(sInfo.IconInfo.Url) > 0)
            {
                MNGUITools.SetActive(BigObj,true);
                MDownloadClient.Instance.GetImaIcon(int.Parse(sInfo.IconInfo.Url), sInfo.IconInfo.PlayerID, 1, DownLoadImaBig);
            }
        }
        else if (UIFactory.IsClick(go,"BTSX"))
        {
            MNGUITools.SetActive(BigObj,false);
        }
        else if (UIFactory.IsClick(go, "BTTeam"))
        {
            // Hands the stored close callback on to the next panel, then closes this one.
            UIFactory.ShowPanelViewPlay(mHeadIconInfo.Name, CloseDeleg);
			HandleCloseButton();
        }
        else if(UIFactory.IsClick(go,"BTTS"))
        {
            ProtoGameRequest.ComplaintRequest mRequest = new ProtoGameRequest.ComplaintRequest();
            // Reports the player taken from the reply rather than from mHeadIconInfo; DealTSRespon
            // only hides the wait bar.
            mRequest.PlayerID = sInfo.IconInfo.PlayerID;
            mRequest.ProtoCMD = (int)ProtoGameCMD.CMD.ComplaintRequest;
            MSocketService.Instance.SendProBuf(mRequest,DealTSRespon);

        }
        else if(UIFactory.IsClick(go,"BTSound"))
        {
            if (sInfo.soundUrl != null)
            {
                // soundUrl only gates the request; the download is asked for with a fixed "0" and
                // the player ID, and DownLoadSound receives the result.
                MDownloadClient.Instance.GetSound("0", sInfo.IconInfo.PlayerID, DownLoadSound, false);
            }
        }
   } 

    public void DealTSRespon(MPacketRespon pInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealTSRespon", new object[] { gameObject, pInfo }))
        {
            return;
        }
        UIFactory.Instance.HiddenWaitBar();

    }
}
