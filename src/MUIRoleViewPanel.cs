/*
 * Shows a recruited or reward hero. Play fills the name, school and quality labels and has Game
 * build the model, which comes back through OnGetRoleOk. A repeating check then waits for the
 * Avatar's roleObj. It either plays a drop-in chained through iTween callbacks (OnDownWaypoint,
 * then OnMoveToWaypoint, then attack and idle) or places the hero at posObj at once. Reward icons
 * replay heroes on click, ignored while the animated entrance runs; the Next and Continue buttons
 * run delegates set by the caller.
 */
using UnityEngine;


public class MUIRoleViewPanel : MUIPanel
{
	public GameObject roleCardObj;
	public GameObject roleObjShell;
	public GameObject roleCtl;
	public GameObject posObj;
	public GameObject roleViewLight;
	public GameObject buttonOk;
	public GameObject buttonNext;
	public GameObject buttonContinue;
	public GameObject cardBG;
	public GameObject qizi1;
	public GameObject qizi2;
	
	public MRoleViewQuality qualityLabel;
	public MRoleViewInfoBar infoBar;
	public UILabel roleName;
	
	public UILabel roleLevel;
	public UILabel roleTeam;
	public UIGrid rewardList;
	public System.Collections.Generic.List<MDlgRewardItem> itemList;
	
	public UILabel xiakeInfoLabel;
	public UISprite xiakeIconBG;
	public GameEvent.ContinueRecruit continueRecruit;
	public GameObject rewardWindow;
	
	
	public GameObject tempRoleObj;
	/// <summary>
	/// Durations in seconds of the drop, card move and turn tweens.
	/// </summary>
	private float roleDownTime = 1.0f;
	private float moveTime = 1.0f;
	private float lookTime = 1.0f;
	/// <summary>
	/// Run by the Next button; replaced on every Play.
	/// </summary>
	private RoleViewEvent.NextRole nextRole;
	private Vector3 defRoleShellPos = Vector3.zero;
	private bool firstShow = true;
	/// <summary>
	/// Cleared for one second after Continue, so repeated clicks cannot start several recruits at
	/// once.
	/// </summary>
	private bool delayContinueOk = true;
	private bool aPlayAni;
	private bool playRoleSound = true;
	/// <summary>
	/// True while an animated entrance runs; reward icon clicks are ignored until OnMoveToWaypoint
	/// clears it.
	/// </summary>
	private bool uiGridLock;
	private float defButtonOkX;
	private GameObject tempJewelFlash;
	private int tempRoleId;
	/// <summary>
	/// The panel that woke most recently, exposed as Intance; a second panel replaces the first.
	/// </summary>
	private static MUIRoleViewPanel muiRoleViewPanel;
	private int roleIDCurrent;
	
	public MUIItemBase goLingPai;
	public MNumsItem goGold;

	private void Awake()
	{
		muiRoleViewPanel = this;
		// Records the OK button's x and the shell's start position, so later layouts and each new
		// hero can restore them.
		defButtonOkX = buttonOk.transform.localPosition.x;
		
		defRoleShellPos = roleObjShell.transform.localPosition;
		firstShow = true;
	}
	
	private void Start()
	{
	}
	
	private void Test()
	{
	}
	
	public static MUIRoleViewPanel Intance
	{
		get
		{
			return muiRoleViewPanel;
		}
	}
	
	public void OnEnable()
	{
		UpdateInfo();
	}
	
	
	
	public void UpdateInfo()
	{
		return;
	}
	
