/*
 * Shows the details of one piece of equipment and routes its buttons. The static HandleEquip is
 * set before the panel opens and picks the entry mode. Update reads the equipment from an
 * MDBFactory temp slot once. UpdateEquipInfo stores it and ExchangeInterState picks the button
 * grid. ReadEquipStrongInfo then calls back StrongData or Strongdata, which keep the loaded
 * strengthen table and call AssinEquip to draw icon, name, stats, set bonuses and next-level
 * gains. Every method first offers itself to a Lua hook named from ModuleName and skips its own
 * body when that hook reports true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ProtoBuf;
using System.Xml.Serialization;
using ProtoItem;
using ProtoGameRespon;
using ProtoGameRequest;
using Object = UnityEngine.Object;
/// <summary>
/// 装备信息
/// </summary>
public class MUIEquipAtrribute : MUIEquipPanelPar
{
    /// <summary>
    /// Entry modes of the panel. Bag and Put choose a button grid in ExchangeInterState. Chip loads
    /// nothing in Update and gets the chip-list title. Look also re-activates two panels in
    /// OnDestroy. Other reads SeeEquipInfoTemp instead of EquipInfoTemp.
    /// </summary>
    public enum HandleState
    {
        Bag,     //背包
        Put,     //卸下
        Chip,    //装备碎片
        Look,    //查看
        Other,   //查看他人
    }
    /// <summary>
    /// Static, so it is shared by every instance and keeps its value between openings until
    /// reassigned. Its default 0 is Bag, the first enum member.
    /// </summary>
    public static HandleState HandleEquip = 0;   //判断装备从哪里进来的

    /// <summary>
    /// Prefix for every Lua hook name. Each method appends a dot and its own name, for example
    /// muiequipatrribute_lua.Start.
    /// </summary>
    public static string ModuleName = "muiequipatrribute_lua";

    /// <summary>
    /// ExchangeInterState hides all four of these groups and then shows at most one. In Put mode it
    /// shows Four or Three, and in Bag mode Two or One, split at quality 4.
    /// </summary>
    public Transform HandleFourGrid;           //已经穿着的装备四格子装备
    public Transform HandleTwoGrid;            //背包四格子装备
    public Transform HandleThreeGrid;          //已经穿着的装备格子三装备
    public Transform HandleOneGrid;           //背包装备格子

    //装备基本信息
    public UITexture EquipIcon;            //装备原图    
    public UISprite IconBJ;                //装备原图背景
    public UISprite SprintBj;             //装备名字背景
    public UISprite ZizhiBJ;              //资质背景
    public UILabel ENameLabel;             //装备名字
    public UILabel LeveLabel;              //装备等级/最高等级
    public UILabel EJianJieLabel;          //装备描述
    public UILabel EPijiLabel;             //装备品级


    //装备碎片合成
    public UITexture ECapTexture;                 //碎片头像
    public UILabel ECapLabel;                 //碎片头像
    /// <summary>
    /// Only element 0 of each of these background arrays is read. It gets the quality frame and the
    /// gray or normal tint of its set piece.
    /// </summary>
    public UISprite[] ECapTextureBK;           //碎片头像背景
    public UITexture EClothTexture;               //碎片头像
    public UILabel EClothLabel;               //碎片头像
    public UISprite[] EClothTextureBK;         //碎片头像背景
    public UITexture ENeckTexture;                //碎片头像
    public UILabel ENeckLabel;                //碎片头像
    public UISprite[] ENeckTextureBK;          //碎片头像背景
    public UITexture EWeaponTexture;              //碎片头像
    public UILabel EWeaponLabel;              //碎片头像
    public UISprite[] EWeaponTextureBK;        //碎片头像背景
    //
    //属性加成数值
    public UILabel[] ETwoLabel;               //加成属性
    public UILabel[] EThreeLabel;             //加成属性
    public UILabel[] EFourLabel;              //加成属性

     //
    //属性加成名字
    public UILabel[] TiTwoLabel;              //加成属性
    public UILabel[] TiThreeLabel;            //加成属性
    public UILabel[] TiFourLabel;             //加成属性
    //

    //属性加成开启数量
    public UILabel TEtwoLabel;                //加成属性
    public UILabel TEthreeLabel;              //加成属性
    public UILabel TEfourLabel;               //加成属性
    //
    //属性数值显示位置
    public MUIList MEAttriList;               //显示装备属性
    /// <summary>
    /// Every button here has its status tip shown or destroyed together, following IsStrStatus of
    /// the equipment status. ObjBigList follows IsBigStatus the same way.
    /// </summary>
    public MUIButton[] ObjStrList;            //装备状态（强化）
    public MUIButton[] ObjBigList;            //装备状态（提升）    
    /// <summary>
    /// Start adds an MUIEAttriInfoList to this object. It hands the component this object's label
    /// and the label on CuEAttriValueTile.
    /// </summary>
    public GameObject CuEAttriListobj;          //属性加成参考obj    
	public GameObject CuEAttriValueTile;          //属性加成参考objValue    
	/// <summary>
	/// WaitUpdate moves this to local position (0, 65, 0) when loading ends.
	/// </summary>
	public GameObject CenterPos;                 // 中心点座标

    /// <summary>
    /// Own equipment, set by the MEquipInfo overload of UpdateEquipInfo. ExchangeInterState,
    /// HandleClick and the Demount request read it.
    /// </summary>
    private MEquipInfo mEquipInfo;            //装备信息
    private MEquipSuiPian mEquipSuiPian;      //装备碎片信息
    /// <summary>
    /// Viewed equipment, set by the EquipInfo overload of UpdateEquipInfo. Strongdata passes it to
    /// AssinEquip.
    /// </summary>
    private EquipInfo mEquipLook;             //查看装备信息
    /// <summary>
    /// Team slot snapshot taken when Demount is clicked, before the request is sent. DealGetXiake
    /// compares the slot's new values with it.
    /// </summary>
    private MPosInfo Temp;
    /// <summary>
    /// Strengthen table for the own-equipment path, set in StrongData. AssinEquip(MEquipInfo) reads
    /// it for the next-level gains.
    /// </summary>
    private EquipStrongInfo mEquipStrongInfo;       //武器强化表
    /// <summary>
    /// Strengthen table for the viewing path, set in Strongdata. These two fields and the two
    /// callbacks differ only in letter case, so swapping them would give one path the other path's
    /// table.
    /// </summary>
    private EquipStrongInfo mequipstronginfo;       //武器强化表
    /// <summary>
    /// Set bonus section. It is shown together with BGSprite when the equipment has a nonzero
    /// FullId and hidden otherwise.
    /// </summary>
    public GameObject FulldObj;  //套装属性
    public GameObject BGSprite;  //套装属性背景
    public UILabel FullIdName;   //套装属性
    public UILabel Num_1;        //套装属性背景
    public UILabel Num_2;        //套装属性背景
    public UILabel Num_3;        //套装属性背景
    public UILabel Num_4;        //套装属性背景
    //强化后提升的属性
    public Transform[] ImprovedProp;//最下层0，依次递增


    //标题
    public override string GetTitle()
    {
        // ret receives the values returned by the Lua GetTitle hook. When that hook takes over,
        // its first value is cast to string and used as the title.
        object[] ret = null;
        if (Util.LuaToTakeOverRet(MUIEquipAtrribute.ModuleName + ".GetTitle", ref ret, new object[0])) { return (string)ret[0]; }
        // Every mode except Chip gets the equipment info title. Chip falls through to the chip
        // list title.
        if (HandleEquip == HandleState.Bag || HandleEquip == HandleState.Put || HandleEquip == HandleState.Other || HandleEquip == HandleState.Look)
        {
            return Txt.GetString("PanelEquipInfo");
        }
        return Txt.GetString("PanelEquipChipList");
    }

    //判断第几位次开始执行
    public override void Start()
    {
        // When Lua takes over the start, base.Start, the component wiring and the wait bar below
        // are all skipped.
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".Start", new object[] { gameObject })) { return; }
        base.Start();

        // AddComponent runs once here, so the GetComponent calls below find this new instance and
        // set both of its labels.
        CuEAttriListobj.AddComponent<MUIEAttriInfoList>();
        CuEAttriListobj.GetComponent<MUIEAttriInfoList>().TxtValue = CuEAttriListobj.GetComponent<UILabel>();
        CuEAttriListobj.GetComponent<MUIEAttriInfoList>().TxtValueTile = CuEAttriValueTile.GetComponent<UILabel>();





        // The wait bar stays up until WaitUpdate runs, 0.3 seconds after the first data pass in
        // Update, or until DealGetXiake hides it.
        UIFactory.Instance.ShowWaitBar();

    }

    //显示解决
    public void Update()
    {
        // A non-null result from the Lua Update hook skips this frame's own logic.
        if (CallLuaMethod("Update", new object[] { gameObject }) != null) { return; }

        // IsUpdate works as a one-shot flag. It is cleared at once, so the data load below runs on
        // a single frame until something sets the flag again.
        if (IsUpdate)
        {
            // Invoke calls the method by its name, so renaming WaitUpdate would keep the wait bar
            // from being hidden.
            Invoke("WaitUpdate", 0.3f);
            IsUpdate = false;
            switch (HandleEquip)
            {
                // Bag, Put and Look all read EquipInfoTemp. Which UpdateEquipInfo overload runs is
                // fixed at compile time by that field's declared type.
                case HandleState.Bag:      //有武器信息
                case HandleState.Put:
                case HandleState.Look:
                    UpdateEquipInfo(MDBFactory.Instance.EquipInfoTemp); //数据保存临时解决方案=====
                    break;
                // Chip mode loads no equipment here, so no grid, stats or set section are drawn by
                // this pass.
                case HandleState.Chip:   //合成的碎片信息
                    break;
                case HandleState.Other:
                    // Other mode reads the separate SeeEquipInfoTemp slot.
                    UpdateEquipInfo(MDBFactory.Instance.SeeEquipInfoTemp);
                    break;
            }
        }
    }

    /// <summary>
    /// 等待价值完毕
    /// </summary>
    public void WaitUpdate()
    {
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".WaitUpdate", new object[] { gameObject })) { return; }
        // Runs once per data pass, 0.3 seconds after Update scheduled it. It also advances the
        // guide through UpdateLearnNext.
        CenterPos.transform.localPosition = new Vector3(0, 65, 0);
        UIFactory.Instance.HiddenWaitBar();
        MDBFactory.Instance.UpdateLearnNext();//引导

    }

    //获取装备ID
    public MEquipInfo EquioInfo
    {
        // Returns whatever the MEquipInfo overload of UpdateEquipInfo last stored. The viewing
        // path does not change it.
        get { return mEquipInfo; }
    }


    //处理按键
    public override void HandleClick(GameObject go)
    {
        // Each branch matches the clicked object by name through UIFactory.IsClick. Only the first
        // matching branch runs.
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".HandleClick", new object[] { gameObject, go })) { return; }

        if (UIFactory.IsClick(go, "IntensifyButton"))            //强化
        {
            // Strengthening needs player level 5 or more, and below that TipFunctionDiable is
            // given the same 5. Before PanelIntensify opens, the alert frame is closed and this
            // equipment is placed into EquipInfoTemp.
            if (MDBFactory.Instance.XiaKePlayer.Level >= 5)
            {
                MDebug.Log("强化");
                UIFactory.Instance.CloseAlertFramePanel();
                MDBFactory.Instance.EquipInfoTemp = mEquipInfo;
                UIFactory.Instance.ShowGamePanel("PanelIntensify");
            }
            else
            {
                UIFactory.Instance.TipFunctionDiable(5);
            }
        }
        else if (UIFactory.IsClick(go, "Change"))           //更换
        {
            // Replacing opens PanelSelectEquip as an alert panel after closing the current alert
            // frame.
            MDebug.Log("更换");
            UIFactory.Instance.CloseAlertFramePanel();
            UIFactory.Instance.ShowGameAlertPanel("PanelSelectEquip");
        }

        else if (UIFactory.IsClick(go, "Demount"))           //卸下
        {
            MDebug.Log("卸下");

            // Both snapshots are taken before SendProBuf, because DealGetXiake reads Temp when the
            // reply arrives to work out what changed.
            Temp = MDBFactory.Instance.TeamList.GetPosInfo(MDBFactory.Instance.TeamPosIdTemp);//原来的数值
            AtkNums = MDBFactory.Instance.TeamList.AtkNums;//原来的数值

            TeamPosUpdateRequir mTeamPosUpdateRequir = new TeamPosUpdateRequir();
            // The request names the team slot from TeamPosIdTemp, update type 2 and this
            // equipment. DealGetXiake is registered as the reply handler.
            mTeamPosUpdateRequir.PosID = MDBFactory.Instance.TeamPosIdTemp;//槽位ID	槽位小于0表示未上阵	是?	int32	
            mTeamPosUpdateRequir.ActUpdate = 2;//更新类型	位选值	是?	int32	
            mTeamPosUpdateRequir.AddEquip = mEquipInfo;//装备列表	（强化，装备，脱，洗练）	是?	累计	
            mTeamPosUpdateRequir.ProtoCMD = CommandID.TeamUpdate;//协议号
            MSocketService.Instance.SendProBuf(mTeamPosUpdateRequir, DealGetXiake);    

        }
        else if (UIFactory.IsClick(go, "Sophistication"))       //洗练
        {
           // Three checks run in this order: the item must allow refining (IsXiLian), the player
           // must be level 19 or more, and the equipment must be level 5 or more. For example, a
           // level 25 player with level 3 equipment that allows refining gets the EquipLabe126
           // text. A level 10 player gets TipFunctionDiable(19) whatever the equipment level, and
           // an item that does not allow refining gets EquipLabe130 before any level is checked.
           if(mEquipInfo.ItemInfo.IsXiLian){
                 if(MDBFactory.Instance.XiaKePlayer.Level >= 19){   //洗炼
                   
                   if(mEquipInfo.Level >= 5)
                   {
                        MDBFactory.Instance.EquipInfoTemp = mEquipInfo;
                        UIFactory.Instance.CloseAlertFramePanel();
                        UIFactory.Instance.ShowGamePanel("Panelsophistication");
                   }
                   
                   else{
                        UIFactory.Instance.FloatTweenTxt(Txt.GetString("EquipLabe126"));
 
                    }
        
                }else{
                    UIFactory.Instance.TipFunctionDiable(19);
                }
            }else{
                 UIFactory.Instance.FloatTweenTxt(Txt.GetString("EquipLabe130"));
            }

        }
        else if (UIFactory.IsClick(go, "TaoZdesc"))       //引导
        {

                MDBFactory.Instance.UpdateLearnNext();//引导
        }
    }

    //更新信息
    public void UpdateEquipInfo(MEquipInfo _equipInfo)
    {
        // Stores the equipment, sets the button grid, then requests its strengthen data.
        // AssinEquip runs later from the StrongData callback, so the field must be assigned before
        // the request.
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".UpdateEquipInfo", new object[] { gameObject, _equipInfo })) { return; }
        mEquipInfo = _equipInfo;
        // ExchangeInterState reads mEquipInfo in Put and Bag modes, so it has to come after the
        // assignment.
        ExchangeInterState();

        //读取数据
        MDBFactory.Instance.ReadEquipStrongInfo(_equipInfo.ItemInfo, StrongData);

    }

    public void UpdateEquipInfo(EquipInfo equipInfo)
    {
        // Viewing path. It stores the equipment in mEquipLook and names Strongdata as the
        // callback, not StrongData.
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".UpdateEquipInfo", new object[] { gameObject, equipInfo })) { return; }


        mEquipLook = equipInfo;
        ExchangeInterState();

        MDBFactory.Instance.ReadEquipStrongInfo(equipInfo, Strongdata);
    }
    /// <summary>
    /// Callback for the viewing path. It takes the table MDBFactory holds in StrongEquipInfo at
    /// callback time, then draws mEquipLook.
    /// </summary>
    public void Strongdata()
    {
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".Strongdata", new object[] { gameObject })) { return; }
        mequipstronginfo = MDBFactory.Instance.StrongEquipInfo;
        AssinEquip(mEquipLook);

    }

    /// <summary>
    /// Callback for the own-equipment path. It takes the table held in StrongEquipInfo, then draws
    /// mEquipInfo with it.
    /// </summary>
    public void StrongData()
    {
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".StrongData", new object[] { gameObject })) { return; }
        mEquipStrongInfo = MDBFactory.Instance.StrongEquipInfo;
        AssinEquip(mEquipInfo);
    }



    //显示各种状态
    public void ExchangeInterState()
    {
        // All four grids are hidden first, so Chip, Look and Other end with no grid showing, even
        // after an earlier call showed one. For example, Bag with quality 5 shows HandleTwoGrid
        // and Put with quality 3 shows HandleThreeGrid.
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".ExchangeInterState", new object[] { gameObject })) { return; }

        MNGUITools.SetActive(HandleFourGrid.gameObject, false);
        MNGUITools.SetActive(HandleThreeGrid.gameObject, false);
        MNGUITools.SetActive(HandleTwoGrid.gameObject, false);
        MNGUITools.SetActive(HandleOneGrid.gameObject, false);
        switch (HandleEquip)
        {
            case HandleState.Put:        //卸下
                //把按钮状态做出修改==============
                if (mEquipInfo.ItemInfo.Quality >= 4)
                {
                    MNGUITools.SetActive(HandleFourGrid.gameObject, true);
                }
                else
                {
                    MNGUITools.SetActive(HandleThreeGrid.gameObject, true);
                }
                break;
            case HandleState.Bag:        //背包装备及按钮状态 
                if (mEquipInfo.ItemInfo.Quality >= 4)
                {
                    MNGUITools.SetActive(HandleTwoGrid.gameObject, true);
                }
                else
                {
                    MNGUITools.SetActive(HandleOneGrid.gameObject, true);
                }
                break;
            case HandleState.Chip:    //合成碎片信息

                break;
            case HandleState.Look:   //查看武器信息
                break;
            case HandleState.Other:   //查看武器信息
                break;
        }
    }


    /// <summary>
    /// Snapshot of TeamList.AtkNums, taken when Demount is clicked.
    /// </summary>
    private int AtkNums;
    //赋值武器
    public void AssinEquip(MEquipInfo _equipInfo)
    {
        // Draws own equipment in four parts: set pieces and set bonus rows, status tips on the two
        // button groups, icon with name and level, then the stat list and the gains for one more
        // strengthen level. It reads mEquipStrongInfo, which StrongData assigns just before
        // calling this.
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".AssinEquip", new object[] { gameObject, _equipInfo })) { return; }

        // i counts the positive base stats and decides which ImprovedProp slot each gain goes to.
        int i = 0;
        // FullId 0 means no set. In that case the set section is hidden and worn pieces are not
        // counted.
        if (_equipInfo.ItemInfo.FullId != 0)
        {
            // Counts set pieces that are really equipped on this equipment's team slot. The count
            // drives the set row colors below.
            int wornPieces = 0;
            MNGUITools.SetActive(FulldObj, true);
            MNGUITools.SetActive(BGSprite, true);
            FullIdName.text = _equipInfo.ItemInfo.FullName;
            FullIdName.text = Txt.GetString("EquipFullName");

            // PartId 1 to 4 selects the weapon, head, body and pendant widgets. Any other PartId
            // changes nothing and adds nothing to the count.
            foreach (EquipInfo equipinfo in _equipInfo.EquipFullListUsed)
            {
                MDebug.Log("_equipInfo.EquipFullListUsed" + equipinfo.IsEquip);
                switch (equipinfo.PartId)
                {
                    case 1:                       //武器
                        // A piece lights only when IsUse is set, the team slot at PosID - 1
                        // exists, its UUID for this part is positive, and the equipment behind
                        // that UUID has an IDEquip equal to the piece's ID. For example, PosID 3
                        // reads GetPosInfo(2). Every other case gets the gray bg-ql0-2 frame.
                        if (equipinfo.IsUse)
                        {
                            //判断是否有该装备且是否可用
                            if (MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1) != null
                                && MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1).UUIDEquipWeapon > 0)
                            {
                                if (MDBFactory.Instance.GetEquipByUID(MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1).UUIDEquipWeapon).IDEquip == equipinfo.ID)
                                {
                                    // A lit piece takes its frame from the quality of the
                                    // equipment being shown, not from the piece's own quality.
                                    EWeaponTextureBK[0].spriteName = "bg-ql0-" + _equipInfo.ItemInfo.Quality;
                                    MNGUITools.SetNormalColor(EWeaponTexture.GetComponent<UIWidget>());
                                    MNGUITools.SetNormalColor(EWeaponTextureBK[0].GetComponent<UIWidget>());
                                    wornPieces++;
                                }
                                else
                                {
                                    EWeaponTextureBK[0].spriteName = "bg-ql0-" + 2;
                                    MNGUITools.SetGrayColor(EWeaponTexture.GetComponent<UIWidget>());
                                    MNGUITools.SetGrayColor(EWeaponTextureBK[0].GetComponent<UIWidget>());
                                }
                            }
                            else
                            {
                                EWeaponTextureBK[0].spriteName = "bg-ql0-" + 2;
                                MNGUITools.SetGrayColor(EWeaponTexture.GetComponent<UIWidget>());
                                MNGUITools.SetGrayColor(EWeaponTextureBK[0].GetComponent<UIWidget>());
                            }
                        }
                        else
                        {
                            EWeaponTextureBK[0].spriteName = "bg-ql0-" + 2;
                            MNGUITools.SetGrayColor(EWeaponTexture.GetComponent<UIWidget>());
                            MNGUITools.SetGrayColor(EWeaponTextureBK[0].GetComponent<UIWidget>());
                        }

                        // Icon and name are set whether the piece is lit or gray.
                        UIFactory.SetIconTex("PanelEquipInfo", equipinfo.ID, EWeaponTexture);
                        EWeaponLabel.text = equipinfo.NameQualityShow;
                        break;
                    case 2:        //头饰
                        // Same test as the weapon, but reading UUIDEquipHead.
                        if (equipinfo.IsUse)
                        {
                            //判断是否有该装备且是否可用
                            if (MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1) != null
                                && MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1).UUIDEquipHead > 0)
                            {
                                if (MDBFactory.Instance.GetEquipByUID(MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1).UUIDEquipHead).IDEquip == equipinfo.ID)
                                {
                                    ECapTextureBK[0].spriteName = "bg-ql0-" + _equipInfo.ItemInfo.Quality;
                                    MNGUITools.SetNormalColor(ECapTexture.GetComponent<UIWidget>());
                                    MNGUITools.SetNormalColor(ECapTextureBK[0].GetComponent<UIWidget>());
                                    wornPieces++;
                                }
                                else
                                {
                                    ECapTextureBK[0].spriteName = "bg-ql0-" + 2;
                                    MNGUITools.SetGrayColor(ECapTexture.GetComponent<UIWidget>());
                                    MNGUITools.SetGrayColor(ECapTextureBK[0].GetComponent<UIWidget>());
                                }
                            }
                            else
                            {
                                ECapTextureBK[0].spriteName = "bg-ql0-" + 2;
                                MNGUITools.SetGrayColor(ECapTexture.GetComponent<UIWidget>());
                                MNGUITools.SetGrayColor(ECapTextureBK[0].GetComponent<UIWidget>());
                            }
                        }
                        else
                        {
                            ECapTextureBK[0].spriteName = "bg-ql0-" + 2;
                            MNGUITools.SetGrayColor(ECapTexture.GetComponent<UIWidget>());
                            MNGUITools.SetGrayColor(ECapTextureBK[0].GetComponent<UIWidget>());
                        }
                        UIFactory.SetIconTex("PanelEquipInfo", equipinfo.ID, ECapTexture);
                        ECapLabel.text = equipinfo.NameQualityShow;
                        break;
                    case 3:        //衣服
                        // Same test, reading UUIDEquipBody.
                        if (equipinfo.IsUse)
                        {
                            //判断是否有该装备且是否可用
                            if (MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1) != null
                                && MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1).UUIDEquipBody > 0)
                            {
                                if (MDBFactory.Instance.GetEquipByUID(MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1).UUIDEquipBody).IDEquip == equipinfo.ID)
                                {
                                    EClothTextureBK[0].spriteName = "bg-ql0-" + _equipInfo.ItemInfo.Quality;
                                    MNGUITools.SetNormalColor(EClothTexture.GetComponent<UIWidget>());
                                    MNGUITools.SetNormalColor(EClothTextureBK[0].GetComponent<UIWidget>());
                                    wornPieces++;
                                }
                                else
                                {
                                    EClothTextureBK[0].spriteName = "bg-ql0-" + 2;
                                    MNGUITools.SetGrayColor(EClothTextureBK[0].GetComponent<UIWidget>());
                                    MNGUITools.SetGrayColor(EClothTexture.GetComponent<UIWidget>());
                                }
                            }
                            else
                            {
                                EClothTextureBK[0].spriteName = "bg-ql0-" + 2;
                                MNGUITools.SetGrayColor(EClothTexture.GetComponent<UIWidget>());
                                MNGUITools.SetGrayColor(EClothTextureBK[0].GetComponent<UIWidget>());
                            }
                        }
                        else
                        {
                            EClothTextureBK[0].spriteName = "bg-ql0-" + 2;
                            MNGUITools.SetGrayColor(EClothTexture.GetComponent<UIWidget>());
                            MNGUITools.SetGrayColor(EClothTextureBK[0].GetComponent<UIWidget>());
                        }
                        UIFactory.SetIconTex("PanelEquipInfo", equipinfo.ID, EClothTexture);
                        EClothLabel.text = equipinfo.NameQualityShow;
                        break;
                    case 4:        //玉佩
                        // Same test, reading UUIDEquipItem.
                        if (equipinfo.IsUse)
                        {
                            //判断是否有该装备且是否可用
                            if (MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1) != null
                                && MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1).UUIDEquipItem > 0)
                            {
                                if (MDBFactory.Instance.GetEquipByUID(MDBFactory.Instance.TeamList.GetPosInfo(_equipInfo.PosID - 1).UUIDEquipItem).IDEquip == equipinfo.ID)
                                {
                                    ENeckTextureBK[0].spriteName = "bg-ql0-" + _equipInfo.ItemInfo.Quality;
                                    MNGUITools.SetNormalColor(ENeckTexture.GetComponent<UIWidget>());
                                    MNGUITools.SetNormalColor(ENeckTextureBK[0].GetComponent<UIWidget>());
                                    wornPieces++;
                                }
                                else
                                {
                                    ENeckTextureBK[0].spriteName = "bg-ql0-" + 2;
                                    MNGUITools.SetGrayColor(ENeckTexture.GetComponent<UIWidget>());
                                    MNGUITools.SetGrayColor(ENeckTextureBK[0].GetComponent<UIWidget>());
                                }
                            }
                            else
                            {
                                ENeckTextureBK[0].spriteName = "bg-ql0-" + 2;
                                MNGUITools.SetGrayColor(ENeckTexture.GetComponent<UIWidget>());
                                MNGUITools.SetGrayColor(ENeckTextureBK[0].GetComponent<UIWidget>());
                            }
                        }
                        else
                        {
                            ENeckTextureBK[0].spriteName = "bg-ql0-" + 2;
                            MNGUITools.SetGrayColor(ENeckTexture.GetComponent<UIWidget>());
                            MNGUITools.SetGrayColor(ENeckTextureBK[0].GetComponent<UIWidget>());
                        }
                        UIFactory.SetIconTex("PanelEquipInfo", equipinfo.ID, ENeckTexture);
                        ENeckLabel.text = equipinfo.NameQualityShow;
                        break;
                }
            }
            // The labels for 2, 3 and 4 pieces light up cumulatively. For example, wornPieces 3 lights
            // the 2 and 3 labels and grays the 4 label.
            if (wornPieces >= 4)
            {
                TEtwoLabel.text = MLableType.SetOpenColor(Txt.GetString("EquipLabel13"), true);
                TEthreeLabel.text = MLableType.SetOpenColor(Txt.GetString("EquipLabel14"), true);
                TEfourLabel.text = MLableType.SetOpenColor(Txt.GetString("EquipLabel15"), true);
            }
            else if (wornPieces >= 3)
            {
                TEtwoLabel.text = MLableType.SetOpenColor(Txt.GetString("EquipLabel13"), true);
                TEthreeLabel.text = MLableType.SetOpenColor(Txt.GetString("EquipLabel14"), true);
                TEfourLabel.text = Txt.GetColorTxt(Txt.GetString("EquipLabel15"), Txt.ColorGray);
            }
            else if (wornPieces >= 2)
            {
                TEtwoLabel.text = MLableType.SetOpenColor(Txt.GetString("EquipLabel13"), true);
                TEthreeLabel.text = Txt.GetColorTxt(Txt.GetString("EquipLabel14"), Txt.ColorGray);
                TEfourLabel.text = Txt.GetColorTxt(Txt.GetString("EquipLabel15"), Txt.ColorGray);
            }
            else
            {
                TEtwoLabel.text = Txt.GetColorTxt(Txt.GetString("EquipLabel13"), Txt.ColorGray);
                TEthreeLabel.text = Txt.GetColorTxt(Txt.GetString("EquipLabel14"), Txt.ColorGray);
                TEfourLabel.text = Txt.GetColorTxt(Txt.GetString("EquipLabel15"), Txt.ColorGray);
            }

            // Rows j = 0, 1 and 2 are the 2-, 3- and 4-piece bonuses, and no case handles a higher
            // index in EquipList. A row is lit when wornPieces is at least j + 2.
            for (int j = 0; j < MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).EquipList.Count; j++)
            {
                // Slots 0 to 3 hold the HP, attack, DefNei and DefWai text in that order. A slot
                // stays empty when its value at index j is not positive.
                string[] s = new string[] { string.Empty ,string.Empty , string.Empty , string.Empty };
                // labelIndex packs the shown stats into the first label slots. For example, if only
                // attack and one defence are present, they fill labels 0 and 1.
                int labelIndex = 0;
                switch (j)
                {
                    case 0:
                        // Each value is the set table's entry at index j for that stat, joined to
                        // the property name with a plus sign.
                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).HP[j] > 0)
                        {
               
                            s[0] = Txt.GetPropName(0) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).HP[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).Attack[j] > 0)
                        {

                            s[1] = Txt.GetPropName(1) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).Attack[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefNei[j] > 0)
                        {

                            s[2] = Txt.GetPropName(2) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefNei[j];


                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefWai[j] > 0)
                        {

                            s[3] = Txt.GetPropName(3) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefWai[j];

                        }
                        // Each filled slot is split at the plus sign into a name half and a value
                        // half, and the plus sign is added back for the value label. Label slots
                        // after the last filled one keep their earlier text.
                        for(int z =0 ;z<s.Length;z++){
                            if(!s[z].Equals(string.Empty))
                            {
                                string[] strList = s[z].Split('+');
                                if(strList!=null &&strList.Length >= 2)
                                {
                                    // With wornPieces 1 this 2-piece row is gray; with 2 or more
                                    // it is lit.
                                    if(wornPieces >= 2){
                                        TiTwoLabel[labelIndex].text = MLableType.SetOpenColor(strList[0],true);
                                        ETwoLabel[labelIndex].text = MLableType.SetOpenColor("+"+strList[1],true);
                                    }
                                    else
                                    {
                                        TiTwoLabel[labelIndex].text = Txt.GetColorTxt(strList[0], Txt.ColorGray);
                                        ETwoLabel[labelIndex].text = Txt.GetColorTxt("+" + strList[1], Txt.ColorGray); 
                                    }
                                    labelIndex++;
                                }
                            }
                        }
                        break;
                    case 1:
                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).HP[j] > 0)
                        {

                            s[0] = Txt.GetPropName(0) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).HP[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).Attack[j] > 0)
                        {

                            s[1] = Txt.GetPropName(1) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).Attack[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefNei[j] > 0)
                        {

                            s[2] = Txt.GetPropName(2) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefNei[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefWai[j] > 0)
                        {

                            s[3] = Txt.GetPropName(3) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefWai[j];

                        }
                        for (int z = 0; z < s.Length; z++)
                        {
                            if (!s[z].Equals(string.Empty))
                            {
                                string[] strList = s[z].Split('+');
                                if (strList != null && strList.Length >= 2)
                                {
                                    // The 3-piece row lights once three pieces are worn.
                                    if (wornPieces >= 3)
                                    {
                                        TiThreeLabel[labelIndex].text = MLableType.SetOpenColor(strList[0],true);
                                        EThreeLabel[labelIndex].text = MLableType.SetOpenColor("+" + strList[1],true);
                                    }
                                    else
                                    {
                                        TiThreeLabel[labelIndex].text = Txt.GetColorTxt(strList[0], Txt.ColorGray);
                                        EThreeLabel[labelIndex].text = Txt.GetColorTxt("+" + strList[1], Txt.ColorGray); 
                                    }
                                    labelIndex++;
                                }
                            }
                        }
                        break;
                    case 2:
                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).HP[j] > 0)
                        {

                            s[0] = Txt.GetPropName(0) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).HP[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).Attack[j] > 0)
                        {

                            s[1] = Txt.GetPropName(1) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).Attack[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefNei[j] > 0)
                        {

                            s[2] = Txt.GetPropName(2) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefNei[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefWai[j] > 0)
                        {

                            s[3] = Txt.GetPropName(3) + "+" + MDBFactory.Instance.GetEquipFullInfo(_equipInfo.ItemInfo.FullId).DefWai[j];

                        }
                        for (int z = 0; z < s.Length; z++)
                        {
                            if (!s[z].Equals(string.Empty))
                            {
                                string[] strList = s[z].Split('+');
                                if (strList != null && strList.Length >= 2)
                                {
                                    // The 4-piece row lights only when all four are worn.
                                    if (wornPieces >= 4)
                                    {

                                        TiFourLabel[labelIndex].text = MLableType.SetOpenColor(strList[0],true);
                                        EFourLabel[labelIndex].text = MLableType.SetOpenColor("+" + strList[1],true);
                                    }
                                    else
                                    {
                                        TiFourLabel[labelIndex].text = Txt.GetColorTxt(strList[0], Txt.ColorGray);
                                        EFourLabel[labelIndex].text = Txt.GetColorTxt("+" + strList[1], Txt.ColorGray); 
                                    }
                                    labelIndex++;
                                }
                            }
                        }
                        break;
                }
            }
        }
        else
        {
            // Without a set, the whole set section and its background are hidden, and none of its
            // labels are written.
            MNGUITools.SetActive(FulldObj, false);
            MNGUITools.SetActive(BGSprite, false);
        }
        // A null status removes the tips from both button groups. Otherwise each group follows its
        // own flag.
        MEquipInfoStatus status = MDBFactory.Instance.GetEquipStatus(_equipInfo);
        if (status != null)
        {
            switch (status.IsStrStatus)
            {
                case true:
                    for (int j = 0; j < ObjStrList.Length; j++)
                    {
                        ObjStrList[j].ShowStatusTip();
                    }
                    break;
                case false:
                    for (int j = 0; j < ObjStrList.Length; j++)
                    {
                        ObjStrList[j].DestroyStatusTip();
                    }
                    break;
            }
            switch (status.IsBigStatus)
            {
                case true:
                    for (int j = 0; j < ObjBigList.Length; j++)
                    {
                        ObjBigList[j].ShowStatusTip();
                    }
                    break;
                case false:
                    for (int j = 0; j < ObjBigList.Length; j++)
                    {
                        ObjBigList[j].DestroyStatusTip();
                    }
                    break;
            }
        }
        else
        {
            for (int j = 0; j < ObjStrList.Length; j++)
            {
                ObjStrList[j].DestroyStatusTip();
            }
            for (int j = 0; j < ObjBigList.Length; j++)
            {
                ObjBigList[j].DestroyStatusTip();
            }
        }

        // The main icon is looked up by this equipment's IDEquip.
        UIFactory.SetIconTex("PanelEquipInfo", _equipInfo.IDEquip, EquipIcon);

        // When IconBJ is missing, ZizhiBJ and SprintBj are left unchanged as well.
        if (IconBJ != null)
        {
            // Quality below 2 uses the quality 2 sprites. For example, quality 4 gives bg-ql1-4,
            // spr-ql-04 and kuang-di-4, and quality 1 gives bg-ql1-2, spr-ql-02 and kuang-di-2.
            // MakePixelPerfect resizes the quality badge to its new sprite.
            if (_equipInfo.ItemInfo.Quality >= 2)      //道具图片的变化
            {
                IconBJ.spriteName = "bg-ql1-" + _equipInfo.ItemInfo.Quality;
                ZizhiBJ.spriteName = "spr-ql-0" + _equipInfo.ItemInfo.Quality;
                ZizhiBJ.MakePixelPerfect();
                SprintBj.spriteName = "kuang-di-" + _equipInfo.ItemInfo.Quality;
               
            }
            else
            {
                IconBJ.spriteName = "bg-ql1-2";
                SprintBj.spriteName ="kuang-di-2";
                 ZizhiBJ.spriteName = "spr-ql-02";
                ZizhiBJ.MakePixelPerfect();
            }
        }


        ENameLabel.text = _equipInfo.ItemInfo.NameQualityShow;            //装备名字
        EPijiLabel.text = _equipInfo.ItemInfo.LevelBase.ToString();
        EJianJieLabel.text = _equipInfo.ItemInfo.Desc;           //装备描述
        // Shown as current level over maximum, for example 12/60.
        LeveLabel.text = (_equipInfo.Level + "/" + _equipInfo.LevelMax).ToString();          //武器等级

        List<object> list = new List<object>();
        //每升一级的属性该如何增加
        //	攻击数值	洗练后累加最终数显示	是?	int32
        //		防御数值	洗练后累加最终数显示	是?	int32
        //HP 	物防数值	洗练后累加最终数显示	是?	int32
        //		法防数值	洗练后累加最终数显示	是?	int32

        for (int j = 0; j < _equipInfo.PropValueXiLian.Length; j++)
        {
            // Both arrays use the same stat index. Where PropValueXiLian is longer, the extra
            // indices use the refine value alone, and a zero total is skipped. For example, base
            // 100 plus refine 20 gives name_120.
            if (j < _equipInfo.PropValueBase.Length)
            {
                if (_equipInfo.PropValueBase[j] + _equipInfo.PropValueXiLian[j] == 0) { continue; }
                list.Add(Txt.GetString(Txt.GetPropName(j)) + "_" + Txt.GetString((_equipInfo.PropValueBase[j] + _equipInfo.PropValueXiLian[j]).ToString()));
            }
            else
            {
                if (_equipInfo.PropValueXiLian[j] == 0) { continue; }
                list.Add(Txt.GetString(Txt.GetPropName(j)) + "_" + Txt.GetString(_equipInfo.PropValueXiLian[j].ToString()));
            }
        }

        // The list gets only the nonzero entries, in stat index order.
        MEAttriList.UpdateList(list);


        for (int j = 0; j < _equipInfo.PropValueBase.Length; j++)
        {
            //	武器基础生命	强化值生命	是?	int32
            //	武器基础攻击	强化值攻击	是?	int32
            //	武器基础物防	强化值物防	是?	int32
            //	武器基础法防	强化值法防	是?	int32
            if (_equipInfo.PropValueBase[j] > 0)
            {
                // i is raised before it is used, so the first positive stat goes to slot 1.
                i++;
                //开关
                GetLabel(ImprovedProp[i], "ImEAttriListTile").text = Txt.GetPropName(j);
                // Shows the gain from one more level: the table value at Level + 1 minus the value
                // at Level. From level 160 on, the gain from 159 to 160 is shown instead. For
                // example, table values 200 at level 10 and 215 at level 11 give +15 for a level
                // 10 item, and a level 170 item shows the 160 minus 159 gain.
                if (_equipInfo.Level < 160)
                {
                    GetLabel(ImprovedProp[i], "ImEAttriList").text = "+" + (mEquipStrongInfo.PropInt(_equipInfo.Level + 1, j) - mEquipStrongInfo.PropInt(_equipInfo.Level, j));
                }
                else
                {
                    GetLabel(ImprovedProp[i], "ImEAttriList").text = "+" + (mEquipStrongInfo.PropInt(160, j) - mEquipStrongInfo.PropInt(159, j));
                }
                //开关结束
            }
        }
        // Slots after the last filled one are deactivated. This loop never reactivates a slot.
        for (int z = i + 1; z < ImprovedProp.Length; z++)
        {
            MNGUITools.SetActive(ImprovedProp[z].gameObject, false);
        }

    }




    //赋值武器
    public void AssinEquip(EquipInfo equipInfo)
    {
        // Viewing path. Everything is drawn gray and worn pieces are not counted. The set name
        // comes from mEquipLook, which is the same object as equipInfo when Strongdata is the
        // caller.
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".AssinEquip", new object[] { gameObject, equipInfo })) { return; }
        if (equipInfo.FullId != 0)
        {
            MNGUITools.SetActive(FulldObj, true);
            MNGUITools.SetActive(BGSprite, true);
            FullIdName.text = mEquipLook.FullName;
            // Each piece in FullList gets its icon and name with the gray bg-ql0-2 frame, whatever
            // is worn.
            foreach (EquipInfo equipinfo in equipInfo.FullList)
            {
                MDebug.Log("_equipInfo.EquipFullListUsed" + equipinfo.IsEquip);
                switch (equipinfo.PartId)
                {
                    case 1:                       //武器


                        EWeaponTextureBK[0].spriteName = "bg-ql0-" + 2;
                        MNGUITools.SetGrayColor(EWeaponTexture.GetComponent<UIWidget>());
                        MNGUITools.SetGrayColor(EWeaponTextureBK[0].GetComponent<UIWidget>());

                        UIFactory.SetIconTex("PanelEquipInfo", equipinfo.ID, EWeaponTexture);
                        EWeaponLabel.text = equipinfo.NameQualityShow;
                        break;
                    case 2:        //头饰

                        ECapTextureBK[0].spriteName = "bg-ql0-" + 2;
                        MNGUITools.SetGrayColor(ECapTexture.GetComponent<UIWidget>());
                        MNGUITools.SetGrayColor(ECapTextureBK[0].GetComponent<UIWidget>());

                        UIFactory.SetIconTex("PanelEquipInfo", equipinfo.ID, ECapTexture);
                        ECapLabel.text = equipinfo.NameQualityShow;
                        break;
                    case 3:        //衣服
                        EClothTextureBK[0].spriteName = "bg-ql0-" + 2;
                        MNGUITools.SetGrayColor(EClothTexture.GetComponent<UIWidget>());
                        MNGUITools.SetGrayColor(EClothTextureBK[0].GetComponent<UIWidget>());
                        UIFactory.SetIconTex("PanelEquipInfo", equipinfo.ID, EClothTexture);
                        EClothLabel.text = equipinfo.NameQualityShow;
                        break;
                    case 4:        //玉佩
                        ENeckTextureBK[0].spriteName = "bg-ql0-" + 2;
                        MNGUITools.SetGrayColor(ENeckTexture.GetComponent<UIWidget>());
                        MNGUITools.SetGrayColor(ENeckTextureBK[0].GetComponent<UIWidget>());
                        UIFactory.SetIconTex("PanelEquipInfo", equipinfo.ID, ENeckTexture);
                        ENeckLabel.text = equipinfo.NameQualityShow;
                        break;
                }
            }
            // All three set row headers stay gray on this path.
            TEtwoLabel.text = Txt.GetColorTxt(Txt.GetString("EquipLabel13"), Txt.ColorGray);
            TEthreeLabel.text = Txt.GetColorTxt(Txt.GetString("EquipLabel14"), Txt.ColorGray);
            TEfourLabel.text = Txt.GetColorTxt(Txt.GetString("EquipLabel15"), Txt.ColorGray);
            // Rows are built as in the own-equipment overload: rows 0 to 2, slots for HP, attack,
            // DefNei and DefWai, packed from label 0, always gray here.
            for (int j = 0; j < MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).EquipList.Count; j++)
            {
                string[] s = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
                int labelIndex = 0;
                switch (j)
                {
                    case 0:
                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).HP[j] > 0)
                        {

                            s[0] = Txt.GetPropName(0) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).HP[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).Attack[j] > 0)
                        {

                            s[1] = Txt.GetPropName(1) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).Attack[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefNei[j] > 0)
                        {

                            s[2] = Txt.GetPropName(2) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefNei[j];


                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefWai[j] > 0)
                        {

                            s[3] = Txt.GetPropName(3) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefWai[j];

                        }
                        for (int z = 0; z < s.Length; z++)
                        {
                            if (!s[z].Equals(string.Empty))
                            {
                                string[] strList = s[z].Split('+');
                                if (strList != null && strList.Length >= 2)
                                {
                                    TiTwoLabel[labelIndex].text = Txt.GetColorTxt(strList[0], Txt.ColorGray);
                                    ETwoLabel[labelIndex].text = Txt.GetColorTxt("+" + strList[1], Txt.ColorGray);
                                    labelIndex++;
                                }
                            }
                        }
                        break;
                    case 1:
                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).HP[j] > 0)
                        {

                            s[0] = Txt.GetPropName(0) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).HP[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).Attack[j] > 0)
                        {

                            s[1] = Txt.GetPropName(1) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).Attack[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefNei[j] > 0)
                        {

                            s[2] = Txt.GetPropName(2) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefNei[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefWai[j] > 0)
                        {

                            s[3] = Txt.GetPropName(3) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefWai[j];

                        }
                        for (int z = 0; z < s.Length; z++)
                        {
                            if (!s[z].Equals(string.Empty))
                            {
                                string[] strList = s[z].Split('+');
                                if (strList != null && strList.Length >= 2)
                                {
                                    TiThreeLabel[labelIndex].text = Txt.GetColorTxt(strList[0], Txt.ColorGray);
                                    EThreeLabel[labelIndex].text = Txt.GetColorTxt("+" + strList[1], Txt.ColorGray);
                                    labelIndex++;
                                }
                            }
                        }
                        break;
                    case 2:
                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).HP[j] > 0)
                        {

                            s[0] = Txt.GetPropName(0) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).HP[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).Attack[j] > 0)
                        {

                            s[1] = Txt.GetPropName(1) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).Attack[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefNei[j] > 0)
                        {

                            s[2] = Txt.GetPropName(2) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefNei[j];

                        }

                        if (MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefWai[j] > 0)
                        {

                            s[3] = Txt.GetPropName(3) + "+" + MDBFactory.Instance.GetEquipFullInfo(equipInfo.FullId).DefWai[j];

                        }
                        for (int z = 0; z < s.Length; z++)
                        {
                            if (!s[z].Equals(string.Empty))
                            {
                                string[] strList = s[z].Split('+');
                                if (strList != null && strList.Length >= 2)
                                {
                                    TiFourLabel[labelIndex].text = Txt.GetColorTxt(strList[0], Txt.ColorGray);
                                    EFourLabel[labelIndex].text = Txt.GetColorTxt("+" + strList[1], Txt.ColorGray);

                                    labelIndex++;
                                }
                            }
                        }
                        break;
                }
            }
        }
        else
        {
            MNGUITools.SetActive(FulldObj, false);
            MNGUITools.SetActive(BGSprite, false);
        }
        // The icon is looked up by ID here, where the own-equipment path uses IDEquip.
        UIFactory.SetIconTex("PanelEquipInfo", equipInfo.ID, EquipIcon);

        if (IconBJ != null)
        {
            // Same sprite rule as the own path: quality below 2 falls back to the quality 2
            // sprites.
            if (equipInfo.Quality >= 2)      //道具图片的变化
            {
                IconBJ.spriteName = "bg-ql1-" + equipInfo.Quality;
                ZizhiBJ.spriteName = "spr-ql-0" + equipInfo.Quality;
                ZizhiBJ.MakePixelPerfect();
                SprintBj.spriteName = "kuang-di-" + equipInfo.Quality;

            }
            else
            {
                IconBJ.spriteName = "bg-ql1-2";
                SprintBj.spriteName = "kuang-di-2";
                ZizhiBJ.spriteName = "spr-ql-02";
                ZizhiBJ.MakePixelPerfect();
            }
        }


        ENameLabel.text = equipInfo.NameQualityShow;
        EPijiLabel.text = equipInfo.LevelBase.ToString();
        EJianJieLabel.text = equipInfo.Desc;           //装备描述
        // Only the current level is shown, with no maximum.
        LeveLabel.text = (equipInfo.Level).ToString();          //武器等级


        List<object> list2 = new List<object>();
        // i places the gains in ImprovedProp from slot 1, in the order HP, attack, DefWai, DefNei,
        // which is also the order of list2. Slots after the last filled one are not changed here.
        int i = 0;
        //	武器基础生命	强化值生命	是?	int32
        //	武器基础攻击	强化值攻击	是?	int32
        //	武器基础物防	强化值物防	是?	int32
        //	武器基础法防	强化值法防	是?	int32
        if (equipInfo.HPBase > 0)
        {
            // Each stat line is the Prop0 to Prop3 text and the base value alone, joined as
            // name_value.
            list2.Add(Txt.GetString("Prop0") + "_" + equipInfo.HPBase.ToString());
            i++;
            //开关
            GetLabel(ImprovedProp[i], "ImEAttriListTile").text = Txt.GetPropName(0);
            // The gain is the table value at Level + 1 minus the value at Level, read from
            // mequipstronginfo with no level cap. For example, 300 and 330 give +30.
            GetLabel(ImprovedProp[i], "ImEAttriList").text = "+" + (mequipstronginfo.PropInt(equipInfo.Level + 1, 0) - mequipstronginfo.PropInt(equipInfo.Level, 0));
            //开关结束
        }
        if (equipInfo.AtkBase > 0)
        {
            list2.Add(Txt.GetString("Prop1") + "_" + equipInfo.AtkBase.ToString());
            i++;
            GetLabel(ImprovedProp[i], "ImEAttriListTile").text = Txt.GetPropName(1);
            GetLabel(ImprovedProp[i], "ImEAttriList").text = "+" + (mequipstronginfo.PropInt(equipInfo.Level + 1, 1) - mequipstronginfo.PropInt(equipInfo.Level, 1));
        }
        if (equipInfo.DefWaiBase > 0)
        {
            list2.Add(Txt.GetString("Prop2") + "_" + equipInfo.DefWaiBase.ToString());
            i++;
            GetLabel(ImprovedProp[i], "ImEAttriListTile").text = Txt.GetPropName(2);
            GetLabel(ImprovedProp[i], "ImEAttriList").text = "+" + (mequipstronginfo.PropInt(equipInfo.Level + 1, 2) - mequipstronginfo.PropInt(equipInfo.Level, 2));
        }
        if (equipInfo.DefNeiBase > 0)
        {
            list2.Add(Txt.GetString("Prop3") + "_" + equipInfo.DefNeiBase.ToString());
            i++;
            GetLabel(ImprovedProp[i], "ImEAttriListTile").text = Txt.GetPropName(3);
            GetLabel(ImprovedProp[i], "ImEAttriList").text = "+" + (mequipstronginfo.PropInt(equipInfo.Level + 1, 3) - mequipstronginfo.PropInt(equipInfo.Level, 3));
        }
        // The list gets only the stats whose base value is positive.
        MEAttriList.UpdateList(list2);
    }



    //收到请求武器回复
    public void DealGetXiake(MPacketRespon mpr)
    {
        // Reply handler for the Demount request. It hides the wait bar and closes the alert frame
        // before comparing values.
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".DealGetXiake", new object[] { gameObject, mpr })) { return; }
        
		MDBFactory.Instance.LineUpStageTemp = 1;
        UIFactory.Instance.HiddenWaitBar();
        UIFactory.Instance.CloseAlertFramePanel();
        // Reads the slot after the update and compares its first four base values with the Temp
        // snapshot taken at the click. Temp therefore has to be assigned before the reply arrives.
        MPosInfo mPosInfo1 = MDBFactory.Instance.TeamList.GetPosInfo(MDBFactory.Instance.TeamPosIdTemp);

        List<string> valueXiLian = new List<string>();
        for (int i = 0; i < 4; i++)
        {
            // Only changed stats are recorded. A rise gets an explicit plus sign, while a drop
            // keeps the minus sign of the number. For example, 120 before and 100 after gives the
            // stat name followed by -20, and 100 before and 130 after gives +30.
            if (mPosInfo1.PropValueBase[i] != Temp.PropValueBase[i])
            {
                if (mPosInfo1.PropValueBase[i] - Temp.PropValueBase[i] > 0)
                {
                    MDebug.Log(Txt.GetString("Prop" + i) + "+" + (mPosInfo1.PropValueBase[i] - Temp.PropValueBase[i]));
                    valueXiLian.Add(Txt.GetString("Prop" + i) + "+" + (mPosInfo1.PropValueBase[i] - Temp.PropValueBase[i]));
                }
                else
                {
                    MDebug.Log(Txt.GetString("Prop" + i) + (mPosInfo1.PropValueBase[i] - Temp.PropValueBase[i]));
                    valueXiLian.Add(Txt.GetString("Prop" + i) + (mPosInfo1.PropValueBase[i] - Temp.PropValueBase[i]));
               }
                              
            }
        }

        UIFactory.Instance.FloatAtkNums(0.7f);
        

    }


    //当该界面退出的时候队伍界面重新打开
    public override void OnDestroy()
    {
        if (Util.LuaToTakeOver(MUIEquipAtrribute.ModuleName + ".OnDestroy", new object[] { gameObject })) { return; }
        // Only Look mode re-activates PanelPlayerVS and PanelPlayerTeamInfo before the base
        // cleanup. Other modes leave those panels as they are.
        if (HandleEquip == MUIEquipAtrribute.HandleState.Look)
        {
            MNGUITools.SetActive(UIFactory.Instance.GetPanel(PanelType.PanelPlayerVS.ToString()).gameObject, true);
			MNGUITools.SetActive(UIFactory.Instance.GetPanel(PanelType.PanelPlayerTeamInfo.ToString()).gameObject, true);
        }
        base.OnDestroy();
    }


}
