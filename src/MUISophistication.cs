/*
 * Equipment refine (洗练) panel. Most methods first offer the call to the Lua module named by
 * ModuleName and return if Lua handles it. On enable it takes the chosen equipment from
 * MDBFactory.EquipInfoTemp, then fills the icon, the cost labels and the luck bar. It also asks
 * MDBFactory to load the refine limits, with StrongDate as the callback that builds the property
 * list in UpdatePanel. HandleClick reads a count from the pressed button and a tier from the
 * toggles, checks costs parsed from the labels against the player's stock, locks clicks and sends
 * an EquipXiLianRequest. The matching Deal*Respon handler reloads the equipment and rebuilds the
 * list, and a deferred success or failure routine unlocks clicks. mEquipInfo keeps the previous
 * state so that gains can be computed.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ProtoGameRequest;
using ProtoItem;
using ProtoGameRespon;

public class MUISophistication : MUIEquipPanelPar
{
	/// <summary>
	/// Prefix for the Lua function names; "new" hides the base class static of the same name, so
	/// calls in this class use this module.
	/// </summary>
	public static new string ModuleName = "muisophistication_lua";
    public override string GetTitle()
    {
		object[] param = null;
		// When Lua handles the call, it fills param and its first element becomes the title.
		if (Util.LuaToTakeOverRet (ModuleName + ".SetOpenColor", ref param)) {
			return (string)param [0];
		}

        return base.GetTitle();
    }
    public UITexture EquipIcon;     //装备图标
    public UISprite IconBJ;         // 背景图片
    public UISprite SprintBj;       // 精炼框背景
    public UISprite ZizhiBJ;        // 资质背景图片
    public UILabel LNameLabel;      // 装备名字
    public UILabel ZiZhiLabel;      // 装备资质
    public UILabel RLeveLabel;      // 精炼等级
    public Transform[] SophisticationInfo;  //精炼材料的的信息
    public UILabel AGoldLabel;      // 至尊消耗的金币
    public UILabel AStrongLabel;    // 至尊精炼成功，消耗的的强化石
    public UILabel BYinbiLabel;     // 高级精炼消耗的银币
    public UILabel BStrongLabel;    // 高级消耗的强化石
    /// <summary>
    /// The three tier codes are sent as TypeXiLian and used as indexes into the LvUpInfo cost
    /// arrays; toggle 0 maps to tier 2 (至尊), toggle 1 to tier 1 and toggle 2 to tier 0.
    /// </summary>
    public int XilianLeve2 = 2;     // 至尊洗炼
    public int XilianLeve1 = 1;     // 高级洗炼
    public int XilianLeve0 = 0;     // 普通洗炼
    /// <summary>
    /// The equipment on display, replaced after each successful response; UpdatePanel reads it as
    /// the state before the refine.
    /// </summary>
    private ProtoGameRespon.MEquipInfo mEquipInfo;
    public UILabel CStrongLabel;    // 普通洗炼消耗的强化石
    public UILabel StrongXilianNum; // 洗炼石数量
    public UIToggle[] XiLianType;   // 洗练类型
    public GameObject ObjxiLianType;    // 洗练类型的物体
    public GameObject ObjxiLianOne; // 洗练按钮物体
    public GameObject ObjSX;        // 属性提示按钮
    /// <summary>
    /// Set by HandleClick from the count button that was pressed, and used as the multiplier for
    /// every cost.
    /// </summary>
    private int mXiLianNum;         // 洗练次数
    /// <summary>
    /// For each property index, the new refine value minus the previous one, filled in UpdatePanel;
    /// the SendProInfo* methods use only the positive entries.
    /// </summary>
    private int[] mRateAtrribut;    // 属性差值
    public int mXiLianNum1 = 1;     // 洗练次数 1
    public int mXiLianNum2 = 5;     // 洗练次数 5 
    public int mXiLianNum3 = 10;    // 洗练次数 10
    private ProtoItem.EquipXiLianInfo mEquipXiLianInfo = new ProtoItem.EquipXiLianInfo(); // 洗练信息
    /// <summary>
    /// The number of properties listed in the last UpdatePanel call; HandleClick compares the
    /// capped count against it.
    /// </summary>
    private int atrrNum;            // 属性的个数
    public GameObject CenterPoint; // 中心点
    public Vector3 ParticalInitPos = Vector3.zero;      // 初始例子的位置
    public UISprite UIFiledValue;   //洗炼幸运值
    public UILabel LunckyLabel;     //幸运洗炼说明  
    public MUIList EquipPropList;
    /// <summary>
    /// Holds one true entry for each listed property at or above its cap; only Count is read.
    /// </summary>
    List<bool> isXilianMax = new List<bool>();
    public GameObject equipRightParent;   // 金色装备的getiocomponent是找不到按钮的，需要换成其他的
    public GameObject xiLianTypeParent;   // 金色装备的getiocomponent是找不到按钮的，需要换成其他的
    public override void Start()
    {
        if (Util.LuaToTakeOver (ModuleName + ".Start", new object[] { gameObject }))
            return;
        base.Start();

        // Shows the wait bar that WaitUpdate later hides.
        UIFactory.Instance.ShowWaitBar();
    }

    public void OnEnable()
    {
        if (Util.LuaToTakeOver (ModuleName + ".OnEnable", new object[] { gameObject }))
            return;
		
        // EquipInfoTemp holds the equipment chosen before this panel was shown.
        mEquipInfo = MDBFactory.Instance.EquipInfoTemp;
        UpdateSophistication(mEquipInfo);
    }

    override public void OnNetReConnect()
    {
        if (Util.LuaToTakeOver (ModuleName + ".OnNetReConnect", new object[] { gameObject }))
            return;

        // After a reconnect, the data is fetched again by the UUID of the equipment that was on
        // display.
        mEquipInfo = MDBFactory.Instance.GetEquipByUID(mEquipInfo.UUID);
        UpdateSophistication(mEquipInfo);
    }

    public void Update()
    {
		// A non-null result means Lua handled this frame. Otherwise the inherited IsUpdate flag
		// triggers one refresh: it is cleared, the data is reloaded, and WaitUpdate runs 0.2 s
		// later.
		if (CallLuaMethod ("Update", new object[]{ gameObject }) != null) {
			return;
		}else if (IsUpdate)
        {
            IsUpdate = false;
            Invoke("WaitUpdate", 0.2f);
            mEquipInfo = MDBFactory.Instance.EquipInfoTemp;
            UpdateSophistication(mEquipInfo);
        }
    }

    public void WaitUpdate()
    {
        if (Util.LuaToTakeOver (ModuleName + ".WaitUpdate", new object[] { gameObject }))
            return;

        // 关闭等待的界面 
        UIFactory.Instance.HiddenWaitBar();
        // Puts CenterPoint back at the origin and then moves the guide on one step.
        CenterPoint.transform.localPosition = new Vector3(0, 0, 0);
        MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
    }

    /// <summary>
    /// 处理点击的数据
    /// </summary>
    public override void HandleClick(GameObject go)
    {
        if (Util.LuaToTakeOver (ModuleName + ".HandleClick", new object[] { gameObject, go }))
            return;

       // 检测是否全部属性满
        if (isXilianMax.Count >= atrrNum)
        {
            // Reached when the capped count is at least atrrNum: with 3 properties listed and all
            // 3 capped, 3 >= 3 refuses; with none listed, 0 >= 0 also refuses.
            UIFactory.Instance.FloatTweenTxt(Txt.GetString("EquipPopupFont4"));
            return;
        }

        // 点击按钮
        if (UIFactory.IsClick(go, "sophistication1"))
        {
            // The buttons give 1, 5 or 10 by default; if go matches none of them, mXiLianNum keeps
            // its value from an earlier click, which starts at 0.
            MDebug.Log("洗练一次");
            mXiLianNum = mXiLianNum1;
        }
        else if (UIFactory.IsClick(go, "sophistication2"))
        {
            MDebug.Log("洗练5次");
            mXiLianNum = mXiLianNum2;
        }
        else if (UIFactory.IsClick(go, "sophistication3"))
        {
            MDebug.Log("洗练10次");
            mXiLianNum = mXiLianNum3;
        }

        // 洗练类型的按钮
        for (int i = 0; i < XiLianType.Length; i++)
        {
            if (XiLianType[i].value)
            {
                // 至尊洗炼
                if (i == 0)
                {
                    // Costs are parsed from labels that AssinEquip fills, so that text must be an
                    // integer; a gold label of 20 with count 5 checks a need of 100.
                    if (UIFactory.Instance.IsEnoughNeed(9999, int.Parse(AGoldLabel.text) * mXiLianNum))
                    {
                        MDebug.Log("至尊洗炼");
                        //检测洗炼石的数量
                        if (int.Parse(AStrongLabel.text) * mXiLianNum <= MDBFactory.Instance.PlayerInfo.NumsXiLian)
                        {
                            // A stone shortage shows EquipPopupFont2 in the else branch; a gold
                            // shortage here falls through with no tip.
                            if (int.Parse(AGoldLabel.text) * mXiLianNum <= MDBFactory.Instance.PlayerInfo.Gold)
                            {
                                // Clicks stay locked until SendProInfoZhiZun or PoputFailSprite
                                // sets EnableAllClick back to true after the response.
                                UIFactory.Instance.EnableAllClick = false;
                                PublicAudioPlayer.PlaySound("streng");
                                ProtoGameRequest.EquipXiLianRequest mEquipXiLian = new EquipXiLianRequest();
                                mEquipXiLian.TypeXiLian = XilianLeve2;
                                mEquipXiLian.Nums = mXiLianNum;
                                mEquipXiLian.TargetXiLian = mEquipInfo.SendObj;
                                mEquipXiLian.ProtoCMD = (ushort)(MProtoName.EquipXiLian);
                                // The response goes to the handler for this tier, which picks the
                                // success message that follows.
                                MSocketService.Instance.SendProBuf(mEquipXiLian, DealZhiZuiRespon);
                            }
                        }
                        else
                        {
                            UIFactory.Instance.FloatTweenTxt(Txt.GetString("EquipPopupFont2"));
                        }
                    }
                }

                // 高级洗炼
                else if (i == 1)
                {
                    MDebug.Log("高级洗练");
                    if (UIFactory.Instance.IsEnoughNeed(8888, int.Parse(BYinbiLabel.text) * mXiLianNum))
                    {
                        // Stones are checked before silver; the two shortages show EquipPopupFont2
                        // and EquipPopupFont0.
                        if (int.Parse(BStrongLabel.text) * mXiLianNum <= MDBFactory.Instance.PlayerInfo.NumsXiLian)
                        {
                            if (int.Parse(BYinbiLabel.text) * mXiLianNum <= MDBFactory.Instance.PlayerInfo.Money)
                            {
                                UIFactory.Instance.EnableAllClick = false;
                                PublicAudioPlayer.PlaySound("streng");
                                ProtoGameRequest.EquipXiLianRequest mEquipXiLian = new EquipXiLianRequest();
                                mEquipXiLian.TypeXiLian = XilianLeve1;
                                mEquipXiLian.Nums = mXiLianNum;
                                mEquipXiLian.TargetXiLian = mEquipInfo.SendObj;
                                mEquipXiLian.ProtoCMD = (ushort)(MProtoName.EquipXiLian);
                                MSocketService.Instance.SendProBuf(mEquipXiLian, DealGaoJiRespon);
                            }
                            else
                            {
                                UIFactory.Instance.FloatTweenTxt(Txt.GetString ("EquipPopupFont0"));
                            }
                        }
                        else
                        {
                            UIFactory.Instance.FloatTweenTxt(Txt.GetString("EquipPopupFont2"));
                        }
                    }
                }

                // 普通洗炼
                else if (i == 2)
                {
                    MDebug.Log("普通洗练");
                    // The normal tier costs only stones, so no currency check is made.
                    if (int.Parse(CStrongLabel.text) * mXiLianNum <= MDBFactory.Instance.PlayerInfo.NumsXiLian)
                    {
                        UIFactory.Instance.EnableAllClick = false;
                        PublicAudioPlayer.PlaySound("streng");
                        ProtoGameRequest.EquipXiLianRequest mEquipXiLian = new EquipXiLianRequest();
                        mEquipXiLian.TypeXiLian = XilianLeve0;
                        mEquipXiLian.Nums = mXiLianNum;
                        mEquipXiLian.TargetXiLian = mEquipInfo.SendObj;
                        mEquipXiLian.ProtoCMD = (ushort)(MProtoName.EquipXiLian);
                        MSocketService.Instance.SendProBuf(mEquipXiLian, DealPuTongRespon);
                    }
                    else
                    {
                        UIFactory.Instance.FloatTweenTxt(Txt.GetString("EquipLabe128"));
                    }
                }
            }
        }
    }
    /// <summary>
    /// 发送装备精炼显示信息至尊
    /// </summary>
    public void SendProInfoZhiZun() {
        if (Util.LuaToTakeOver (ModuleName + ".SendProInfoZhiZun", new object[] { gameObject }))
            return;

        List<string> mPropChangeTxt = new List<string>();

        UIFactory.Instance.FloatSpriteTxt("txt_xilian_ok");
        // Builds one line for each property that rose, so index 3 with a gain of 12 gives its name
        // plus " + 12".
        for (int i = 0; i < mRateAtrribut.Length; i++)
        {
            if (mRateAtrribut[i] > 0)
            {
                mPropChangeTxt.Add(Txt.GetPropName(i) + " + " + mRateAtrribut[i]);
            }
        }
        // Re-enabling clicks here ends the lock set in HandleClick for a successful refine.
        UIFactory.Instance.FloatAtkNums(0.7f);
        UIFactory.Instance.EnableAllClick = true;
    }

    /// <summary>
    /// 发送装备精炼显示信息高级
    /// </summary>
    public void SenProInfoGaoJi() {
        // Does the same as SendProInfoZhiZun after a successful tier-1 response.
        if (Util.LuaToTakeOver (ModuleName + ".SenProInfoGaoJi", new object[] { gameObject }))
            return;

        List<string> mPropChangeTxt = new List<string>();

        UIFactory.Instance.FloatSpriteTxt("txt_xilian_ok");
        for (int i = 0; i < mRateAtrribut.Length; i++)
        {
            if (mRateAtrribut[i] > 0)
            {
                mPropChangeTxt.Add(Txt.GetPropName(i) + " + " + mRateAtrribut[i]);
            }
        }
        UIFactory.Instance.FloatAtkNums(0.7f);
        UIFactory.Instance.EnableAllClick = true;
    }

    /// <summary>
    /// 发送装备精炼显示信息普通
    /// </summary>
    public void SendProInfoPutong() {
        // Does the same for tier 0 and also logs every gain.
        if (Util.LuaToTakeOver (ModuleName + ".SendProInfoPutong", new object[] { gameObject }))
            return;

        List<string> mPropChangeTxt = new List<string>();

        UIFactory.Instance.FloatSpriteTxt("txt_xilian_ok");
        for (int i = 0; i < mRateAtrribut.Length; i++)
        {
            if (mRateAtrribut[i] > 0)
            {
                mPropChangeTxt.Add(Txt.GetPropName(i) + " + " + mRateAtrribut[i]);
            }
            MDebug.Log(mRateAtrribut[i]);
        }
        UIFactory.Instance.FloatAtkNums(0.7f);
        UIFactory.Instance.EnableAllClick = true;
    }

    /// <summary>
    /// 洗练数据列表
    /// </summary>
    public void StrongDate()
    {
        if (Util.LuaToTakeOver (ModuleName + ".StrongDate", new object[] { gameObject }))
                        return;

        // Refine limits loaded by ReadEquipXiLianInfo; UpdatePanel reads the caps per level from
        // here.
        mEquipXiLianInfo = MDBFactory.Instance.XiLianEquipInfo;

        for (int i = 0; i < mEquipXiLianInfo.HPMax.Length; i++)
        {
            MDebug.Log("HPMax" + i + ":" + mEquipXiLianInfo.HPMax[i]);
        }

        // Uses the equipment on display, so called this way each gain in mRateAtrribut comes out
        // as 0.
        UpdatePanel(mEquipInfo);
    }

    public void UpdateSophistication(ProtoGameRespon.MEquipInfo _equipInfo)
    {

		if (Util.LuaToTakeOver (ModuleName + ".UpdateSophistication", new object[] { gameObject, _equipInfo }))
			return;



        // StrongDate is passed as the callback that builds the list from the loaded limits;
        // AssinEquip fills the header and the cost labels.
        MDBFactory.Instance.ReadEquipXiLianInfo(_equipInfo.ItemInfo, StrongDate);
        AssinEquip(_equipInfo);
    }
    /// <summary>
    /// 赋予装备信息
    /// </summary>
    public void AssinEquip(MEquipInfo _equipInfo)
    {
		if (Util.LuaToTakeOver (ModuleName + ".AssinEquip", new object[] { gameObject, _equipInfo }))
			return;

        UIFactory.SetIconTex("Panelsophistication", _equipInfo.IDEquip, EquipIcon);
        // Only IconBJ is checked for null; ZizhiBJ and SprintBj are used whenever it is set.
        if (IconBJ != null)
        {
            // Quality 4 gives "bg-ql1-4", "spr-ql-04" and "kuang-di-4"; a quality below 2 uses the
            // fixed quality-2 art.
            if (_equipInfo.ItemInfo.Quality >= 2)
            {
                IconBJ.spriteName = "bg-ql1-" + _equipInfo.ItemInfo.Quality;
                ZizhiBJ.spriteName = "spr-ql-0" + _equipInfo.ItemInfo.Quality;
                ZizhiBJ.MakePixelPerfect();
                SprintBj.spriteName = "kuang-di-" + _equipInfo.ItemInfo.Quality;
            }
            else
            {
                IconBJ.spriteName = "bg-ql1-2";
                ZizhiBJ.spriteName = "spr-ql-02";
                ZizhiBJ.MakePixelPerfect();
                SprintBj.spriteName = "kuang-di-2";
            }

        }
        LNameLabel.text = (_equipInfo.ItemInfo.NameQualityShow);
        ZiZhiLabel.text = (_equipInfo.ItemInfo.LevelBase.ToString());
        UpdateUseInfo(_equipInfo);
        StrongXilianNum.text = MDBFactory.Instance.PlayerInfo.NumsXiLian.ToString();
        // A null gold or silver array leaves the earlier label text in place; the stone array is
        // indexed without a check.
        if (MDBFactory.Instance.LvUpInfo.GoldNeedXLian != null)
        {
            AGoldLabel.text = MDBFactory.Instance.LvUpInfo.GoldNeedXLian[XilianLeve2].ToString();
        }
        AStrongLabel.text = MDBFactory.Instance.LvUpInfo.StoneNeedXLian[XilianLeve2].ToString();
        BStrongLabel.text = MDBFactory.Instance.LvUpInfo.StoneNeedXLian[XilianLeve1].ToString();
        CStrongLabel.text = MDBFactory.Instance.LvUpInfo.StoneNeedXLian[XilianLeve0].ToString();
        if (MDBFactory.Instance.LvUpInfo.MoneyNeedXLian != null)
        {
            BYinbiLabel.text = MDBFactory.Instance.LvUpInfo.MoneyNeedXLian[XilianLeve1].ToString();
        }
    }

    // 添加属性列表
    public void UpdatePanel(ProtoGameRespon.MEquipInfo _equipInfo)
    {
        if (Util.LuaToTakeOver (ModuleName + ".UpdatePanel", new object[] { gameObject, _equipInfo }))
                        return;

        // 精炼等级
        RLeveLabel.text = (_equipInfo.Level + "/" + _equipInfo.LevelMax).ToString();
		// Both collections are reset on each call, so the capped count and the gains describe only
		// this equipment.
		isXilianMax.Clear ();
        mRateAtrribut = new int[_equipInfo.PropValueXiLian.Length];
		int count = 0;
        // 刷新属性列表
        List<System.Object> propTemplate = new List<System.Object>();
        // Indexes beyond PropValueBase are handled in the else branch with a base of 0.
        for (int i = 0; i < _equipInfo.PropValueXiLian.Length; i++)
        {

            // 洗练过后的资质比初始资质小.
            if (i < _equipInfo.PropValueBase.Length)
            {
                // 洗练的属性为0,继续
                if (_equipInfo.PropValueBase[i] + _equipInfo.PropValueXiLian[i] == 0)
                {
                    // A property whose base plus refine is 0 is neither listed nor counted.
                    continue;
                }
                // Both branches add "name_base_refine_cap", such as "Atk_50_30_40" for base 50,
                // refine 30 and cap 40; only the branch at or above the cap also records into
                // isXilianMax.
                if (_equipInfo.PropValueXiLian[i] < mEquipXiLianInfo.GetPropMaxInt(_equipInfo.Level, i))
                {
                    propTemplate.Add(
                        Txt.GetPropName(i) + "_" + _equipInfo.PropValueBase[i] + "_"
                        + _equipInfo.PropValueXiLian[i] + "_"
                        + mEquipXiLianInfo.GetPropMaxInt(_equipInfo.Level, i)
                        );
                }
                else
                {
                    propTemplate.Add(
                        Txt.GetPropName(i) + "_" + _equipInfo.PropValueBase[i] + "_"
                        + _equipInfo.PropValueXiLian[i] + "_"
                        + mEquipXiLianInfo.GetPropMaxInt(_equipInfo.Level, i)
                       );
                    // 属性满,记录
                    isXilianMax.Add(true);
                    MDebug.Log(_equipInfo.PropValueBase[i]+"--------------------------------------------------"+ _equipInfo.PropValueXiLian[i]);
                }
				// The gain is taken against mEquipInfo, which in the Deal handlers still holds the
				// previous equipment because it is replaced only after this call.
				count++;

                // 属性值差值,用来计算属性洗练了多少值.
                mRateAtrribut[i] = _equipInfo.PropValueXiLian[i] - mEquipInfo.PropValueXiLian[i];
            }
            else
            {
                // 洗练属性为0,继续
                if (_equipInfo.PropValueXiLian[i] == 0)
                {
                    // A property added by the refine only is skipped while its value is 0.
                    continue;
                }
                if (_equipInfo.PropValueXiLian[i] < mEquipXiLianInfo.GetPropMaxInt(_equipInfo.Level, i))
                {

                    propTemplate.Add(
                        Txt.GetPropName(i) + "_" + 0 + "_"
                        + _equipInfo.PropValueXiLian[i] + "_"
                        + mEquipXiLianInfo.GetPropMaxInt(_equipInfo.Level, i));
                }
                else
                {

                    propTemplate.Add(
                        Txt.GetPropName(i) + "_" + 0 + "_"
                        + _equipInfo.PropValueXiLian[i] + "_"
                        + mEquipXiLianInfo.GetPropMaxInt(_equipInfo.Level, i)
                        );
                    // 属性满,记录
                    isXilianMax.Add(true);

                }
				// The gain here needs mEquipInfo.PropValueXiLian to be at least as long as the new
				// array.
				count++;

                // 属性值差值,用来计算属性洗练了多少值.
                mRateAtrribut[i] = _equipInfo.PropValueXiLian[i] - mEquipInfo.PropValueXiLian[i];
            }
        }
        EquipPropList.UpdateList(propTemplate);

        // The number of listed properties, compared with isXilianMax.Count in HandleClick.
        atrrNum = count;

        // The property tip button moves the guide on through LearnContinue.
        ObjSX.GetComponent<MUIButton>().TipDelegate = LearnContinue;

        // 金色装备的getiocomponent是找不到按钮的，需要换成其他的
        if (_equipInfo.ItemInfo.Quality == PackItemQualityType.PackItemQualityGold)
        {
            equipRightParent.GetComponent<MUIButton>().PanelParent = null;
            xiLianTypeParent.GetComponent<MUIButton>().PanelParent = null;
        }
          // Moves the guide on once the list has been rebuilt.
          MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
    }

    /// <summary>
    /// 继续引导一步
    /// </summary>
    public override bool LearnContinue()
    {
        object[] param = null;
        // Uses the same Lua name as GetTitle, but here the first result is cast to bool.
        if (Util.LuaToTakeOverRet (ModuleName + ".SetOpenColor", ref param)) {
            return (bool)param [0];
        }
        return MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
    }

    public void LearnClickProp()
    {
        if (Util.LuaToTakeOver (ModuleName + ".LearnClickProp", new object[] { gameObject }))
            return;

        // Hands the guide click check the single-refine button.
        MDBFactory.Instance.CheckLearnClick(ObjxiLianOne);
    }
    /// <summary>
    /// /洗练后装备升级
    /// </summary>
    // 处理普通数据
    public void DealPuTongRespon(MPacketRespon mpr)
    {
		if (Util.LuaToTakeOver (ModuleName + ".DealPuTongRespon", new object[]{ gameObject,mpr }))
						return;

        // Fetches the equipment named in the response before any UI change.
        MEquipInfo mEquip = MDBFactory.Instance.GetEquipByUID(mpr.ProtoRespon.EquipXiLian.UUIDXiLian);
        // 关闭等待的界面 
        UIFactory.Instance.HiddenWaitBar();
        // Keeps clicks locked; SendProInfoPutong or PoputFailSprite unlock them after Invoke runs
        // them.
        UIFactory.Instance.EnableAllClick = false;
        UIFactory.Instance.UpdatePlayerUIInfo();
        // Flags the equipment list for a refresh.
        MDBFactory.Instance.EquipListUpdateTemp = true;
        if (mpr.ProtoRespon.EquipXiLian.IsSucces)
        {
            Util.CreateObj(PublicDataManager.Instance.pathParticles + "staraddok", ParticalInitPos - Vector3.forward * 1.5f, "Panelsophistication");
            // 装备洗练后升级
            MDBFactory.Instance.LineUpStageTemp = 1;
            // UpdatePanel runs before mEquipInfo is replaced so that the gains compare the new
            // values with the old ones.
            UpdatePanel(mEquip);
            mEquipInfo = mEquip;
            Invoke("SendProInfoPutong", 0);
        }
        else
        {
            // 洗炼失败
            Invoke("PoputFailSprite", 0);
        }
        // The stone count and the luck bar update after both success and failure.
        UpdateUseInfo(mEquip);
    }

    // 处理高级数据
    public void DealGaoJiRespon(MPacketRespon mpr)
    {
        if (Util.LuaToTakeOver (ModuleName + ".DealGaoJiRespon", new object[] { gameObject, mpr }))
            return;

        // The tier-1 response is handled like DealPuTongRespon; only the success message differs.
        MEquipInfo mEquip = MDBFactory.Instance.GetEquipByUID(mpr.ProtoRespon.EquipXiLian.UUIDXiLian);
        // 关闭等待的界面 
        UIFactory.Instance.HiddenWaitBar();
        UIFactory.Instance.EnableAllClick = false;
        MDBFactory.Instance.EquipListUpdateTemp = true;
        UIFactory.Instance.UpdatePlayerUIInfo();
        if (mpr.ProtoRespon.EquipXiLian.IsSucces)
        {
            Util.CreateObj(PublicDataManager.Instance.pathParticles + "staraddok", ParticalInitPos - Vector3.forward * 1.5f, "Panelsophistication");
            // 装备洗练后升级
            MDBFactory.Instance.LineUpStageTemp = 1;
            // The order matters here as well: the gains are computed before mEquipInfo changes.
            UpdatePanel(mEquip);
            mEquipInfo = mEquip;
            Invoke("SenProInfoGaoJi", 0);
        }
        else
        {
            // 洗炼失败
            Invoke("PoputFailSprite", 0);
        }
        UpdateUseInfo(mEquip);
    }

    // 处理至尊数据
    public void DealZhiZuiRespon(MPacketRespon mpr)
    {
        if (Util.LuaToTakeOver (ModuleName + ".DealZhiZuiRespon", new object[] { gameObject, mpr }))
            return;

        // The tier-2 response is handled like the other two handlers, with SendProInfoZhiZun on
        // success.
        MEquipInfo mEquip = MDBFactory.Instance.GetEquipByUID(mpr.ProtoRespon.EquipXiLian.UUIDXiLian);
        // 关闭等待的界面 
        UIFactory.Instance.HiddenWaitBar();
        UIFactory.Instance.EnableAllClick = false;
        MDBFactory.Instance.EquipListUpdateTemp = true;

        UIFactory.Instance.UpdatePlayerUIInfo();
        if (mpr.ProtoRespon.EquipXiLian.IsSucces)
        {
            Util.CreateObj(PublicDataManager.Instance.pathParticles + "staraddok", ParticalInitPos - Vector3.forward * 1.5f, "Panelsophistication");
            // 装备洗练后升级
            MDBFactory.Instance.LineUpStageTemp = 1;
            UpdatePanel(mEquip);
            mEquipInfo = mEquip;
            Invoke("SendProInfoZhiZun", 0);
        }
        else
        {
            // 洗炼失败
            Invoke("PoputFailSprite", 0);
        }
        UpdateUseInfo(mEquip);
    }

    /// <summary>
    /// 更新消耗、洗炼次数信息
    /// </summary>
    public void UpdateUseInfo(ProtoGameRespon.MEquipInfo equipInfo)
    {
        if (Util.LuaToTakeOver (ModuleName + ".UpdateUseInfo", new object[] { gameObject, equipInfo }))
            return;

        StrongXilianNum.text = MDBFactory.Instance.PlayerInfo.NumsXiLian.ToString();
        MDebug.Log("幸运值LuckyValue = " + equipInfo.LuckyValue);
        MDebug.Log("幸运值MaxLucky = " + MDBFactory.Instance.LvUpInfo.EquipXiLianLuckyMax);

        // 当幸运值有值
        if ((float)MDBFactory.Instance.LvUpInfo.EquipXiLianLuckyMax > 0)
        {
            // Runs only when the maximum is above 0, so the division is safe; luck 30 of 120 gives
            // a fill of 0.25 and the label "30/120".
            float mEquipXiLianLucky = (float)equipInfo.LuckyValue;
            UIFiledValue.fillAmount = mEquipXiLianLucky / MDBFactory.Instance.LvUpInfo.EquipXiLianLuckyMax;
            MDebug.Log("幸运值比例 = " + (mEquipXiLianLucky / MDBFactory.Instance.LvUpInfo.EquipXiLianLuckyMax));

            LunckyLabel.text = equipInfo.LuckyValue + "/" + MDBFactory.Instance.LvUpInfo.EquipXiLianLuckyMax;

        }
    }

    // 洗练失败
    public void PoputFailSprite()
    {
        if (Util.LuaToTakeOver (ModuleName + ".PoputFailSprite", new object[] { gameObject }))
            return;

        // The failure message also ends the click lock set in HandleClick.
        UIFactory.Instance.FloatSpriteTxt("txt_xilian_fail");
        PublicAudioPlayer.PlaySound("battle_fail");
        UIFactory.Instance.EnableAllClick = true;
    }

}
