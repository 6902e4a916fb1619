/*
 * Draws one chat message row from a ProtoGameRespon.ChatInfo and handles its clicks and voice
 * playback. SetItemObj fills in a missing IconInfo from the sender fields. It then tells a voice
 * message, found by the MUIChatPanel.soundMsgFlag prefix, from plain text, and sets the view
 * button, VIP and level labels, avatar, name and background. A voice clip is fetched once through
 * MDownloadClient and kept in downData. ToPlay stops background music, and OnPlaySoundOk,
 * scheduled with Invoke after the clip length in seconds, starts it again. Clicking a row from
 * another player who is not a GM asks chatPanel for the player menu.
 */
using UnityEngine;

public class MChatPlayer : MUIButton {
	public MUIChatPanel chatPanel;
	public UITexture iconPlayer;
	public UISprite spritePlayerBG;
	public MNumsItem LevelNums;
	public UILabel lableName;
	public UILabel lableMsg;
	public UILabel lableVip;
	public UISprite spriteBG;
	
	private  ProtoGameRespon.ChatInfo fInfo ;
	private string sMsg;
	
	public GameObject goView;		// 参看分享按钮

	private string soundPlayerID;
	private string soundVersion;
	private string soundLength;
	private bool isSound = false;
	private byte[] downData;
	public GameObject playSoundBtBg;
	public GameObject playSoundBtAni;
	public GameObject playSoundLabelTime;
	
    private bool IsUpdate;

	public override void OnClick ()
	{
		if(!UserConfig.IsMyName(fInfo.SenderName) && !fInfo.IsGM && chatPanel != null)
		{
			chatPanel.AlertPlayerMenu(fInfo);
		}
	}
	
