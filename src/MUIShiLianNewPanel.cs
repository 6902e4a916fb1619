/*
 * Drives a level-by-level challenge panel: it asks the server for the current state, shows the
 * next level, the challenge and reward counts and the rewards, and stages a chain of timed 3D
 * scenes with a player model, a boss model and a mountain animation. Each request goes through
 * MSocketService with a callback (DealRequestList, DealStartBettle, DealGetRewards, DealBuyTimes);
 * these callbacks store the reply's HuoDongTower in hdInfo and call UpdateInfo, which needs hdInfo
 * to be set. UpdateInfo picks a scene path from IsJin and aa, and that path runs through
 * model-creation callbacks and Invoke-delayed steps until ShowBoos and the dialog bubble. Every
 * method except Update and LearnStep1 first passes its name to Util.LuaToTakeOver and skips its C#
 * body when that call returns true.
 */
using System.Text;
using UnityEngine;
using ProtoBuf;
using ProtoGameRespon;
using ProtoGameRequest;

public class MUIShiLianNewPanel:MUIPanel
	{
		/// <summary>
		/// Shows the next level, LevelCurrent + 1, between two localized text pieces.
		/// </summary>
		public UILabel lableCurrent;
	
		/// <summary>
		/// Set from outside this class; OnUpdateInfo moves it into hdInfo and then clears it.
		/// </summary>
		public HuoDongTowerInfo hdInfoNew;
		/// <summary>
		/// Latest server state. Each reply handler replaces it whole, and UpdateInfo, Update,
		/// HandleClick and RunDelay read it.
		/// </summary>
		private HuoDongTowerInfo hdInfo;
		public MNumsItem TimeLeft;
		
		public MNumsItem MoneyNums;
		public MNumsItem ExpXiakeNums;
		public MNumsItem TimeLeftRewards;
		/// <summary>
		/// Static, and set in UpdateInfo to LevelCurrent + 1, e.g. 7 when LevelCurrent is 6.
		/// </summary>
		public static int LevelNext;
		
		private string sTip;
		public bool IsWin;

		public static new string ModuleName = "muishiliannewpanel_lua";
		public GameObject goUI;
		/// <summary>
		/// Set true by DealGetRewards and reset to false in OnUpdateInfo.
		/// </summary>
		private bool IsFinishQuick=false;

		
		
		public MUIButton goAddSprite;
		public MUIButton goLearnGetRewards;
		public MUIButton goLearnStart;

		
		
		
		
		
		/// <summary>
		/// Dispatches by the clicked object's name. GetRewards opens the VIP buy-times alert
		/// instead of sending only when no reward times remain but purchases do, e.g.
		/// TimesLeftRewards 0 with BuyTimesLeft 2; with both at 0 it still sends the reward
		/// request.
		/// </summary>
		public override void HandleClick (GameObject go)
		{
			if (Util.LuaToTakeOver (ModuleName + ".HandleClick", new object[] { gameObject, go }))
				return;

			if (UIFactory.IsClick (go, "StartBettle")) {
				ProtoGameRequest.HuoDongStartRequest.IsBoss=true;
				MSocketService.Instance.SendHuoDonBettleStart (2, "1", 26, DealStartBettle);
			} else if (UIFactory.IsClick (go, "GetRewards")) {
				if (hdInfo.TimesLeftRewards <= 0 && hdInfo.BuyTimesLeft > 0) {
					UIFactory.Instance.AlertVIPBuyTimes (Txt.GetBuyTimeTip (MPVEHuoDongItem.HuodonTower.Name), hdInfo.PriceBuyTimes, BuyTimesConfirm, hdInfo.BuyTimesLeft);
				} else {
					MSocketService.Instance.SendHuoDonBettleStart (2, "2", 1004, DealGetRewards);
				}

			} else if (UIFactory.IsClick (go, "NumsAdd")) {
				// NumsAdd opens the buy alert with no count check.
				UIFactory.Instance.AlertVIPBuyTimes (Txt.GetBuyTimeTip (Txt.GetString ("HuoDong13")), hdInfo.PriceBuyTimes, BuyTimesConfirm, hdInfo.BuyTimesLeft);
			}
		}
		
		
		/// <summary>
		/// Confirm callback of the buy alert. It sends the purchase, and DealBuyTimes applies the
		/// reply.
		/// </summary>
		void BuyTimesConfirm(){
			if (Util.LuaToTakeOver (ModuleName + ".BuyTimesConfirm", new object[]{ gameObject }))
				return;

			MSocketService.Instance.SendCleanCDRequest (10, "2", DealBuyTimes);
		}
		/// <summary>
		/// The reply replaces hdInfo whole, so the counts shown afterward come only from the
		/// server.
		/// </summary>
		void DealBuyTimes(MPacketRespon pInfo){	
			if (Util.LuaToTakeOver (ModuleName + ".DealBuyTimes", new object[]{ gameObject, pInfo }))
				return;

			hdInfo = pInfo.ProtoRespon.HuoDongTower;
			UpdateInfo ();
			UIFactory.Instance.TipBuyOk ();

			UIFactory.Instance.HiddenWaitBar ();
		}

		
		/// <summary>
		/// goUI stays hidden after the base start until PlayAnimationOk shows it at the end of the
		/// scene chain.
		/// </summary>
		public override void Start ()
		{
			if (Util.LuaToTakeOver (ModuleName + ".Start", new object[]{ gameObject }))
				return;

			base.Start ();
			MNGUITools.DeActiveObject (goUI);

		}

		/// <summary>
		/// Refreshes each lightmap entry and raises IsUpdateInfo, so the next Update reapplies the
		/// reward button state.
		/// </summary>
		public void OnEnable(){
			
			
			if (Util.LuaToTakeOver (ModuleName + ".OnEnable", new object[]{ gameObject }))
				return;

			for (int i = 0; i < LightList.Length; i++) {
				LightList [i].UpdateLightMap ();
			}
			
			
			
			MDebug.Log("OnEnable:"+(hdInfo==null));
			IsUpdateInfo = true;
		}
		
		void InitChaptList ()
		{
			if (Util.LuaToTakeOver (ModuleName + ".InitChaptList", new object[]{ gameObject }))
				return;

			
		}

		/// <summary>
		/// Refresh entry point, called from OnShow and after returning from battle; DealRequestList
		/// handles the reply.
		/// </summary>
		void RequestHuoDongList ()
		{
			if (Util.LuaToTakeOver (ModuleName + ".RequestHuoDongList", new object[]{ gameObject }))
				return;

			MSocketService.Instance.SendCMCRequest (CommandID.HuoDongTowerRequest, DealRequestList);
		}
		
		public override void BackToFromPVEBettle ()
		{
			if (Util.LuaToTakeOver (ModuleName + ".BackToFromPVEBettle", new object[]{ gameObject }))
				return;

			
			RequestHuoDongList ();
		}
		
		
		
		
		/// <summary>
		/// Shows an error tip, floats a -1 heart item, then redraws through OnUpdateInfo.
		/// </summary>
		public override void BettleLost(){
			
			if (Util.LuaToTakeOver (ModuleName + ".BettleLost", new object[]{ gameObject }))
				return;

			sTip = Txt.GetErrorString ("PVEShiLian7");

			UIFactory.Instance.FloatTipError (sTip, false);
			UIFactory.Instance.FloatItemNeed ("spr-heart", -1, null, null);
			OnUpdateInfo ();
		}
		
		
		
		/// <summary>
		/// Moves a pending hdInfoNew into hdInfo, first showing a win tip with
		/// hdInfoNew.LevelCurrent when the stored stage result is a win. With nothing pending it
		/// just redraws the current hdInfo.
		/// </summary>
		public override void OnUpdateInfo(){
			
			if (Util.LuaToTakeOver (ModuleName + ".OnUpdateInfo", new object[]{ gameObject }))
				return;

			if (hdInfoNew != null) {
				IsWin = MDBFactory.Instance.StageBettleInfo.IsWin;
				if (IsWin) {
					sTip = Txt.GetString ("PVEShiLian5") + Txt.GetGreenTxt (hdInfoNew.LevelCurrent.ToString ()) + Txt.GetString ("PVEShiLian2");
					UIFactory.Instance.FloatTipOk (sTip, false);
				}
				hdInfo = hdInfoNew;
				hdInfoNew = null;
			}
			IsFinishQuick = false;
			UpdateInfo ();
		}

		void DealStartBettle(MPacketRespon pInfo){
			if (Util.LuaToTakeOver (ModuleName + ".DealStartBettle", new object[]{ gameObject, pInfo }))
				return;

			MDBFactory.Instance.DealHuoDongBettleRespon (pInfo);
		}

		/// <summary>
		/// Reuses DealRequestList to store the reply and redraw, then passes the same reply to the
		/// battle-finish handling.
		/// </summary>
		void DealGetRewards(MPacketRespon pInfo){
			
			
			if (Util.LuaToTakeOver (ModuleName + ".DealGetRewards", new object[]{ gameObject, pInfo }))
				return;

			MDebug.Log ("DealGetRewards:0..................");
			IsFinishQuick = true;
			DealRequestList (pInfo);
			MDBFactory.Instance.DealHuoDongBettleFinishRespon (pInfo);
			IsWin = true;
			sTip = null;
			IsFinishQuick = true;
			UIFactory.Instance.HiddenWaitBar ();
		}

		/// <summary>
		/// Stores the reply, redraws, and raises IsUpdateInfo so the next frame's Update reapplies
		/// the reward button state.
		/// </summary>
		void DealRequestList(MPacketRespon pInfo){
			
			
			if (Util.LuaToTakeOver (ModuleName + ".DealRequestList", new object[]{ gameObject, pInfo }))
				return;

			
			hdInfo = pInfo.ProtoRespon.HuoDongTower;
			UpdateInfo ();
			MDebug.Log("hdInfo.IDBoss:"+hdInfo.IDBoss);
			IsUpdate = true;
			IsUpdateInfo = true;
			UIFactory.Instance.HiddenWaitBar ();
		}
		
		
		
		
		
		
		/// <summary>
		/// aa holds the level last staged (LevelCurrent + 1). With IsJin the player model is built
		/// first and the scene runs through OnCreateRole. Otherwise, a higher level rebuilds the
		/// boss and replays the climb, and an equal level shows the existing boss with the player
		/// idling. E.g. aa 5 and LevelCurrent 5 gives 6 &gt; 5, so the boss is rebuilt and aa
		/// becomes 6.
		/// </summary>
		void UpdateInfo(){
			
			if (Util.LuaToTakeOver (ModuleName + ".UpdateInfo", new object[]{ gameObject }))
				return;

			LevelNext = hdInfo.LevelCurrent + 1;

			lableCurrent.text = Txt.GetString("PVEShiLian1")+Txt.GetGreenTxt((hdInfo.LevelCurrent+1).ToString())+Txt.GetString("PVEShiLian2");
			Avatar a;
			if (IsJin) {
				MNGUITools.DeActiveObject (goUI);
				aa = hdInfo.LevelCurrent + 1;
				this.Num1.text = aa.ToString ();
				this.Num2.text = aa.ToString ();
				Game.Instance.CreateRole (MDBFactory.Instance.XiaKePlayer.IDAvartar, gameObject, "OnCreateRole", 0f, "PanelShiLianNew");
			}

			else if (hdInfo.LevelCurrent + 1 > aa) {
				MNGUITools.DeActiveObject (aObjBoos);
				MNGUITools.DeActiveObject (goUI);
				aa = hdInfo.LevelCurrent + 1;
				Game.Instance.CreateRole (hdInfo.IDBoss, gameObject, "OnCreateBoss", 0f, "PanelShiLianNew");
			} else {
				MNGUITools.ActiveObject (aObjBoos);
				// aObjTemp must already hold the player model from an earlier OnCreateRole.
				a = this.aObjTemp.GetComponent<Avatar> ();

				if (a != null) {
					PublicAnimationPlayer.PlayAnimation (a.roleObj.transform, "idle_att", 1, 1f);
				}			
			}
			
			
			MNGUITools.SetNumsNeed3(TimeLeft.lableNums, 1,hdInfo.TimesLeftChallenge);

			TimeLeftRewards.Nums = hdInfo.TimesLeftRewards;
			
			MoneyNums.Nums = hdInfo.MoneyRewards;
			ExpXiakeNums.Nums = hdInfo.ExpRewards;
			TimeLeftRewards.Nums = hdInfo.TimesLeftRewards;

			// && binds tighter than ||, so the button is enabled either when LevelCurrent > 0 with
			// reward times left or whenever purchases remain; LevelCurrent 0 with BuyTimesLeft 1
			// is enabled.
			goLearnGetRewards.IsDisable = !(hdInfo.LevelCurrent > 0 && hdInfo.TimesLeftRewards > 0 || hdInfo.BuyTimesLeft > 0);
			// Tips are checked in order: no level yet, then no reward times and no purchases, and
			// otherwise HuoDong17.
			if (hdInfo.LevelCurrent <= 0) {
				goLearnGetRewards.DisableTip = Txt.GetErrorString ("HuoDong7");
			} else if (hdInfo.TimesLeftRewards <= 0 && hdInfo.BuyTimesLeft <= 0) {
				goLearnGetRewards.DisableTip = Txt.GetErrorString ("HuoDong8");
			} else {
				goLearnGetRewards.DisableTip = Txt.GetErrorString ("HuoDong17");
			}
			
			// The buy button stays disabled while reward times remain, so buying is offered only
			// at zero.
			goAddSprite.IsDisable = hdInfo.TimesLeftRewards > 0;
			goAddSprite.DisableTip = Txt.GetErrorString ("HuoDong12");
			// Each redraw hides the dialog; ShowBoos brings it back through ShowDialog.
			MNGUITools.DeActiveObject (goDialog);
			lableDialog.text = hdInfo.BossDialog;
		}
		
		

		/// <summary>
		/// Removes any existing TweenScale so the grow tween starts fresh from zero and lasts 0.3
		/// s. When it finishes, it chains to HiddenShow through OnShowComplted.
		/// </summary>
		void ShowDialog(){
			if (Util.LuaToTakeOver (ModuleName + ".ShowDialog", new object[]{ gameObject }))
				return;

			MNGUITools.ActiveObject (goDialog);
			goDialog.transform.localScale = Vector3.zero;
			TweenScale aTweenScale = goDialog.GetComponent<TweenScale> ();
			if (aTweenScale != null) {
				GameObject.DestroyImmediate (goDialog.GetComponent<TweenScale> ());
			}
			aTweenScale=goDialog.AddComponent<TweenScale>();
			aTweenScale.delay=0f;
			aTweenScale.from = Vector3.zero;
			aTweenScale.to = Vector3.one;
			aTweenScale.duration = 0.3f;
			aTweenScale.PlayForward ();
			aTweenScale.AddOnFinished (OnShowComplted);
		}

		public void OnShowComplted(){
			if (Util.LuaToTakeOver (ModuleName + ".OnShowComplted", new object[]{ gameObject }))
				return;

			HiddenShow ();
		}

		/// <summary>
		/// Plays the same tween in reverse after a 2 s hold, shrinking the bubble; OnHiddenComplted
		/// then deactivates it.
		/// </summary>
		void HiddenShow(){
			if (Util.LuaToTakeOver (ModuleName + ".HiddenShow", new object[]{ gameObject }))
				return;

			TweenScale aTweenScale = goDialog.GetComponent<TweenScale> ();
			if (aTweenScale == null) {
				aTweenScale = goDialog.AddComponent<TweenScale> ();
			}
			aTweenScale.delay = 2f;
			aTweenScale.PlayReverse ();
			aTweenScale.AddOnFinished (OnHiddenComplted);
		}

		public void OnHiddenComplted(){
			
			if (Util.LuaToTakeOver (ModuleName + ".OnHiddenComplted", new object[]{ gameObject }))
				return;

			MNGUITools.DeActiveObject (goDialog);
		}

		/// <summary>
		/// PlayAnimationOk installs this as goLearnGetRewards.TipDelegate; it forwards the learn
		/// check to goLearnStart and returns true.
		/// </summary>
		bool LearnStep1(){
			MDBFactory.Instance.CheckLearnClick(goLearnStart.gameObject);
			return true;
		}


		/// <summary>
		/// Last step of the scene chain: it shows goUI, hides the wait bar and runs the learn check
		/// on the rewards button.
		/// </summary>
		public void PlayAnimationOk(){
			
			if (Util.LuaToTakeOver (ModuleName + ".PlayAnimationOk", new object[]{ gameObject }))
				return;

			MNGUITools.ActiveObject (goUI);
			UIFactory.Instance.HiddenWaitBar();
			goLearnGetRewards.TipDelegate = LearnStep1;
			MDBFactory.Instance.CheckLearnClick(goLearnGetRewards.gameObject);
		}
		
		private bool IsUpdate=false;
		private bool IsUpdateInfo=false;

		public GameObject ObjShan;
		public GameObject ObjRen;
		public Animation ObjAnimation;
		public GameObject ObjRenaa;
		public GameObject ObjAll;
		public GameObject ObjBG;
		public UILabel Num1;
		public UILabel Num2;
		public UILabel Num3;
		/// <summary>
		/// Level last staged. Its parity picks the animation start times, whether the mountain
		/// animation stops, and the number layout in CengNum.
		/// </summary>
		public int aa=0;


		public LightmapUpdate[] LightList;
		/// <summary>
		/// Callback from Game.CreateRole for the player model. Clearing ObjRenaa's children also
		/// removes a boss attached there earlier; the negative x scale mirrors the new model.
		/// RunDelay requests the boss 0.2 s later.
		/// </summary>
		public void OnCreateRole(GameObject aObj){
			
			if (Util.LuaToTakeOver (ModuleName + ".OnCreateRole", new object[]{ gameObject, aObj }))
				return;

			MNGUITools.SetActive (ObjCenter, true);
			MNGUITools.DestroyChildren (ObjRenaa);
			Resources.UnloadUnusedAssets ();
			MNGUITools.AddChild (ObjRenaa, aObj); 
			aObj.transform.localScale = new Vector3 (-0.45f, 0.45f, 0.45f);
			aObj.transform.localPosition = new Vector3 (5.15f, -2.22f, -1.38f);
			aObjTemp = aObj;
			Invoke ("RunDelay", 0.2f);
			UIFactory.Instance.HiddenLoading (null);
		}

		/// <summary>
		/// Starts the player's run animation, then requests the boss model built from
		/// hdInfo.IDBoss.
		/// </summary>
		void RunDelay(){
			if (Util.LuaToTakeOver (ModuleName + ".RunDelay", new object[]{ gameObject }))
				return;

			Avatar avatar = this.aObjTemp.GetComponent<Avatar> ();
			if (avatar != null) {
				PublicAnimationPlayer.PlayAnimation (avatar.roleObj.transform, "run", 0, 1f);
			}
			Game.Instance.CreateRole (hdInfo.IDBoss, this.gameObject, "OnCreateBoss", 0f, "PanelShiLianNew");
		}

		public MZhuanShan mMZhuanShan;
		public GameObject ObjCenter;
		/// <summary>
		/// Replaces the previous boss and attaches the new one, kept hidden until ShowBoos. It then
		/// continues with StarJR on the IsJin path, clearing IsJin so later redraws skip that path,
		/// and with PlayAnimation otherwise.
		/// </summary>
		public void OnCreateBoss(GameObject aObj){
			
			if (Util.LuaToTakeOver (ModuleName + ".OnCreateBoss", new object[]{ gameObject, aObj }))
				return;

			if (aObjBoos != null) {
				GameObject.Destroy (aObjBoos);
				Resources.UnloadUnusedAssets ();
			}
			MNGUITools.AddChild (ObjRenaa, aObj);
			aObj.transform.localScale = new Vector3 (-0.5f, 0.5f, 0.5f);
			aObj.transform.localRotation = Quaternion.Euler (new Vector3 (0f, -136f, 0f));
			aObj.transform.localPosition = new Vector3 (5.377848f, -2.22f, -0.3526623f);
			NGUITools.SetActive (aObj, false);
			aObjBoos = aObj; 
			if (IsJin) {
				IsJin = false;
				// Puts the player model on ObjRenaa's layer.
				NGUITools.SetLayer(aObjTemp,ObjRenaa.layer);
				StarJR ();
			} else {
				PlayAnimation ();
			}

		}

		/// <summary>
		/// Reveals the boss. For even aa the drag control restarts at once; for odd aa it restarts
		/// after ResTPos resets ObjShan. Clicks that the scene turned off are turned back on here,
		/// and the dialog pops up 0.5 s later.
		/// </summary>
		void ShowBoos(){
			
			if (Util.LuaToTakeOver (ModuleName + ".ShowBoos", new object[]{ gameObject }))
				return;

			NGUITools.SetActive (aObjBoos, true);
			if (aa % 2 == 0) {
				mMZhuanShan.enabled = true;
				mMZhuanShan.InitPan ();
			} else {

				Invoke ("ResTPos", 0.1f);
			}
			UIFactory.Instance.EnableAllClick = true;
			PlayAnimationOk ();
			Invoke ("ShowDialog", 0.5f);
		}

		/// <summary>
		/// Shorter entry scene: ObjBG turns -50 degrees over 2 s and PaShan4 is posed at 2 s (even
		/// aa) or 6 s (odd). The numbers update after 0.1 s and RenStop runs after 2 s.
		/// </summary>
		private void StarJR(){
			
			if (Util.LuaToTakeOver (ModuleName + ".StarJR", new object[]{ gameObject }))
				return;

			mMZhuanShan.enabled = false;
			UIFactory.Instance.EnableAllClick = false;
			TweenRotation.Begin (ObjBG, 2f, new Vector3(270,ObjBG.transform.localRotation.eulerAngles.y-50,0));
			if (aa % 2 == 0) {
				// Enabling the state, sampling, then disabling it applies the pose at that time
				// without leaving the state running before Play.
				ObjAnimation.animation ["PaShan4"].time = 2f;
				ObjAnimation.animation ["PaShan4"].speed = 1f;
				ObjAnimation.animation ["PaShan4"].enabled = true;
				ObjAnimation.animation.Sample ();
				ObjAnimation.animation ["PaShan4"].enabled = false;
				ObjAnimation.Play ();
				Invoke ("RenStop", 2f);
				Invoke ("CengNum", 0.1f);
			} else {
				ObjAnimation.animation ["PaShan4"].time = 6f;
				ObjAnimation.animation ["PaShan4"].speed = 1f;
				ObjAnimation.animation ["PaShan4"].enabled = true;
				ObjAnimation.animation.Sample ();
				ObjAnimation.animation ["PaShan4"].enabled = false;
				ObjAnimation.Play ();
				Invoke ("RenStop", 2f);
				Invoke ("CengNum", 0.1f);			
			}
		}

		/// <summary>
		/// Climb scene for a level change. It turns off clicks and the drag control, runs the
		/// player and turns ObjBG -100 degrees over 4 s. PaShan4 is posed at 0 s (even aa) or 4 s
		/// (odd); the numbers update at 2 s and RenStop runs at 4 s.
		/// </summary>
		void PlayAnimation(){
			
			if (Util.LuaToTakeOver (ModuleName + ".PlayAnimation", new object[]{ gameObject }))
				return;

			UIFactory.Instance.EnableAllClick = false;
			mMZhuanShan.enabled = false;

			Avatar a = this.aObjTemp.GetComponent<Avatar> ();
			
			if (a != null) {
				PublicAnimationPlayer.PlayAnimation (a.roleObj.transform, "run", 1, 1f);
			}
			TweenRotation.Begin (ObjBG, 4f, new Vector3(270,ObjBG.transform.localRotation.eulerAngles.y-100,0));
			if (aa % 2 == 0) {
				// Each climb resets ObjAll to height 150 and -50 yaw.
				ObjAll.transform.localPosition=new Vector3(ObjAll.transform.localPosition.x,150,ObjAll.transform.localPosition.z);
				ObjAll.transform.localRotation = Quaternion.Euler(new Vector3(0, -50, 0));
				ObjAnimation.animation ["PaShan4"].time = 0f;
				ObjAnimation.animation ["PaShan4"].speed = 1f;
				ObjAnimation.animation ["PaShan4"].enabled = true;
				ObjAnimation.animation.Sample ();
				ObjAnimation.animation ["PaShan4"].enabled = false;
				ObjAnimation.Play ();
				Invoke ("CengNum", 2f);
				Invoke ("RenStop", 4f);
			} else {
				ObjAll.transform.localPosition=new Vector3(ObjAll.transform.localPosition.x,150,ObjAll.transform.localPosition.z);
				ObjAll.transform.localRotation = Quaternion.Euler(new Vector3(0, -50, 0));
				ObjAnimation.animation ["PaShan4"].time = 4f;
				ObjAnimation.animation ["PaShan4"].speed = 1f;
				ObjAnimation.animation ["PaShan4"].enabled = true;
				ObjAnimation.animation.Sample ();
				ObjAnimation.animation ["PaShan4"].enabled = false;
				ObjAnimation.Play ();
				Invoke ("CengNum", 2f);
				Invoke ("RenStop", 4f);			
			}
		}

		/// <summary>
		/// Layer labels, each followed by a localized suffix: even aa 4 gives 3, 4, 5; odd aa 5
		/// gives 5, 6, 5.
		/// </summary>
		void CengNum(){
			if (Util.LuaToTakeOver (ModuleName + ".CengNum", new object[]{ gameObject }))
				return;

			if (aa % 2 == 0) {
				Num1.text = (aa-1).ToString ()+Txt.GetString("PanelShiLianNew1");
				Num2.text = (aa).ToString ()+Txt.GetString("PanelShiLianNew1");
				Num3.text = (aa+1).ToString ()+Txt.GetString("PanelShiLianNew1");
			} else {
				Num1.text = (aa).ToString ()+Txt.GetString("PanelShiLianNew1");
				Num2.text = (aa+1).ToString ()+Txt.GetString("PanelShiLianNew1");
				Num3.text = (aa).ToString ()+Txt.GetString("PanelShiLianNew1");
			
			}
		}

		/// <summary>
		/// Stops the mountain animation only for even aa, idles the player and spawns a particle
		/// effect on ObjRenaa's layer; the boss appears 1 s later.
		/// </summary>
		void RenStop(){
			if (Util.LuaToTakeOver (ModuleName + ".RenStop", new object[]{ gameObject }))
				return;

			if (aa % 2 == 0) {
				ObjAnimation.Stop ();
			}
			Avatar a = this.aObjTemp.GetComponent<Avatar> ();

			if (a != null) {
				PublicAnimationPlayer.PlayAnimation (a.roleObj.transform, "idle_att", 1, 1f);
			}


			GameObject Objpz;
			Objpz = Util.CreateObj (PublicDataManager.Instance.pathParticles + "RoleReserveBattle", new Vector3 (-0.14f, 0.18f, 1.02f), "PanelShiLianNew");
			Objpz.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);

			NGUITools.SetLayer(Objpz,ObjRenaa.layer);

			Invoke ("ShowBoos", 1f);
		}

		/// <summary>
		/// Resets ObjShan to local height 0 and zero rotation, then restarts the drag control; used
		/// for odd aa.
		/// </summary>
		void ResTPos(){
			if (Util.LuaToTakeOver (ModuleName + ".ResTPos", new object[]{ gameObject }))
				return;

			ObjShan.transform.localPosition = new Vector3 (ObjShan.transform.localPosition.x, 0, ObjShan.transform.localPosition.z);
			ObjShan.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
			mMZhuanShan.enabled = true;
			mMZhuanShan.InitPan ();

		}
		public bool IsGo=false;
		private GameObject aObjTemp;
		private GameObject aObjBoos;
		public GameObject goDialog;
		public UILabel lableDialog;

		/// <summary>
		/// IsGo lets other code start PlayAnimation on the next frame. The IsUpdateInfo block runs
		/// a frame after UpdateInfo and overrides its button state: the button is disabled unless
		/// LevelCurrent &gt; 0 and TimesLeftRewards &gt; 0, whatever purchases remain. In the
		/// enabled case it leaves the tip unchanged.
		/// </summary>
		void Update(){
			if (IsGo) {
				IsGo=false;
				PlayAnimation();
			}
			
			
			if (IsUpdateInfo) {
				IsUpdateInfo=false;
				if(hdInfo!=null){
					goLearnGetRewards.IsDisable = !(hdInfo.LevelCurrent > 0 && hdInfo.TimesLeftRewards > 0);
					if (hdInfo.LevelCurrent <= 0) {
						goLearnGetRewards.DisableTip = Txt.GetErrorString ("HuoDong7");
					} else if (hdInfo.TimesLeftRewards <= 0) {
						goLearnGetRewards.DisableTip = Txt.GetErrorString ("HuoDong8");
					}
				}
			}
		}
		/// <summary>
		/// When true, the next UpdateInfo stages the player entry scene; OnCreateBoss clears it.
		/// </summary>
		public bool IsJin=false;
		
		public override void OnShow ()
		{
			if (Util.LuaToTakeOver (ModuleName + ".OnShow", new object[]{ gameObject }))
				return;

			RequestHuoDongList ();
		}
	}
