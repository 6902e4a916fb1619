/*
 * Runs the SuanGua activity panel through HuoDongSuanGuaRequest. Its IDSeleted is -2 on show,
 * OnPanelCloseUpdate or reconnect, -1 for a refresh, and a selection's Index when a GuaSeletion
 * button is clicked. Every reply goes to DealRespon, which refreshes the counters, the score bar
 * and both item rows, then may start a particle effect that flies to goEffectFocus. While an
 * effect runs, EnableAllClick is false; TXClear or TXD turns it back on and floats the score
 * gained onto goScoreIcon.
 */
using UnityEngine;
using System;
using System.Collections;
using ProtoBuf;
using System.Collections.Generic;
public class MUISuanGuaPanel:MUICenterPanel
{
	public MNumsItem TimesSuaGua;
	
	public MNumsItem TimesFree;
	
	public MNumsItem GoldPrice;
	
	public UILabel ScoreNums;
	
	public MSliderBar SliderScore;
	
	public MSuanGuanItem[] ItemCurrent;
	
	public MSuanGuanItemSelection[] ItemSelection;
	
	public GameObject goScoreIcon;
	
	public GameObject TX;
	
	public GameObject TXBG;
	
	public GameObject TXS;
	
	/// <summary>
	/// The selection clicked most recently; the small fly-in effect spawns under it.
	/// </summary>
	public MSuanGuanItemSelection TXTemp;
	
	/// <summary>
	/// Set by a selection click and cleared by a refresh; DealRespon consumes it to choose the
	/// small fly-in effect.
	/// </summary>
	bool isIdan;

    public GameObject goRoot;

    public UILabel lableRefresh;

	void TXStartTest(){
		TXList.Clear();
		// Spawns 20 clones of TX under goEffectBigFocus and moves each one, over a random 0.2 to
		// 1.0 seconds, to a random world point within 0.3 of vEffectPosWorld in x and y.
		for(int i=0;i<20;++i){
			GameObject go= Instantiate(TX) as GameObject;
			go.transform.parent=goEffectBigFocus.transform;
			go.transform.localScale=Vector3.one;
			go.transform.localPosition=Vector3.zero;
			NGUITools.SetLayer(go,goEffectBigFocus.layer);
			MNGUITools.SetActive(go,true);
			TXList.Add(go);
			// Removes the clone's copied tween before the new one starts.
			Destroy(TXList[i].GetComponent<TweenPosition>());
			float dis=0.3f;
			TweenPosition.Begin(go,UnityEngine.Random.Range(0.2f,1.0f),new Vector3(UnityEngine.Random.Range(vEffectPosWorld.x-dis,vEffectPosWorld.x+dis),UnityEngine.Random.Range(vEffectPosWorld.y-dis,vEffectPosWorld.y+dis),vEffectPosWorld.z),true).method=UITweener.Method.EaseIn;
		}
		// The burst lasts 1.5 s, TXShouTest then gathers the clones into goEffectFocus, and
		// TXClear runs 1 s after that.
		Invoke("TXShouTest",1.5f);
	}
	void TXShouTest(){
		for(int i=0;i<TXList.Count;++i)
		{
			TweenPosition.Begin(TXList[i],UnityEngine.Random.Range(0.2f,1.0f),goEffectFocus.transform.position,true).method=UITweener.Method.EaseOut;
		}
		Invoke("TXClear",1.0f);
	}
	List<GameObject> TXList=new List<GameObject>(0);

	/// <summary>
	/// Captured from goEffectBigFocus at the start of each DealRespon.
	/// </summary>
	Vector3 vEffectPosWorld;
	
	ProtoGameRespon.HDSuanGuaInfo hdInfo;
	/// <summary>
	/// Updated only when a reply has a positive ScoreGet, so the effects float the latest positive
	/// gain.
	/// </summary>
	int scoreGet;
	
	
	public override void HandleClick(GameObject go)
	{
		if(UIFactory.IsClick(go,"ButtonTest"))
		{
			TXStartTest();
		}
		else if(UIFactory.IsClick(go,"StartRefresh"))
		{
			isIdan=false;
			// Both a refresh and a selection need TimesSuanLeft above zero, and hdInfo must
			// already have been set by an earlier reply.
			if(hdInfo.TimesSuanLeft<=0)
			{
				UIFactory.Instance.FloatTipError("SuanGua8",true);
				return;
			}
			RequestInfo(-1);
		}
		else if(go.name.StartsWith("GuaSeletion"))
		{
			isIdan=true;
			if(hdInfo.TimesSuanLeft<=0)
			{
				UIFactory.Instance.FloatTweenTxt((object)Txt.GetString("SuanGua8"));
				return;
			}
			MSuanGuanItemSelection suanGuanItemSelection = go.GetComponent<MSuanGuanItemSelection>();
			TXTemp = suanGuanItemSelection;
			RequestInfo(suanGuanItemSelection.Index);
		}
		else if(go.name.StartsWith("GuaCurrent"))
		{
		}
		else if(go.name.StartsWith("RewardsView"))
		{
			MDebug.Log("RewardsView.........................");
			MNGUITools.DeActiveObject(spriteRewardsFlash.gameObject);
			GameObject goP=UIFactory.Instance.InitPanel("PanelRewardsSuanGua");
			MUIRewardsSuanGuaView view=goP.GetComponent<MUIRewardsSuanGuaView>();
			view.ShowRewardsFromServer(3);
		}
	}
	
