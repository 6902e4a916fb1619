/*
 * Settings panel. Start loads the sound, music and effect toggles from UserConfig, shows or hides
 * entries by SDK, channel and whether the game frame panel is active, then relabels the logout and
 * feed buttons. The three toggle handlers apply and save each change, but the first call of each
 * after Start is treated as the initial sync and skips its extra step. HandleClick dispatches on
 * the clicked button's name.
 */
using DG.Tweening;

using UnityEngine;

/// <summary>
/// 系统设置界面
/// </summary>
public class UISysSet : MUIPanel
{
    public UIToggle toggleSound;
    public UIToggle toggleMusic;
    public UIToggle toggleEffect;

    public UITable tableList = null;

	public GameObject[] goListGame;

	/// <summary>
	/// True when no active game frame panel exists; it picks which music track OnMusicChange plays.
	/// </summary>
	public bool isCover = false;

	public bool IsFirstSoundOpen = true;
	public bool IsFirstMusicOpen = true;
	public bool IsFirstEffectOpen = true;

	public GameObject goUserCenter = null;

	public GameObject goAbout = null;

	public GameObject goRewards = null;

	public GameObject goQuit;

    public override void Start()
    {
        base.Start();

		// Reset here so the first handler call after Start, whatever triggers it, is treated as
		// setup.
		IsFirstSoundOpen = true;
		IsFirstMusicOpen = true;
		IsFirstEffectOpen = true;
		
        toggleMusic.isChecked = UserConfig.IsMusic;
        toggleSound.isChecked = UserConfig.IsSound;
        toggleEffect.isChecked = PublicDataManager.openSkillEffect;

		if (MSysUpdate.IsUseSdk && PublicSdkManager.Instance.IsPlayerCenter)
		{
			MNGUITools.ActiveObject(goUserCenter);
		}
		else
		{
			MNGUITools.DeActiveObject(goUserCenter);
		}
        
        // The goListGame entries are shown only while an active game frame panel exists.
        if (UIFactory.Instance.GameFramePanel != null && UIFactory.Instance.GameFramePanel.active)
        {
			isCover = false;

			foreach(GameObject temp in goListGame)
			{
				MNGUITools.ActiveObject(temp);
			}
        }
        else
        {
            isCover = true;
			foreach (GameObject temp in goListGame)
			{
				MNGUITools.DeActiveObject(temp);
			}
        }

		if (UIStartApp.Instance.IsSELMELIN)
		{
			MNGUITools.DeActiveObject(goAbout);
		}

		if (SelmelinUI.BVersion == UIPropties.VersionChannel.BD || MSysUpdate.IsShowGuangGao)
		{
			MNGUITools.DeActiveObject(goRewards);
		}

		// Requests a table relayout after the visibility changes above.
		tableList.repositionNow = true;

		#region 游戏大厅登出

		// Searches inactive children too; if several buttons share a name, the last one found
		// wins.
		MUIButton[] temp4 = gameObject.GetComponentsInChildren<MUIButton>(true);

		GameObject tempGO = null;

		GameObject tempGO2 = null;

		for (int i = 0; i < temp4.Length; i++)
		{
			if (temp4[i].name == "9LoginOut")
			{
				tempGO = temp4[i].gameObject;
			}
			if (temp4[i].name == "10FBseed")
			{
				tempGO2 = temp4[i].gameObject;
			}
		}

		if (tempGO != null)
		{
	
			MNGUITools.ActiveObject(tempGO);
			
	
			// The localization component is turned off and the label text is set directly from
			// Txt.
			tempGO.transform.FindChild("Label").GetComponent<MUILocalTxt>().enabled = false;
			tempGO.transform.FindChild("Label").GetComponent<UILabel>().text = Txt.GetString("9LoginOut");
		}
		if (tempGO2 != null)
		{
			

			MNGUITools.ActiveObject(tempGO2);


			tempGO2.transform.FindChild("Label").GetComponent<MUILocalTxt>().enabled = false;
			// When logged out, the feed button shows FaceBook11 and is disabled.
			if (FB.IsLoggedIn)
			{
				tempGO2.transform.FindChild("Label").GetComponent<UILabel>().text = Txt.GetString("FaceBook10");
			}
			else {
				tempGO2.transform.FindChild("Label").GetComponent<UILabel>().text = Txt.GetString("FaceBook11");
				tempGO2.GetComponent<MUIButton>().isDisable = true;
			}

		}

		#endregion
	}