	public void SetItemObj(object obj)
	{

		// obj must be a ProtoGameRespon.ChatInfo, since fInfo is used right after the cast.
		fInfo = obj as ProtoGameRespon.ChatInfo;
		
		if(fInfo.IconInfo == null)
		{
			// Messages that arrive without header info get one built from their Sender fields.
			fInfo.IconInfo = new ProtoGameRespon.HeadIconInfo();
			fInfo.IconInfo.Level = fInfo.SenderLeve;
			fInfo.IconInfo.Name = fInfo.SenderName;
			fInfo.IconInfo.PlayerID = fInfo.SenderID;
			fInfo.IconInfo.VipLevel = fInfo.SenderLevelVIP;
			fInfo.IconInfo.XiaKeID = fInfo.SenderIDXiake;
		}
		
		sMsg = fInfo.Content;
		
		
		// The message must be strictly longer than the flag, so a message that is only the flag is
		// shown as plain text.
		if(sMsg.Length > MUIChatPanel.soundMsgFlag.Length && sMsg.Substring(0,MUIChatPanel.soundMsgFlag.Length) == MUIChatPanel.soundMsgFlag)
		{
			// 语音信息
			string[] soundParts = sMsg.Split('_');
			lableMsg.text = string.Empty;
			// Voice content splits on '_' into four parts: the flag part, the version, the player
			// ID and the length in seconds; for parts 3, 1024 and 5 the row stores version 3,
			// player 1024 and length 5.
			if (soundParts.Length == 4)																// 解析语音数据
			{
				soundVersion = soundParts[1];
				soundPlayerID = soundParts[2];
				soundLength = soundParts[3];
				
				MNGUITools.ActiveObject(playSoundLabelTime);
				MNGUITools.ActiveObject(playSoundBtBg);
				MNGUITools.DeActiveObject(playSoundBtAni);
				
				
				// A zero length is shown as <1, and ToPlay then waits one second for it.
				if(soundLength == "0")
					soundLength = "<1"	;
				
				// The trailing double quote marks seconds, so a length of 5 shows as 5".
				playSoundLabelTime.GetComponent<UILabel>().text = soundLength + "\"";

				isSound = true;
			}
			else
			{
				isSound = false;
				lableMsg.text = "Sound error.";
			}
		}
		else
		{
			MNGUITools.DeActiveObject(playSoundBtBg);
			MNGUITools.DeActiveObject(playSoundBtAni);
			MNGUITools.DeActiveObject(playSoundLabelTime);
			
			lableMsg.text = sMsg;
			isSound = false;
		}

		// The view/share button appears for messages with an attachment, or with skill,
		// achievement or creature content.
		if(fInfo.Attach != null || fInfo.ContentType == (int)ProtoGameRespon.ContentType.Skill
		   || fInfo.ContentType == (int)ProtoGameRespon.ContentType.Achievements
		   || fInfo.ContentType == (int)ProtoGameRespon.ContentType.Creature)
		{
			MNGUITools.ActiveObject(goView);
		}
		else
		{
			MNGUITools.DeActiveObject(goView);
		}
        if (fInfo.IsGM) 
        {   // gm 标识符
			MNGUITools.DeActiveObject(lableVip.gameObject);
            MNGUITools.DeActiveObject(LevelNums.gameObject);
			
			// GM rows hide VIP and level and take a custom icon from the PaneChatList set.
			iconPlayer.mainTexture = UIFactory.Instance.GetIcon("PaneChatList"
			                                                    , 8888888, UIPropties.ItemIDType.Custom);
		}
        else
        {
            MNGUITools.ActiveObject(lableVip.gameObject);
            MNGUITools.ActiveObject(LevelNums.gameObject);

            lableVip.text = fInfo.SenderLevelVIP.ToString();
            LevelNums.lableNums.text = MNGUITools.GetLevelString(fInfo.SenderLeve);
        
		    if(!fInfo.IsSysMsg)
		    {
			    // The receiver name becomes the ChaptTip4 string when it is the player's own role
			    // name. Gang-channel text turns magenta; other channels use the ChatChannel<n>
			    // string, coloured green for the world channel.
			    string ChannelTxt = fInfo.ReceiverName;
			    
			    if(ChannelTxt.Equals(UserConfig.RoleName))
				    ChannelTxt = Txt.GetString("ChaptTip4");
			    switch(fInfo.Channel)
			    {
			    case (int)ProtoGameRespon.ChatAction.SendToGang:
				    ChannelTxt = Txt.GetMagentaTxt(ChannelTxt);
				    break;
			    default:
				    ChannelTxt = Txt.GetString("ChatChannel" + fInfo.Channel);
				    switch(fInfo.Channel)
				    {
				    case (int)ProtoGameRespon.ChatAction.SendToWorld:
					    ChannelTxt = Txt.GetGreenTxt(ChannelTxt);
					    break;
				    }
				    break;
			    }
		    }
		
		    // When the sender name matches mMerryPlayerDetail's icon name, IconInfo is replaced
		    // with one carrying that record's PlayerID and Url, so the avatar comes from it.
		    if(MDBFactory.Instance.mMerryPlayerDetail.IconInfo.Name == fInfo.SenderName){
			    fInfo.IconInfo = new ProtoGameRespon.HeadIconInfo();
			    fInfo.SenderID = MDBFactory.Instance.mMerryPlayerDetail.IconInfo.PlayerID;
			    fInfo.IconInfo.Url =MDBFactory.Instance.mMerryPlayerDetail.IconInfo.Url;
		    }
		    ProtoGameRespon.HeadIconInfo IconInfo = fInfo.IconInfo;		
		    if(IconInfo != null){
			    // Url is parsed as an integer, and only positive values start GetImaIcon; its
			    // callback DownLoadIma sets the texture later.
			    if(IconInfo.Url !=null && IconInfo.Url !=string.Empty && int.Parse(IconInfo.Url)>0){
				    MDownloadClient.Instance.GetImaIcon(int.Parse(IconInfo.Url),(fInfo.SenderID),0,DownLoadIma);	
			    }			
		    }else{
			    //玩家注册迷你形象图片赋值
			    UIFactory.SetIconTex("PaneChatList", (fInfo.SenderIDXiake), iconPlayer);//根据头像表的id赋值
		    }
        }
		
		// Other players' names get their gang name in brackets when it is non-empty; the player's
		// own messages show the ChaptTip4 string instead.
		lableName.text = !UserConfig.IsMyName(fInfo.SenderName) ? Txt.GetChartNameString((fInfo.SenderName )
                                                                         + (fInfo.GangName != null && fInfo.GangName.Length > 0 ? 
                                                                         "[" + Txt.GetGangNameTxt(fInfo.GangName) + "]" : string.Empty))
		                                                      : Txt.GetChartNameString("ChaptTip4");
		
		if(fInfo.IsGM) 
		{
			spritePlayerBG.spriteName = "bg-ql-0";
		}
		else 
		{
			spritePlayerBG.spriteName = MUIItemBase.GetItemQulityLVSprName(fInfo.SenderIDXiake);
		}

		MNGUITools.ActiveObject(gameObject);

		// This check runs last, so it overrides the VIP label that the non-GM branch turned on.
		if(lableVip != null && MSysUpdate.IsDisableVIP)
		{
			MNGUITools.DeActiveObject(lableVip.gameObject);
		}
		
	}