	public override void HandleClick(GameObject go)
	{
		// A reward icon click destroys the current model and replays that icon's hero without
		// animation or locking.
		if (go.name == "Item")
		{
			if (uiGridLock)
			{
				return;
			}
			
			GameObject.DestroyImmediate(tempRoleObj);
			tempRoleObj = null;
			// Frees assets no longer referenced now that the old model is gone.
			Resources.UnloadUnusedAssets();
			MUIItemBase item = go.GetComponent<MUIItemBase>();
			playRoleSound = false;
			Play(go.GetComponent<MDlgRewardItem>().ID, null, false);
		}
		else if (UIFactory.IsClick(go, "ButtonRoleViewOk"))
		{
			MDebug.Log("ButtonRoleViewOk");
			DestoryPanel();
			ResourcesLoader.Instance.ClearAll();
		}
		else if (UIFactory.IsClick(go, "ButtonRoleViewNext"))
		{
			MDebug.Log("ButtonRoleViewNext");
			if (nextRole != null)
			{
				nextRole();
			}
		}
		else if (UIFactory.IsClick(go, "XiakeSpeak"))
		{
			// Replays the current hero's voice line.
			PublicAudioPlayer.PlaySound(MDBFactory.Instance.GetXiakeBaseInfo(roleIDCurrent).SoundRes);
		}
		else if (UIFactory.IsClick(go, "ButtonRoleViewContinue"))
		{
			if (!delayContinueOk)
			{
				return;
			}
			
			MDebug.Log("ButtonRoleViewContinue");
			ResourcesLoader.Instance.ClearAll();
			
			if (continueRecruit != null)
			{
				continueRecruit();
			}
			
			playRoleSound = true;
			delayContinueOk = false;
			Invoke("OnOpenContinueButton", 1.0f);
		}
	}
	
	private void OnOpenContinueButton()
	{
		delayContinueOk = true;
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();

		// Closing the panel brings back the main game frame.
		UIFactory.Instance.ShowGameFrame();
	}
	
	/// <summary>
	/// Resets the scene for next role.
	/// </summary>
	public void ResetScene()
	{
		// Clears the flash effect, the hero model and all reward icons so the next Play starts
		// from an empty stage.
		if (tempJewelFlash != null)
		{
			GameObject.DestroyImmediate(tempJewelFlash);
		}
		
		GameObject.DestroyImmediate(tempRoleObj);
		ClearRewardItem();
	}
	
	public void Play(int aRoleID, RoleViewEvent.NextRole aNextRole, bool aAni)
	{
		roleIDCurrent = aRoleID;
		
		// Only an animated play sets the lock; a plain play leaves it as it was.
		if (aAni)
		{
			uiGridLock = true;
		}
		
		aPlayAni = aAni;
		nextRole = aNextRole;
		
		// Without MDBFactory the labels keep their old text, but the model is still created.
		if (MDBFactory.Instance != null)
		{
			MDBFactory.Instance.CheckLearnClick(buttonOk);
			ProtoItem.XiaKeBaseInfo xImno = MDBFactory.Instance.GetXiakeInfo(aRoleID);
			
			roleName.text = xImno.NameQualityShow;
			qualityLabel.SetQuality(xImno.Quality);
			infoBar.talentLabel.text = xImno.LevelBase.ToString();
			string tString = MLocalTxt.GetString("RoleViewRoleTypePuTong");
			
			if (xImno.IsSpec)
			{
				tString = MLocalTxt.GetString("RoleViewRoleTypeDaXia");
			}
			
			// School IDs 1 to 3 and qualities 1 to 5 map to text keys; any other value leaves the
			// previous text.
			switch (xImno.SchoolID)
			{
				case 1:
					roleTeam.text = MLocalTxt.GetString("XKType-1");
					break;
				case 2:
					roleTeam.text = MLocalTxt.GetString("XKType-2");
					break;
				case 3:
					roleTeam.text = MLocalTxt.GetString("XKType-3");
					break;
			}

			switch (xImno.Quality)
			{
				case 1:
					roleLevel.text = MLocalTxt.GetString("XKQulity-1");
					break;
				case 2:
					roleLevel.text = MLocalTxt.GetString("XKQulity-2");
					break;
				case 3:
					roleLevel.text = MLocalTxt.GetString("XKQulity-3");
					break;
				case 4:
					roleLevel.text = MLocalTxt.GetString("XKQulity-4");
					break;
				case 5:
					roleLevel.text = MLocalTxt.GetString("XKQulity-5");
					break;
			}
			
			// For example, quality 3 gives the sprite "spr-ql-03".
			infoBar.qualityStar.spriteName = "spr-ql-0" + xImno.Quality;
			infoBar.qualityStar.MakePixelPerfect();
		}
		
		Game.Instance.CreateRole(aRoleID, gameObject, "OnGetRoleOk", "PanelRoleView");
	}
	