	void TXStart(){
		TXS.transform.localScale=Vector3.zero;
		for(int i=0;i<TXList.Count;++i){
			GameObject.Destroy(TXList[i]);
		}
		TXList.Clear();
		Vector3 pos=vEffectPosWorld;
		for(int i=0;i<20;++i){
			GameObject go= Instantiate(TX) as GameObject;
			go.transform.parent=goEffectBigFocus.transform;
			go.transform.localScale=Vector3.one;
			go.transform.localPosition=Vector3.zero;
			MNGUITools.SetActive(go,true);
			TXList.Add(go);
			Destroy(TXList[i].GetComponent<TweenPosition>());
			float dis=0.5f;
			TweenPosition.Begin(go,UnityEngine.Random.Range(0.2f,1.0f),new Vector3(UnityEngine.Random.Range(pos.x-dis,pos.x+dis),UnityEngine.Random.Range(pos.y-dis,pos.y+dis),pos.z),true).method=UITweener.Method.EaseIn;
		}
		Invoke("TXShou",1.5f);
	}
	
	void TXShou(){
		for(int i=0;i<TXList.Count;++i)
		{
			TweenPosition.Begin(TXList[i],UnityEngine.Random.Range(0.2f,1.0f),goEffectFocus.transform.position,true).method=UITweener.Method.EaseOut;
		}
		Invoke("TXClear",1.0f);
	}
	
	/// <summary>
	/// Ends the effect chain: it destroys the clones, floats scoreGet onto goScoreIcon, re-enables
	/// clicks and restores the TXS scale that DealRespon shrank.
	/// </summary>
	void TXClear(){
		for(int i=0;i<TXList.Count;++i){
			GameObject.Destroy(TXList[i]);
		}
		TXList.Clear();
		UIFactory.Instance.FloatItemNeed("spr-suangua3",scoreGet,null,goScoreIcon);
        UIFactory.Instance.EnableAllClick=true;
        TXS.transform.localScale=Vector3.one;
	}


	#region override	
	
	
	public override void Start()
	{		
        base.Start();
        // goRoot stays hidden until DealRespon activates it.
        MNGUITools.DeActiveObject(goRoot);
        MNGUITools.DeActiveObject(spriteRewardsFlash.gameObject);
	}
	
	public override void OnPanelCloseUpdate()
	{
		OnMoveFinished();
	}
	
	public override void OnMoveFinished()
	{
		RequestInfo(-2);
	}
	
	public override void OnNetReConnect()
	{
		RequestInfo(-2);
	}
	#endregion
	
	void RequestInfo(int idSelcted)
	{
		ProtoGameRequest.HuoDongSuanGuaRequest gameRequest = new ProtoGameRequest.HuoDongSuanGuaRequest();
		gameRequest.IDSeleted=idSelcted;

		gameRequest.ProtoCMD=ProtoGameRequest.CommandID.HuoDongSuanGuaRequest;
		MSocketService.Instance.SendProBuf(gameRequest,DealRespon);
	}
	