	public void OnMusicChange()
	{
        if (toggleMusic.isChecked)
        {
            PublicAudioPlayer.OpenMusic();
			MDebug.Log("PublicAudioPlayer.OpenMusic();");
        }
        else
        {
            PublicAudioPlayer.CloseMusic();
			MDebug.Log("PublicAudioPlayer.CloseMusic();");
        }
        UserConfig.IsMusic = toggleMusic.isChecked;
        UserConfig.SaveSetting();

		// The first call still applies and saves the switch but skips starting a track.
		if (IsFirstMusicOpen)
		{
			IsFirstMusicOpen = false;

			return;
		}

		MDebug.Log("toggleMusic:" + toggleMusic.isChecked);

        if (toggleMusic.isChecked)
        {
            // The cover screen plays track 1; in game, track 5 plays.
            if (isCover)
            {
				MDebug.Log("PublicAudioPlayer.PlayMusic(1)");
                PublicAudioPlayer.PlayMusic(1);
            }
            else
            {
				MDebug.Log("PublicAudioPlayer.PlayMusic(2)");
                PublicAudioPlayer.PlayMusic(5);
            }
        }

	}

	public void OnEffectChange()
	{
		
		// The first call does nothing at all, unlike the music and sound handlers, which still
		// save their state.
		if (IsFirstEffectOpen)
		{
			IsFirstEffectOpen = false;

			return;
		}

		UserConfig.EffectShowSwitch();
	}

    /// <summary>
    /// 音效
    /// </summary>
    public void OnSoundChange()
    {
        if (toggleSound.isChecked)
        {
            PublicAudioPlayer.OpenSound();
        }
        else
        {
            PublicAudioPlayer.CloseSound();
        }

        UserConfig.IsSound = toggleSound.isChecked; 

        UserConfig.SaveSetting();

		MDebug.Log("toggleSound:" + toggleSound.isChecked);

		// After the first call, turning sound on plays battle_new.
		if (IsFirstSoundOpen)
		{
			IsFirstSoundOpen = false;

			return;
		}

		if (toggleSound.isChecked)
		{
			PublicAudioPlayer.PlaySound("battle_new");
		}
	}
	
	public override void HandleClick(GameObject go)
	{
		// Entries that open another panel destroy this one first.
		if (UIFactory.IsClick(go, "3Collection"))
		{
			DestoryPanel();

			UIFactory.ShowPanelImageLook("0_0");
		}
		else if (UIFactory.IsClick(go,"6QuitApp"))
		{
			MUserService.Instance.QuitGame();
		}
		else if (UIFactory.IsClick(go,"4Notice"))
		{
			DestoryPanel();

			UIFactory.Instance.ShowGameNotice();
		}
		else if (UIFactory.IsClick(go,"5Rewards"))
        {
            DestoryPanel();
			UIFactory.Instance.InitPanel("PanelExchangeRewards");
        }
		else if (UIFactory.IsClick(go,"8BTAbout"))
		{
            // The text is About1 and blank lines, then Version1 followed by the resource version
            // read from MABundleManager.CanWritePath.
            string str = Txt.GetString("About1" ) + "\n\n";
    
            str += "\n" + Txt.GetString("Version1") + AssCfgTool.GetResVer(MABundleManager.CanWritePath);

			UIFactory.Instance.ShowTextInfo(Txt.GetString("About0"), str);
		}
		else if (UIFactory.IsClick(go,"9UserCenter"))
		{
			PublicSdkManager.Instance.ShowCenter();
		}
		else if (UIFactory.IsClick(go,"9LoginOut"))
		{

			// Logs out with FB.Logout before returning to the cover screen.
			FB.Logout();
			MUserService.Instance.QuitToCover();
		}
		else if (UIFactory.IsClick(go, "10FBseed"))
		{
			// The feed is only sent while logged in; otherwise Start has already disabled the
			// button.
			if (FB.IsLoggedIn) {
				SdkConectorFB.FBCallFBFeed();
			}
		}
		else
		{
			// Any other button name falls through to FunctionNull.
			UIFactory.Instance.FunctionNull();
		}
	}


}