	public void OnGetRoleOk(GameObject obj)
	{
		// Resets the shell to its start offset, so each drop tween has the same distance to
		// travel.
		roleObjShell.transform.localPosition = defRoleShellPos;
		Util.AddChild(roleObjShell, obj);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = new Vector3(156, 156, 156);
		tempRoleObj = obj;
		Avatar tavatar = tempRoleObj.GetComponent<Avatar>();
		
		if (tavatar)
		{
			tavatar.borderLineSize = 0.001f;
		}
		
		RoleController roleController = obj.GetComponent<RoleController>();
		Util.Deactivate(roleController.shadowObj.transform);
		
		// Polls every 0.1 s, starting now, until the Avatar exposes roleObj.
		InvokeRepeating("OnCheckRoleObj", 0.0f, 0.1f);
	}
	
	/// <summary>
	/// Stops polling once roleObj exists. Animated plays fly the hero in and tween the shell to the
	/// origin; otherwise the shell jumps to posObj, idles and plays the voice.
	/// </summary>
	private void OnCheckRoleObj()
	{
		roleCtl = tempRoleObj.GetComponent<Avatar>().roleObj;
		
		if (roleCtl != null)
		{
			CancelInvoke("OnCheckRoleObj");
			
			if (aPlayAni)
			{
				PublicAudioPlayer.PlaySound("battle_tibu");
				PublicAnimationPlayer.PlayAnimation(roleCtl.transform, "flyin", 1, 1.0f);
				roleCtl.transform.animation.PlayQueued("idle");
				
				GameObject starRole = Util.CreateObj(PublicDataManager.Instance.pathParticles + "RoleReserve", roleCardObj.transform.position, "PanelRoleView");
				starRole.transform.localScale = new Vector3(0.36f, 0.36f, 0.36f);
				// When the drop ends, iTween calls OnDownWaypoint on this panel.
				iTween.MoveTo(roleObjShell, iTween.Hash("position", Vector3.zero, "islocal", true, "time", roleDownTime, "easetype", "easeOutQuad", "oncomplete", "OnDownWaypoint", "oncompletetarget", gameObject));
				
				ActiveAni();
			}
			else
			{
				roleObjShell.transform.position = posObj.transform.position;
				
				if (roleCtl != null)
				{
					PublicAnimationPlayer.PlayAnimation(roleCtl.transform, "idle", 0, 1.0f);
				}
				
				PublicAudioPlayer.PlaySound(MDBFactory.Instance.GetXiakeBaseInfo(roleIDCurrent).SoundRes);
			}
		}
	}
	
	private void OnPlayDownSound()
	{
		Util.CreateObj(PublicDataManager.Instance.pathParticles + "Bomb-1", roleCardObj.transform.position, "PanelRoleView");
	}
	
	public void OnDownWaypoint()
	{
		Util.Activate(roleName.transform);
		Vector3 lookTargetVector;
		Vector3 tPos = posObj.transform.position;
		// The look target uses the shell's own height, so the turn stays level.
		lookTargetVector = new Vector3(tPos.x, roleObjShell.transform.position.y, posObj.transform.position.z);
		// When the card reaches posObj, OnMoveToWaypoint unlocks the grid and starts the attack
		// 0.5 s later.
		iTween.MoveTo(roleCardObj, iTween.Hash("position", posObj.transform.position, "time", moveTime, "easetype", "easeInQuad", "oncomplete", "OnMoveToWaypoint", "oncompletetarget", gameObject));
		iTween.LookTo(roleObjShell, iTween.Hash("Looktarget", lookTargetVector, "time", lookTime, "easetype", "easeInQuad"));
		
		PublicAudioPlayer.PlaySound(MDBFactory.Instance.GetXiakeBaseInfo(roleIDCurrent).SoundRes);
	}
	