	public void DownLoadIma(MDownloadInfo md){
		if(iconPlayer!=null){
			// The downloaded image is built at 64 by 64.
			iconPlayer.mainTexture = (md.CreatImage(64,64));
		}
	}

	void TweenOver()
	{
		Destroy(lableMsg.GetComponent<TweenScale>());
	}

	public void PlaySound()
	{
		Debug.Log(soundVersion);
		// A clip already in the cache plays again without a new download.
		if(downData != null)
		{
			//播放
			ToPlay(downData);
		}
		else
		{
			// Rows that never parsed voice data keep both fields null, so nothing is requested for
			// them.
			if( soundVersion != null && soundPlayerID != null)
			{
				MDownloadClient.Instance.GetSound(this.soundVersion,long.Parse(this.soundPlayerID),DownLoadSound, true);
			}
		}
	}

	public void DownLoadSound(MDownloadInfo md)
	{

		if(md.downData != null)
		{
			downData = null;
			// The bytes go into a new array of their own, which later clicks reuse.
			downData = new byte[md.downData.Length];
			System.Buffer.BlockCopy(md.downData, 0, downData, 0, md.downData.Length);
			
			//播放
			ToPlay(downData);
		}
		else
		{
			Debug.Log(md.errorInfo);
		}
	}

	/// <summary>
	/// 播放声音,播放完成后，恢复背景声音播放
	/// </summary>
	/// <param name="data">Data.</param>
	void ToPlay(byte[] data)
	{
		Debug.Log("ToPlay");
		// 停止背景音乐播放
		PublicAudioPlayer.StopMusic();
		MNGUITools.DeActiveObject(playSoundBtBg);
		MNGUITools.ActiveObject(playSoundBtAni);
		// The length only sets how long the playing animation stays before OnPlaySoundOk: "5"
		// waits 5 seconds and "<1" waits 1.
		float len = 0;
		if(soundLength == "<1")
			len = 1;
		else
			len = float.Parse(soundLength);
		
		Invoke("OnPlaySoundOk",len);
	}

	void OnPlaySoundOk()
	{
		// Music resumes with PlayMusic(1) while the game frame panel is active, otherwise with
		// PlayMusic(5).
		if(UIFactory.Instance.GameFramePanel != null && UIFactory.Instance.GameFramePanel.active)
		{
			// 继续播放游戏背景音乐
			PublicAudioPlayer.PlayMusic(1);
		}
		else
		{
			PublicAudioPlayer.PlayMusic(5);
		}
		MNGUITools.ActiveObject(playSoundBtBg);
		MNGUITools.DeActiveObject(playSoundBtAni);
	}

}