	void UpdateInfo()
	{
		UIFactory.Instance.HiddenWaitBar();
	}
	public UISprite spriteRewardsFlash;
	public GameObject goEffectFocus;
	public GameObject goEffectBigFocus;
	void DealRespon(MPacketRespon pInfo)
	{
		vEffectPosWorld=this.goEffectBigFocus.transform.position;
		MDebug.Log("SuanGua:DealRespon");
		hdInfo=pInfo.ProtoRespon.HDSuanGua;
		TimesSuaGua.Nums=hdInfo.TimesSuanLeft;
		// For example, ScoreCurrent 30 and ScoreMax 100 shows "30/" followed by 100 in green, and
		// the slider is set from the same pair.
		ScoreNums.text=hdInfo.ScoreCurrent+"/"+Txt.GetGreenTxt(hdInfo.ScoreMax.ToString());
		SliderScore.UpdateValue(hdInfo.ScoreCurrent,hdInfo.ScoreMax);
		if(hdInfo.HaveRewards)
		{
			MNGUITools.ActiveObject(spriteRewardsFlash.gameObject);
		}
		else
		{
			MNGUITools.DeActiveObject(spriteRewardsFlash.gameObject);
		}
		MNGUITools.DeActiveObject(TimesFree.gameObject);
		// With no free refreshes left, show the gold price and the paid refresh label; otherwise
		// show the free count and the other label.
		if(hdInfo.TimesFreeLeft<=0)
		{
			GoldPrice.Nums=hdInfo.PriceRefresh;
			MNGUITools.ActiveObject(GoldPrice.gameObject);
            lableRefresh.text = Txt.GetString("RefreshShop");
		}
		else
		{
			TimesFree.Nums=hdInfo.TimesFreeLeft;
			MNGUITools.DeActiveObject(GoldPrice.gameObject);
            lableRefresh.text = Txt.GetString("SuanGua2");
        }
		int i=0;
		// Fills ItemCurrent in list order, so GuaList must not be longer than ItemCurrent.
		foreach(ProtoGameRespon.MSuanGuaItemInfo guaInfo in hdInfo.GuaList)
		{
			ItemCurrent[i].IsWaitActive=false;
			ItemCurrent[i].ItemInfo=guaInfo;
			++i;
		}
		
		Hashtable temp=new Hashtable();
		i=0;
		// Each selected ID goes to slot i with Index i, which a click sends back as IDSeleted; the
		// slot is activated when any current item's SetIDSelect accepts that ID.
		foreach(int guaID in hdInfo.IDSeletedList)
		{
			ItemSelection[i].IDGua=guaID;
			ItemSelection[i].Index=i;
			if(!temp.ContainsKey(guaID))
			{
				temp.Add(guaID,ItemSelection[i]);
			}
			bool isSelected=false;
			foreach(MSuanGuanItem itemCur in ItemCurrent)
			{
				if(itemCur.SetIDSelect(guaID))
				{
					isSelected=true;
				}
			}
			if(isSelected)
			{
				ItemSelection[i].IsActive=true;
			}
			++i;
		}
		
		
		MNGUITools.ActiveObject(goRoot);
		// A big score takes priority: TXS shrinks over 1.9 s, and after 2 s the 20-clone burst
		// starts, with clicks disabled until TXClear.
		if(hdInfo.IsBigScore)
		{
			PublicAudioPlayer.PlaySound("battle_star");
			UIFactory.Instance.FloatTip(Txt.GetString("SuanGua6")+Txt.GetGreenTxt(hdInfo.ScoreGet.ToString())+Txt.GetString("SuanGua7"),false);
			Util.CreateObj(PublicDataManager.Instance.pathParticles+"zhanbu(xuli)",new Vector3(vEffectPosWorld.x,vEffectPosWorld.y,-3),"PanelSuanGua");
			TweenScale.Begin(TXS,1.9f,new Vector3(0.1f,0.1f,0.1f)).method=UITweener.Method.Linear;
			Invoke("TXStartTest",2.0f);
			UIFactory.Instance.EnableAllClick=false;
        }
        else if(isIdan)
		{
			isIdan=false;

			// Otherwise, after a selection click, one TX clone under the clicked slot flies to
			// goEffectFocus in 1 s, and TXD re-enables clicks.
			Vector3 vEffectPos=goEffectFocus.transform.position;
			for(int j=0;j<ItemSelection.Length;++j)
			{
				if(ItemSelection[j]==TXTemp)
				{
					GameObject go= Instantiate(TX) as GameObject;
					go.GetComponent<DY_DelayAndDestroy>().destroyTime=1.0f;
					go.transform.parent=ItemSelection[j].transform;
					go.transform.localScale=Vector3.one;
					go.transform.localPosition=Vector3.zero;
					MNGUITools.SetActive(go,true);
					TweenPosition.Begin(go,1.0f,vEffectPos,true).method=UITweener.Method.EaseOut;
					Invoke("TXD",1.0f);
					UIFactory.Instance.EnableAllClick=false;
				}
			}
        }
        bool showReward=false;
		if(hdInfo.ScoreGet>0)
		{
			scoreGet=hdInfo.ScoreGet;
			showReward=true;
		}
		UIFactory.Instance.HiddenWaitBar(showReward);

        // Starts the tutorial. LearnStep1 runs as the info button's tip delegate and passes the
        // next tip to the rewards button, whose LearnStep2 advances the tutorial; ItemSelection
        // needs at least five entries.
        goLearnInfo.TipDelegate = LearnStep1;
        MDBFactory.Instance.CheckLearnClick(goLearnInfo.gameObject);
        MDBFactory.Instance.CheckLearnClick(ItemSelection[4].gameObject);
	}
	void TXD()
	{
		UIFactory.Instance.FloatItemNeed("spr-suangua3",scoreGet,null,goScoreIcon);
		UIFactory.Instance.EnableAllClick=true;
	}


	public override void OnShow ()
	{		
        OnMoveFinished();
    }
    public MUIButton goLearnInfo, goLearnRewards;
    bool LearnStep1() {
        MDebug.Log("SuanGua LearnStep1???????????????????????????????");
        goLearnRewards.TipDelegate = LearnStep2;
        MDBFactory.Instance.CheckLearnClick(goLearnRewards.gameObject);
        return true;
    }
    bool LearnStep2() {
        MDBFactory.Instance.UpdateLearnNext();
        return true;
    }
}