	public void OnMoveToWaypoint()
	{
		uiGridLock = false;
		MDebug.Log("Move OK!!!");
		Invoke("OnPlayAttAni", 0.5f);
	}
	
	private void OnPlayAttAni()
	{
		if (roleCtl != null)
		{
			PublicAnimationPlayer.PlayAnimation(roleCtl.transform, "attack2", 1, 1.0f);
			float tTime = PublicAnimationPlayer.GetLength(roleCtl.transform, "attack2");
			// Schedules the return to idle for when attack2 ends, using the clip's length.
			Invoke("OnPlayAttAniOk", tTime);
		}
	}
	
	private void OnPlayAttAniOk()
	{
		if (roleCtl != null)
		{
			PublicAnimationPlayer.PlayAnimation(roleCtl.transform, "idle", 1, 1.0f);
		}
	}
	
	private void ActiveAni()
	{
		return;
	}
	
	public void HideNextButton()
	{
		Util.Deactivate(buttonNext.transform);
	}
	
	public void HideContinueButton()
	{
		Util.Deactivate(buttonContinue.transform);
		
		// Saves the OK button's x before centring it, so ShowContinueButton can move it back.
		defButtonOkX = buttonOk.transform.localPosition.x;
		buttonOk.transform.localPosition = new Vector3(0, buttonOk.transform.localPosition.y, buttonOk.transform.localPosition.z);
	}
	
	public void ShowContinueButton()
	{
		Util.Activate(buttonContinue.transform);
		buttonOk.transform.localPosition = new Vector3(defButtonOkX, buttonOk.transform.localPosition.y, buttonOk.transform.localPosition.z);
	}
	
	public GameObject AddRewardItem(int aIconID, string aLabelText)
	{
		GameObject tGo = (GameObject)ResourcesLoader.Instance.Load(PublicDataManager.Instance.pathBattleUIElement + "BattleUI_Item3",
			PublicDataManager.Instance.extension_prefab,
			"PanelRoleView");
		
		// Returns null if the prefab fails to load; the clone is named "Item" so HandleClick
		// treats it as a replay button.
		if (tGo)
		{
			GameObject cGo = GameObject.Instantiate(tGo) as GameObject;
			cGo.name = "Item";
			Util.AddChild(rewardList.gameObject, cGo);
			MDlgRewardItem temReward = cGo.GetComponent<MDlgRewardItem>();
			itemList.Add(temReward);
			rewardList.repositionNow = true;
			return cGo;
		}
		
		return null;
	}
	
	public void ClearRewardItem()
	{
		// Destroy takes effect at the end of the frame, but the list is emptied at once, so new
		// icons can be added straight away.
		for (int i = 0; i < itemList.Count; i++)
		{
			GameObject.Destroy(itemList[i].gameObject);
		}
		
		itemList.Clear();
	}
	
	public void UpdatePrice(int id)
	{
		// Both price widgets are hidden first, and an id of 0 or less leaves them hidden. Id 1
		// shows goLingPai with the shop item, id 4 shows gold from GetLevelActive(3), and any
		// other id shows the shop's GoldNeed.
		MNGUITools.DeActiveObject(goLingPai.gameObject);
		MNGUITools.DeActiveObject(goGold.gameObject);
		if (id > 0)
		{
			ProtoGameRespon.XiaKeShopInfo info = MDBFactory.Instance.ShopXiaKeList.GetInfo(id);
			switch (id)
			{
			case 1:
				MNGUITools.ActiveObject(goLingPai.gameObject);
				goLingPai.ItemInfo = info.ItemInfo;
				break;
			case 4:
				MNGUITools.ActiveObject(goGold.gameObject);
				goGold.Nums = UIFactory.Instance.GetLevelActive(3);
				break;
			default:
				MNGUITools.ActiveObject(goGold.gameObject);
				goGold.Nums = info.GoldNeed;
				break;
			}
		}
	}
}
