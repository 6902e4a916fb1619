/*
 * Manages two paged lists used to pick a fight target. The left list (list1, qQList) holds
 * LootXiaLvInfo rows, and the right list (list2, qQInfoList) holds LootInfo rows for one partner
 * id kept in currentXiaLvID. OnEnable asks the server for the player's marriage detail, and
 * DealYYCRespon then either reloads the right list after a fight or resets paging and search and
 * loads the left list. Each request goes out through MSocketService.SendProBuf with a callback.
 * The isClickMore flags pick an appending callback (DealMore, DealMore1) over a replacing one
 * (DealStart, DealStart1), and appending replies add the new page after the cached ZhaoQinTempList
 * rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoItem;
using ProtoGameRespon;
using ProtoGameRequest;

/// <summary>
/// 抢亲面板
/// </summary>
public class QiangQinPanel : MUIPanel
{
    /// <summary>
    /// 左边列表
    /// </summary>
    public MUIList qQList;

    /// <summary>
    /// 右边列表
    /// </summary>
    public MUIList qQInfoList;

    /// <summary>
    /// Paging state for the left list. isClickMore1 makes the next reply append instead of replace,
    /// and currIndex1 is the start offset sent to the server, growing by oneMorePage1 per More
    /// click: 0, 10, 20.
    /// </summary>
    public bool isClickMore1 = false;
    public int currIndex1=0;
    public int oneMorePage1 = 10;
    public string currSearchString1 = string.Empty;

    /// <summary>
    /// The same paging state for the right list. DealYYCRespon resets both pages to index 0 and
    /// size 10.
    /// </summary>
    public bool isClickMore2 = false;
    public int currIndex2 = 0;
    public int oneMorePage2 = 10;
    public string currSearchString2 = string.Empty;

    public LootXiaLvInfo lootXiaLvInfo;

    public LootXiaLvList lootXiaLvList;

    /// <summary>
    /// 抢亲信息数据
    /// </summary>
    public LootInfo lootInfo;

    /// <summary>
    /// 抢亲列表数据
    /// </summary>
    public LootInfoList lootInfoList;

    public GameObject list1;
    public GameObject list2;

    public GameObject btFaBu;
    public GameObject btGiveUp;

    /// <summary>
    /// 战斗锁定
    /// </summary>
    public GameObject btFight;

    /// <summary>
    /// 查看
    /// </summary>
    public GameObject btLook;
    /// <summary>
    /// Set in Awake, so Instance returns the panel that awoke most recently and is null before any
    /// has awoken.
    /// </summary>
    private static QiangQinPanel qiangQinPanel = null;

    /// <summary>
    /// Caches of the real entries shown in the left and right lists. Appending replies copy them
    /// and then add the new page, and the FateValue -1 sentinel is never stored here.
    /// </summary>
    public List<object> ZhaoQinTempList1 = new List<object>();
    public List<object> ZhaoQinTempList2 = new List<object>();
    /// <summary>
    /// Partner id whose right list is shown. ShowList2 and EnterList2 set it, and
    /// SendUpdateList2Message, the fight start and the reload after a fight read it.
    /// </summary>
    public long currentXiaLvID = 0L;

    public UIInput input1;
    public UIInput input2;

    /// <summary>
    /// 是否强抢过亲密对象 强抢成功后 回退上个界面
    /// </summary>
    public bool isFight = false;

    public static string ModuleName = "qiangqinpanel_lua";

    void Awake()
    {
        qiangQinPanel = this; 
    }

    public static QiangQinPanel Instance
    {
        get { return qiangQinPanel; }
    }

    public void OnEnable()
    {
        if (Util.LuaToTakeOver(ModuleName + ".OnEnable", new System.Object[] { gameObject })) return;
        // Without cached marriage detail no request is sent and only a tip is shown, so neither
        // list is loaded.
        if(MDBFactory.Instance.mMerryPlayerDetail != null)
        {
            MarryPlayerDetailRequest ttq = new MarryPlayerDetailRequest()
            {
                PlayerID = MDBFactory.Instance.mMerryPlayerDetail.IconInfo.PlayerID,
                ProtoCMD = (int)RequestCmd.MarryPlayerDetailRequest
            };
            // DealYYCRespon does not read pInfo. When the reply arrives, it decides what to load
            // from MDBFactory.Instance.mMerryPlayerDetail.
            MSocketService.Instance.SendProBuf(ttq, DealYYCRespon);
        }
        else
        {
            UIFactory.Instance.FloatTipOk("JiaYuanName9", true);
        }
    }

    public void Start()
    {
        // The fight button's level and VIP thresholds come from the text table. int.Parse throws
        // FormatException if either text is not a whole number.
        btFight.GetComponent<MBTListItem>().LevelMin = int.Parse(Txt.GetString("QiangQinLevelMin"));
        btFight.GetComponent<MBTListItem>().VipMin = int.Parse(Txt.GetString("QiangQinVipMin"));
    }
    #region 请求与回应
    public void DealStart(MPacketRespon pInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealStart", new System.Object[] { gameObject, pInfo })) return;
        UIFactory.Instance.HiddenWaitBar();

        // A replacing reply also resets the view to the left list with btFaBu shown, so GiveUp's
        // reply, sent here, returns the view to that list.
        MNGUITools.DeActiveObject(list2);
        MNGUITools.ActiveObject(list1);
        MNGUITools.ActiveObject(btFaBu);

        lootXiaLvList = pInfo.ProtoRespon.LootXiaLvListRespon;
        // The cache is cleared before the new page is stored, so earlier pages and search results
        // are dropped.
        ZhaoQinTempList1.Clear();
        List<object> tempList = new List<object>();
        if (lootXiaLvList.ListInfo != null)
        {
            foreach (LootXiaLvInfo item in lootXiaLvList.ListInfo)
            {
                tempList.Add(item);
                ZhaoQinTempList1.Add(item);
            }
        }

        // When fewer rows than ListNum are held, one sentinel with FateValue -1 is added to the
        // shown list only. For example, ListNum 25 with 10 rows shows 11 entries.
        if (tempList.Count < lootXiaLvList.ListNum)
        {
            LootXiaLvInfo item = new ProtoGameRespon.LootXiaLvInfo();
            item.FateValue = -1;
            tempList.Add(item);
        }
        if (tempList != null)
        {
            qQList.UpdateList(tempList);
        }
    }

    public void DealMore(MPacketRespon pInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealMore", new System.Object[] { gameObject, pInfo })) return;
        UIFactory.Instance.HiddenWaitBar();

        lootXiaLvList = pInfo.ProtoRespon.LootXiaLvListRespon;
        List<object> tempList = new List<object>();
        // Appending reply: the shown list is the cached rows followed by the new page, and the
        // view is not switched. With ListNum 25 and pages of 10, the third page brings the total
        // to 25, so no sentinel is added.
        ZhaoQinTempList1.ForEach(i =>
        {
            tempList.Add(i);
        });
        if (lootXiaLvList.ListInfo != null)
        {
            foreach (LootXiaLvInfo item in lootXiaLvList.ListInfo)
            {
                tempList.Add(item);
                ZhaoQinTempList1.Add(item);
            }
        }
        if (tempList.Count < lootXiaLvList.ListNum)
        {
            LootXiaLvInfo item = new ProtoGameRespon.LootXiaLvInfo();
            item.FateValue = -1;
            tempList.Add(item);
        }
        if (tempList != null)
        {
            qQList.UpdateList(tempList);
        }
    }

    /// <summary>
    /// 按钮点击
    /// </summary>
    /// <param name="go"></param>
    public override void HandleClick(UnityEngine.GameObject go)
    {
        if (Util.LuaToTakeOver(ModuleName + ".HandleClick", new System.Object[] { gameObject, go })) return;
        if (UIFactory.IsClick(go, "BtFight1"))
        {
            lootXiaLvInfo = go.GetComponent<MBTListItem>().ObjInfo as LootXiaLvInfo;
            // lootXiaLvList.XiaLvID from the last left-list reply decides the case. A value of 0
            // opens the partner chooser, a match with the clicked row opens that row's right list,
            // and any other value only shows a tip.
            if (lootXiaLvList.XiaLvID == 0L)
            {
                MUIChooseXiaLvPanel.ShowUI(lootXiaLvInfo.XiaLvIcon, lootXiaLvInfo.XiaLvID, lootXiaLvInfo.PlayerID);
            }
            else if (lootXiaLvInfo.XiaLvID == lootXiaLvList.XiaLvID)
            {
                ShowList2(lootXiaLvInfo.XiaLvID);
            }
            else
            {
                UIFactory.Instance.FloatTipOk(Txt.GetString("ZhengXiaLv11"), false);
            }
        }
        else if (UIFactory.IsClick(go, "BtFight2"))
        {
            lootInfo = (go.GetComponent<MBTListItem>().ObjInfo as LootInfo);
            // A positive CDTime from the last right-list reply blocks the fight. Otherwise the
            // fight starts, and isFight makes the next DealYYCRespon reload the right list instead
            // of the left one.
            if (lootInfoList.CDTime > 0)
            {
                UIFactory.Instance.FloatTipOk(Txt.GetString("ZhengXiaLv12"), false);
            }
            else
            {
                UIFactory.Instance.StartFightZXL(this.currentXiaLvID, lootInfo.XiaLvIcon.PlayerID, lootInfo.XiaLvIcon.Name);
                isFight = true;
            }
        }
        else if (UIFactory.IsClick(go, "BtMore1"))
        {
            // The flag is set before sending so the send method picks DealMore, and the send
            // method clears the flag itself.
            isClickMore1 = true;
            currIndex1 += oneMorePage1;
            SendUpdateList1Message();
        }
        else if (UIFactory.IsClick(go, "BtMore2"))
        {
            isClickMore2 = true;
            currIndex2 += oneMorePage2;
            SendUpdateList2Message();
        }
        else if (UIFactory.IsClick(go, "BtGiveUp"))
        {
            // GiveUp and ClearCD run as the confirm callbacks of these dialogs.
            UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIPayListPanel14"), Txt.GetString("ZhengXiaLv13"), Txt.GetString("Confirm"), Txt.GetString("Cancle"), GiveUp);
        }
        else if (UIFactory.IsClick(go, "BtCD"))
        {
            UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIPayListPanel14"), Txt.GetString("ZhengXiaLv14"), Txt.GetString("Confirm"), Txt.GetString("Cancle"), ClearCD);
        }
        else if (UIFactory.IsClick(go, "BTSS1"))
        {
            // The index and search text are reset even when the input is empty, but then no
            // request is sent and the shown list stays as it was.
            currIndex1 = 0;
            currSearchString1 = string.Empty;
            if (input1.value != string.Empty)
            {
                currSearchString1 = input1.value;
                SendUpdateList1Message();
            }
            else
            {
                UIFactory.Instance.FloatTweenTxt(Txt.GetString("LoveHouse21"));
            }
        }
        else if (UIFactory.IsClick(go, "BTSS2"))
        {
            currIndex2 = 0;
            currSearchString2 = string.Empty;
            if (input2.value != string.Empty)
            {
                currSearchString2 = input2.value;
                SendUpdateList2Message();
            }
            else
            {
                UIFactory.Instance.FloatTweenTxt(Txt.GetString("LoveHouse21"));
            }
        }
        else if (UIFactory.IsClick(go, "BtLook"))
        {
            lootXiaLvInfo = go.GetComponent<MBTListItem>().ObjInfo as LootXiaLvInfo;
            // Viewing needs the player's own partner id above zero and a row with a non-zero
            // PlayerID. The right list that opens is for the player's own partner, not for the
            // clicked row.
            if (MDBFactory.Instance.mMerryPlayerDetail.XiaLvID > 0L && lootXiaLvInfo.PlayerID != 0L)
            {
                ShowList2(MDBFactory.Instance.mMerryPlayerDetail.XiaLvID);
            }
            else
            {
                UIFactory.Instance.FloatTipOk(Txt.GetString("PanelKaiFuWheel8"), false);
            }
        }
    }
    #endregion

    public void ClearCD()
    {
        if (Util.LuaToTakeOver(ModuleName + ".ClearCD", new System.Object[] { gameObject })) return;
        // The reply replaces the right list through DealStart1.
        ClearCDRequest yatq = new ClearCDRequest()
        {
            Nums = 10,
            ProtoCMD = (int)RequestCmd.ClearCDRequest
        };
        MSocketService.Instance.SendProBuf(yatq, DealStart1);
    }

    public void GiveUp()
    {
        if (Util.LuaToTakeOver(ModuleName + ".GiveUp", new System.Object[] { gameObject })) return;
        GiveUpRequest yatq = new GiveUpRequest()
        {
            Nums = 10,
            ProtoCMD = (int)RequestCmd.GiveUpRequest
        };
        // The reply goes to DealStart, which replaces the left list and switches the view back to
        // it.
        MSocketService.Instance.SendProBuf(yatq, DealStart);
    }

    /// <summary>
    /// 进入列表2
    /// </summary>
    /// <param name="icon"></param>
    /// <param name="xiaLvID"></param>
    public void EnterList2(HeadIconInfo icon, long xiaLvID)
    {
        if (Util.LuaToTakeOver(ModuleName + ".EnterList2", new System.Object[] { gameObject, icon, xiaLvID })) return;
        MNGUITools.DeActiveObject(list1);
        MNGUITools.DeActiveObject(btFaBu);

        MNGUITools.ActiveObject(btGiveUp);
        MNGUITools.ActiveObject(list2);
        // Unlike ShowList2, this request sets no index. It sends the PlayerID from icon together
        // with the partner id.
        this.currentXiaLvID = xiaLvID;
        ChooseFightRequest yatq = new ChooseFightRequest()
        {
            Num = oneMorePage2,
            XiaLvID = xiaLvID,
            PlayerID = icon.PlayerID,
            ProtoCMD = (int)RequestCmd.ChooseFightRequest
        };
        if (isClickMore2)
        {
            isClickMore2 = false;
            MSocketService.Instance.SendProBuf(yatq, DealMore1);
        }
        else
        {
            MSocketService.Instance.SendProBuf(yatq, DealStart1);
        }
    }

    public void ShowList2(long xiaLvID)
    {
        if (Util.LuaToTakeOver(ModuleName + ".ShowList2", new System.Object[] { gameObject, xiaLvID })) return;
        MNGUITools.DeActiveObject(list1);
        // btGiveUp replaces btFaBu only when the player has no partner and is not married.
        // Otherwise both buttons keep their current state.
        if (MDBFactory.Instance.mMerryPlayerDetail.XiaLvID > 0L || MDBFactory.Instance.mMerryPlayerDetail.IsMerry)
        {
        }
        else
        {
            MNGUITools.DeActiveObject(btFaBu);
            MNGUITools.ActiveObject(btGiveUp);
        }
        MNGUITools.ActiveObject(list2);
        this.currentXiaLvID = xiaLvID;
        // Uses currIndex2 and currSearchString2, so a More click or a search on the right list
        // continues from them.
        XiangQinListRequest yatq = new XiangQinListRequest()
        {
            index = currIndex2,
            Num = oneMorePage2,
            XiaLvID = xiaLvID,
            MarryType = (int)MarryListType.DealQinDaoShi2,
            Name = currSearchString2,
            ProtoCMD = (int)RequestCmd.XiangQinListRequest
        };
        if (isClickMore2)
        {
            isClickMore2 = false;
            MSocketService.Instance.SendProBuf(yatq, DealMore1);
        }
        else
        {
            MSocketService.Instance.SendProBuf(yatq, DealStart1);
        }
    }

    public void DealYYCRespon( MPacketRespon pInfo)
    {
        if (MDBFactory.Instance.mMerryPlayerDetail != null)
        {
            if (isFight)
            {
                // Uses the partner id of the list 2 that was last shown.
                isFight = false;
                ShowList2(currentXiaLvID);
            }
            else
            {
                // The normal path resets the view to the left list and resets both lists' paging,
                // page sizes and search texts before requesting page 0.
                MNGUITools.DeActiveObject(list2);
                MNGUITools.DeActiveObject(btGiveUp);
                MNGUITools.ActiveObject(btFaBu);
                MNGUITools.ActiveObject(list1);

                currIndex1 = 0;
                currIndex2 = 0;
                oneMorePage1 = 10;
                oneMorePage2 = 10;
                currSearchString1 = string.Empty;
                currSearchString2 = string.Empty;
                input1.value = string.Empty;
                input2.value = string.Empty;

                XiangQinListRequest yatq = new XiangQinListRequest()
                {
                    index = currIndex1
                };
                // A player with a partner, or one already married, gets list type DealQinDaoShi3
                // and the look button. Otherwise the type is DealQinDaoShi1 and the fight button
                // is shown.
                if (MDBFactory.Instance.mMerryPlayerDetail.XiaLvID > 0L || MDBFactory.Instance.mMerryPlayerDetail.IsMerry)
                {
                    yatq.MarryType = (int)MarryListType.DealQinDaoShi3;
                    MNGUITools.DeActiveObject(btFight);
                    MNGUITools.ActiveObject(btLook);
                }
                else
                {
                    yatq.MarryType = (int)MarryListType.DealQinDaoShi1;
                    MNGUITools.DeActiveObject(btLook);
                    MNGUITools.ActiveObject(btFight);
                }
                yatq.Num = oneMorePage1;
                yatq.Name = currSearchString1;
                yatq.ProtoCMD = (int)RequestCmd.XiangQinListRequest;
                if (isClickMore1)
                {
                    isClickMore1 = false;
                    MSocketService.Instance.SendProBuf(yatq, DealMore);
                }
                else
                {
                    MSocketService.Instance.SendProBuf(yatq, DealStart);
                }
                // isFight is cleared on both paths.
                isFight = false;
            }
        }
    }

    #region 请求与回应
    public void DealMore1(MPacketRespon pInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealMore1", new System.Object[] { gameObject, pInfo })) return;
        UIFactory.Instance.HiddenWaitBar();

        // Right-list version of DealMore: cached rows plus the new page, with a FateValue -1
        // sentinel while fewer than ListNum are held. The view is left unchanged.
        lootInfoList = pInfo.ProtoRespon.LootInfoListRespon;
        List<object> tempList = new List<object>();
        ZhaoQinTempList2.ForEach(i =>
        {
            tempList.Add(i);
        });
        if (lootInfoList.ListInfo != null)
        {
            foreach (LootInfo item in lootInfoList.ListInfo)
            {
                tempList.Add(item);
                ZhaoQinTempList2.Add(item);
            }
        }
        if (tempList.Count < lootInfoList.ListNum)
        {
            LootInfo item = new ProtoGameRespon.LootInfo();
            item.FateValue = -1;
            tempList.Add(item);
        }
        if (tempList != null)
        {
            qQInfoList.UpdateList(tempList);
        }
    }

    public void DealStart1(MPacketRespon pInfo)
    {
        if (Util.LuaToTakeOver(ModuleName + ".DealStart1", new System.Object[] { gameObject, pInfo })) return;
        UIFactory.Instance.HiddenWaitBar();
        lootInfoList = pInfo.ProtoRespon.LootInfoListRespon;

        // Clears the right-list cache, so this reply replaces everything shown in qQInfoList.
        // Unlike DealStart, it does not switch the visible list.
        ZhaoQinTempList2.Clear();
        List<object> tempList = new List<object>();
        if (lootInfoList.ListInfo != null)
        {
            foreach (LootInfo item in lootInfoList.ListInfo)
            {
                tempList.Add(item);
                ZhaoQinTempList2.Add(item);
            }
        }

        if (tempList.Count < lootInfoList.ListNum)
        {
            LootInfo item = new ProtoGameRespon.LootInfo();
            item.FateValue = -1;
            tempList.Add(item);
        }
        if (tempList != null)
        {
            qQInfoList.UpdateList(tempList);
        }
    }
    #endregion

    /// <summary>
    /// 返回左边列表
    /// </summary>
    public void SendUpdateList1Message()
    {
        if (Util.LuaToTakeOver(ModuleName + ".SendUpdateList1Message", new System.Object[] { gameObject })) return;
        // The list type follows the same rule as DealYYCRespon.
        XiangQinListRequest yatq = new XiangQinListRequest()
        {
            index = currIndex1,
            MarryType = (MDBFactory.Instance.mMerryPlayerDetail != null && (MDBFactory.Instance.mMerryPlayerDetail.XiaLvID > 0L || MDBFactory.Instance.mMerryPlayerDetail.IsMerry)) ? (int)MarryListType.DealQinDaoShi3 : (int)MarryListType.DealQinDaoShi1,
            Num = oneMorePage1,
            Name = currSearchString1,
            ProtoCMD = (int)RequestCmd.XiangQinListRequest
        };
        // Because the flag is cleared before sending, each More click gives one appending reply,
        // and a later plain send replaces the list.
        if (isClickMore1)
        {
            isClickMore1 = false;
            MSocketService.Instance.SendProBuf(yatq, DealMore);
        }
        else
        {
            MSocketService.Instance.SendProBuf(yatq, DealStart);
        }
    }

    public void SendUpdateList2Message()
    {
        if (Util.LuaToTakeOver(ModuleName + ".SendUpdateList2Message", new System.Object[] { gameObject })) return;
        // Reads currentXiaLvID, so it targets the intended partner only after ShowList2 or
        // EnterList2 has set that id; before that it sends 0.
        XiangQinListRequest yatq = new XiangQinListRequest()
        {
            index = currIndex2,
            MarryType = (int)MarryListType.DealQinDaoShi2,
            Num = oneMorePage2,
            Name = currSearchString2,
            XiaLvID = currentXiaLvID,
            ProtoCMD = (int)RequestCmd.XiangQinListRequest
        };
        if (isClickMore2)
        {
            isClickMore2 = false;
            MSocketService.Instance.SendProBuf(yatq, DealMore1);
        }
        else
        {
            MSocketService.Instance.SendProBuf(yatq, DealStart1);
        }
    }

    public void OnDisable()
    {
        // btFaBu is shown again on disable, so the next opening starts with it visible until a
        // handler hides it.
        MNGUITools.ActiveObject(btFaBu);
    }
}
