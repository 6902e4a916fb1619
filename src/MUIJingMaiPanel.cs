/*
 * Shows the player's JingMai level. Start reads db/jingmai.db from streaming assets into
 * jmListInfo through DealDataInfo, which calls UpdateInfo; Start also creates the role model that
 * OnCreateRole attaches and PlayDH animates. UpdateInfo reads LevelJingMai from player info, fills
 * current and next-level stats, costs and point items, and floats the gains recorded on its
 * previous run. A StartLevelUp click turns off clicks and sends the level-up request; DealRespon
 * schedules a tip and calls UpdateInfo again. Each public method first offers the call to a Lua
 * override and returns early on non-null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MUIJingMaiPanel : MUIPanel
{

	public MNumsItem[] NumsCurrentProp;
    public MNumsItem[] NumsUpdateProp;
    public MJingMaiPointItem[] PointList;
    public MNumsItem MoneyNeed;
    public MNumsItem StarNeed;

    public GameObject goRoot;
    public UILabel labelLevelBig;

    public MNumsItem StarNumsMy;

     public GameObject RoleModel;
     public GameObject ObjCenter;
     /// <summary>
     /// Zero until the first UpdateInfo, so the big-level effect cannot play on the first display;
     /// afterwards it holds the last shown LevelBigID.
     /// </summary>
     private int currLevelBigID = 0;
     /// <summary>
     /// Role object from OnCreateRole; it is null until that callback arrives, and PlayDH skips the
     /// animation while it is null.
     /// </summary>
     GameObject ObjTemp;
	private ProtoItem.JinMaiListInfo jmListInfo;
    /// <summary>
    /// Gain lines of the form name_value for the next level, built by one UpdateInfo and floated
    /// then cleared by the next. The list is null before the first run, so nothing floats then.
    /// </summary>
    List<string> listPropAdd;

    public UILabel lableTipMax;
    public GameObject goNextInfo;

    private ProtoItem.JinMaiInfo jmNext;
    private ProtoItem.JinMaiInfo jmCurrent;

    int level;

    public MUIButton goPropLearn;

    public GameObject goStartLevelUp;

    public override void HandleClick(GameObject go)
    {

        if (CallLuaMethod("HandleClick", new object[] { gameObject, go }) != null)
        {
            return;
        }

        if (UIFactory.IsClick(go, "StartLevelUp"))
        {
            UIFactory.Instance.EnableAllClick = false;
            MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.LevelUpJingMaiRequest, DealRespon);
        }

    }
    public override void OnEnable()
    {
        if (CallLuaMethod("OnEnable", new object[] { gameObject }) != null)
        {
            return;
        }
        base.OnEnable();
        UIFactory.Instance.ShowWaitBar();
        // PlayDH runs 0.1 seconds later by name and hides the wait bar again, restarting the dazuo
        // animation when the panel is re-enabled.
        Invoke("PlayDH", 0.1f);


    }

    public void goStartLevelUpEnable()
    {
        if (CallLuaMethod("goStartLevelUpEnable", new object[] { gameObject }) != null)
        {
            return;
        }
        UIFactory.Instance.HiddenWaitBar();
    }

    public override void Start()
    {
        if (CallLuaMethod("Start", new object[] { gameObject }) != null)
        {
            return;
        }
        base.Start();
        MNGUITools.DeActiveObject(lableTipMax.gameObject);
        UIFactory.Instance.ShowWaitBar();
        // UpdateInfo needs jmListInfo, so it first runs when this read completes in DealDataInfo.
        StartCoroutine( MFile.ReadFileFromStreamAsset("db/jingmai.db", DealDataInfo));
        PlayerPrefs.SetString("BaoZa", "1");
        // The callback is named by string, so OnCreateRole must keep its name.
        Game.Instance.CreateRole((long)MDBFactory.Instance.XiaKePlayer.IDAvartar, gameObject, "OnCreateRole","PanelJingMai");

    }

    public override void OnNetReConnect()
    {
        if (CallLuaMethod("OnNetReConnect", new object[] { gameObject }) != null)
        {
            return;
        }
        // A reconnect repeats Start, rereading the data file and recreating the role.
        Start();
    }

    public void OnCreateRole(GameObject aObj)
    {
        if (CallLuaMethod("OnCreateRole", new object[] { gameObject, aObj }) != null) 
        {
            return;
        }
        //添加到窗口上
        MNGUITools.DestroyChildren(RoleModel);
        // Old children are destroyed first so only one model stays under RoleModel.
        MNGUITools.AddChild(RoleModel, aObj);
        //修改角色的大小
        aObj.transform.localScale = new Vector3(120, 120, 120);
        ObjTemp = aObj;
        Invoke("PlayDH", 0.1f);
    }

    public void PlayDH()
    {
        if (CallLuaMethod("PlayDH", new object[] { gameObject }) != null)
        {
            return;
        }
        //播放角色 进行动画 打坐
        if (ObjTemp != null)
        {
            var mAvatar = ObjTemp.GetComponent<Avatar>();
            // The animation is started only if it is not already playing, with the weapons slot
            // set to 0 and armor refreshed.
            if (mAvatar != null && !PublicAnimationPlayer.IsPlaying(mAvatar.roleObj.transform, "dazuo"))
            {
                PublicAnimationPlayer.PlayAnimation(mAvatar.roleObj.transform, "dazuo");
                mAvatar.SetArmorId("weapons", 0);
                mAvatar.UpdateArmor();
            }
        }
        // Runs even without a role, so it always recentres ObjCenter and hides the wait bar shown
        // by OnEnable or Start.
        ObjCenter.transform.localPosition = Vector3.zero;
        UIFactory.Instance.HiddenWaitBar();
    }

    //拿到静脉基础配置数据
    public void DealDataInfo(byte[] data)
    {
        if (CallLuaMethod("DealDataInfo", new object[] { gameObject, data }) != null)
        {
            return;
        }
        jmListInfo = MFile.ReadAsObject<ProtoItem.JinMaiListInfo>(data);
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        if (CallLuaMethod("UpdateInfo", new object[] { gameObject}) != null)
        {
            return;
        }
        UIFactory.Instance.UpdatePlayerUIInfo();
        //当前级别
        level = MDBFactory.Instance.PlayerInfo.LevelJingMai;
       // 显示当前等级信息
        bool isMax = level + 1 >= jmListInfo.ListJinMai.Length;//是否已达到 最高等级
        foreach (MNumsItem mi in NumsCurrentProp)
        {
            mi.Nums = 0;
        }
        jmCurrent = null;
        jmNext = null;
        if (level >= 0)
        {
            // Level 0 shows entry 1 as current, and when more entries exist the next level is also
            // entry 1, so no gains are recorded. A negative level leaves jmCurrent null.
            int levelmin = level == 0 ? 1 : level;
            jmCurrent = jmListInfo.ListJinMai[levelmin];
            NumsCurrentProp[0].Nums = jmCurrent.HP;
            NumsCurrentProp[1].Nums = jmCurrent.Atk;
            NumsCurrentProp[2].Nums = jmCurrent.DefWai;
            NumsCurrentProp[3].Nums = jmCurrent.DefNei;
        }
               
        if (isMax == false)
        {//未达到最大级别继续显示升级
            jmNext = jmListInfo.ListJinMai[level + 1];
            // Labels are reset to Prop_Value on each run; the diff code below switches only
            // increased stats to Prop_ValueAdd.
            NumsUpdateProp[0].lableNums.GetComponent<MLableType>().lableType = MLableType.mType.Prop_Value;
            NumsUpdateProp[1].lableNums.GetComponent<MLableType>().lableType = MLableType.mType.Prop_Value;
            NumsUpdateProp[2].lableNums.GetComponent<MLableType>().lableType = MLableType.mType.Prop_Value;
            NumsUpdateProp[3].lableNums.GetComponent<MLableType>().lableType = MLableType.mType.Prop_Value;
            NumsUpdateProp[0].Nums = jmNext.HP;
            NumsUpdateProp[1].Nums = jmNext.Atk;
            NumsUpdateProp[2].Nums = jmNext.DefWai;
            NumsUpdateProp[3].Nums = jmNext.DefNei;
            labelLevelBig.text = Txt.GetString("GameMenu13") + MDBFactory.Instance.NumToChn(jmCurrent.LevelBigID.ToString()) + "  " + jmCurrent.NameLevel;
            MNGUITools.DeActiveObject(lableTipMax.gameObject);
            MNGUITools.ActiveObject(goNextInfo);

        }
        else
        {
            lableTipMax.text = Txt.GetErrorString("JingMai6");//已达到最大等级
            labelLevelBig.text = Txt.GetString("GameMenu13") + MDBFactory.Instance.NumToChn(jmCurrent.LevelBigID.ToString()) + "  " + jmCurrent.NameLevel;
            MNGUITools.ActiveObject(lableTipMax.gameObject);
            
            MNGUITools.DeActiveObject(goNextInfo);
            // At the maximum, the next-level info and the start button are hidden.
            MNGUITools.DeActiveObject(goStartLevelUp.gameObject);


        }
        //添加提示信息
        if (true)
        {
            string ss = "_";
            if (listPropAdd == null)
                listPropAdd = new List<string>();
            else
            {
                // Gains saved on the previous run are floated now, with _ turned into +. StarNeed
                // still holds the previous next-level star cost here, since it is reassigned
                // further down, so its negative is floated on StarNumsMy.
                if (listPropAdd.Count > 0)
                {
                    List<string> listString = new List<string>(0);
                    foreach (string str in listPropAdd)
                    {
                        string temp = str.Replace(ss, "+");
                        listString.Add(Txt.GetGreenTxt(temp));
                    }
                    UIFactory.Instance.FloatTweenArrayTxt(listString.ToArray());
                    UIFactory.Instance.FloatItemNeed(888, -StarNeed.Nums, null, StarNumsMy.gameObject);
                }
                listPropAdd.Clear();
            }

            // jmCurrent is null here only for a negative level, and then the whole next-level
            // value counts as the gain.
            if (jmNext != null)
            {
                //计算属性附加值


                if (jmCurrent == null)
                {
                    //全加到修练等级上
                    if (jmNext.HP > 0)
                        listPropAdd.Add(Txt.GetString("Prop0") + ss + jmNext.HP);
                    if (jmNext.Atk > 0)
                        listPropAdd.Add(Txt.GetString("Prop1") + ss + jmNext.Atk);
                    if (jmNext.DefWai > 0)
                        listPropAdd.Add(Txt.GetString("Prop2") + ss + jmNext.DefWai);
                    if (jmNext.DefNei > 0)
                        listPropAdd.Add(Txt.GetString("Prop3") + ss + jmNext.DefNei);
                }
                else
                {

                    // Only stats that rise are recorded; for example, HP going from 250 to 300
                    // adds a line with 50 and marks HP as an added value.
                    if (jmNext.HP - jmCurrent.HP > 0)
					{
                        listPropAdd.Add(Txt.GetString("Prop0") + ss + (jmNext.HP - jmCurrent.HP));
                        NumsUpdateProp[0].lableNums.GetComponent<MLableType>().lableType = MLableType.mType.Prop_ValueAdd;
                    }

                    if (jmNext.Atk - jmCurrent.Atk > 0) 
                    {
                        listPropAdd.Add(Txt.GetString("Prop1") + ss + (jmNext.Atk - jmCurrent.Atk));
                        NumsUpdateProp[1].lableNums.GetComponent<MLableType>().lableType = MLableType.mType.Prop_ValueAdd;

                    }
					
                    if (jmNext.DefWai - jmCurrent.DefWai > 0) 
                    {
                        listPropAdd.Add(Txt.GetString("Prop2") + ss + (jmNext.DefWai - jmCurrent.DefWai));
                        NumsUpdateProp[2].lableNums.GetComponent<MLableType>().lableType = MLableType.mType.Prop_ValueAdd;
                    }
                    
					
                    if (jmNext.DefNei - jmCurrent.DefNei > 0) 
                    {
                         listPropAdd.Add(Txt.GetString("Prop3") + ss + (jmNext.DefNei - jmCurrent.DefNei));
                         NumsUpdateProp[3].lableNums.GetComponent<MLableType>().lableType = MLableType.mType.Prop_ValueAdd;
                    }
                  
                }
                //升级花费
                MoneyNeed.Nums = jmNext.MoneyNeed;
                StarNeed.Nums = jmNext.StarNumsNeed;
            }

            //显示升级显示
            List<ProtoItem.JinMaiInfo> listInfo = jmListInfo.ListCurrent(level <= 0 ? 1 : level);
            bool HasUpdate = false;
            if (listInfo.Count > 0)
            {
                for (int i = 0; i < listInfo.Count; ++i)
                {
                    MDebug.Log(listInfo[i].ToString());
                    PointList[i].Info = listInfo[i];
                    if (PointList[i].UpdateInfo(level))
                    {
                            HasUpdate = true;
                    }
                 }
            }
            StarNumsMy.Nums = MDBFactory.Instance.PlayerInfo.LevelStar;
            // A rise in LevelBigID after the first display plays a particle and a sound, opens the
            // level-up popup with the new NameLevel, and resets the point items after 3 seconds.
            if(currLevelBigID > 0 && jmCurrent.LevelBigID > currLevelBigID)
            {
                Util.CreateObj(PublicDataManager.Instance.pathParticles + "daxiapeiyang(shengji)", new Vector3(RoleModel.transform.position.x, RoleModel.transform.position.y, -1.0f), "PanelJingMai");
                PublicAudioPlayer.PlaySound("battle_jingmai");
                var mPanel = UIFactory.Instance.InitPanel("MUIJingMaiLevelupPanel").GetComponent<MUIJingMaiLevelup>(); //这里实力化界面
                mPanel.InitInfo(jmCurrent.NameLevel);
                Invoke("resetListInfo", 3);
                HasUpdate = true;

            }
            // Stored for comparison on the next UpdateInfo.
            currLevelBigID = jmCurrent.LevelBigID;

            MNGUITools.ActiveObject(goRoot);
            UIFactory.Instance.HiddenWaitBar(HasUpdate);
            //如果还可以继续学习
            MDBFactory.Instance.UpdateLearnBaseNext(gameObject);

        }
        
    }

	public void resetListInfo()
	{
        if (CallLuaMethod("resetListInfo", new object[] { gameObject }) != null)
        {
            return;
        }
		// Resets the same point items that UpdateInfo filled for this level.
		List<ProtoItem.JinMaiInfo> listInfo = jmListInfo.ListCurrent(level <= 0 ? 1 : level);
        if (listInfo.Count > 0)
        {
            for (int i = 0; i < listInfo.Count; ++i)
            {
				PointList[i].resetInfo(level);
            }
        }
        UIFactory.Instance.HiddenWaitBar();
    }

    /// <summary>
    /// 继续学习
    /// </summary>
    /// <returns></returns>
    public override bool LearnContinue()
    {
        // Returns true whether Lua or the C# body handled the call.
        if (CallLuaMethod("LearnContinue", new object[] { gameObject }) != null)
        {
            return true;
        }

        MDBFactory.Instance.UpdateLearnBaseNext(gameObject);
        return true;
    }

    private void LearnClickProp()
    {
    }

    private void RequestInfo()
    {
        
    }
    public void DealRespon(MPacketRespon DealRespon)
    {
        if (CallLuaMethod("DealRespon", new object[] { gameObject, DealRespon }) != null)
        {
            return;
        }
		// The reply's contents are not read; UpdateInfo refreshes from player info, and the tip 2
		// seconds later names jmCurrent as UpdateInfo has just set it.
		Invoke("FloatJingMaiTip", 2);
        PublicAudioPlayer.PlaySound("battle_jingmai");
        UpdateInfo();
	}

	private void FloatJingMaiTip()
    {
		UIFactory.Instance.FloatTip(jmCurrent.Name + Txt.GetGreenString("JingMai7"));

    }


}
