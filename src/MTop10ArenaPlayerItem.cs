/*
 * Fills one leaderboard row from a PVPArenaPlayerInfo. Besides name, level, rewards and team, it
 * switches between sprite and text forms for the VIP level and the rank. It hides the first
 * challenge button for entries that carry a server name, and colours the viewer's own row green.
 * Most widgets are optional and are skipped when unassigned.
 */
using UnityEngine;
using ProtoGameRespon;

public class MTop10ArenaPlayerItem : MListItem 
{
    private PVPArenaPlayerInfo		pInfo;
    public UILabel                  lablePlayerName;
    public UILabel                  lablePlayerLevel;
    public UILabel                  lablePlayerIndex;
    public UILabel                  lableDesc;
    public UILabel                  lableVip;
    public MNumsItem                numsMoney;
    public MNumsItem                numsShengWang;
    public MNumsItem                numsScore;
    public UILabel                  lableScoreTime;
    public MBTListItem[]			StartOption;
    public MUIItemBase[]            TeamPlayer;
    public UISprite                 spriteBG;
    public UISprite                 spriteRank;
    public UISprite                 spriteVip;
    public bool                     IsDisableGang = false;
    public UILabel                  lableScoreBG;
	public MUIIconBase 				mIconBase;
    
    public override void SetItemObj (object obj)
    {
        pInfo = obj as PVPArenaPlayerInfo;
        
        // This sets the gang display for other players; further down, the viewer's own row is
        // overwritten with a green version.
        if(lablePlayerName!=null){
            if(!IsDisableGang){
                
                if(pInfo.NameGang!=null && pInfo.NameGang.Length>0){
                    lablePlayerName.text = pInfo.PlayerName+"["+Txt.GetGreenTxt(pInfo.NameGang)+"]";
                }else{
                    lablePlayerName.text = pInfo.PlayerName;
                    
                }
            }else{
                
                lablePlayerName.text = pInfo.PlayerName;
            }
        }
        if(lableVip!=null){
            
            lableVip.text = pInfo.VipLevel.ToString();
        }
        if(lablePlayerLevel!=null){
            
            lablePlayerLevel.text = MNGUITools.GetLevelString(pInfo.LevelPlayer);
        }
        if(lablePlayerIndex!=null){
            lablePlayerIndex.text = pInfo.IndexMy.ToString();
        }
        if(spriteVip!=null){
            spriteVip.spriteName = MNGUITools.GetVipSprite(pInfo.VipLevel);
            // VIP 8 and above uses the sprite and lower levels use the numeric label, so VipLevel
            // 9 hides lableVip and shows spriteVip. Without lableVip the sprite is always hidden.
            if(pInfo.VipLevel>=8 && lableVip!=null){
                MNGUITools.ActiveObject(spriteVip.gameObject);
                MNGUITools.DeActiveObject(lableVip.gameObject);
            }else{
                if(lableVip!=null){
                    MNGUITools.ActiveObject(lableVip.gameObject);
                }
                MNGUITools.DeActiveObject(spriteVip.gameObject);
            }
        }
        
        // The global VIP switch overrides the choice above and hides the label even for low
        // levels.
        if(lableVip!=null && MSysUpdate.IsDisableVIP){
            MNGUITools.DeActiveObject(lableVip.gameObject);
        }
        if(spriteRank!=null){
            // Ranks 3 and below use a medal sprite named from the rank and hide the index label;
            // rank 2, for example, gives spr-rk-2. lablePlayerIndex must be assigned whenever
            // spriteRank is.
            if(pInfo.IndexMy<=3){
                MNGUITools.ActiveObject(spriteRank.gameObject);
                MNGUITools.DeActiveObject(lablePlayerIndex.gameObject);
                spriteRank.spriteName = "spr-rk-"+pInfo.IndexMy;
                if(lableScoreBG!=null){
                    lableScoreBG.enabled=false;
                }
            }else{
                MNGUITools.ActiveObject(lablePlayerIndex.gameObject);
                MNGUITools.DeActiveObject(spriteRank.gameObject);
                if(lableScoreBG!=null){
                    lableScoreBG.enabled=true;
                }
            }
        }
        if(StartOption!=null){
            foreach (MBTListItem bt in StartOption) {
                bt.ObjInfo = pInfo;
            }
        }
        if(numsMoney!=null) {
            numsMoney.Nums = pInfo.GiftMoney;
        }
        
        if(lableDesc!=null){
            lableDesc.text = pInfo.ProbWinStr;
        }
        if(numsShengWang!=null) {
            numsShengWang.Nums = pInfo.GiftShengWang;
        }
        if(numsScore!=null) {
            // When SeverName is set, the first StartOption button is hidden and the MUILocalTxt on
            // numsScore is disabled, so StartOption must then hold at least one element. Both
            // branches clear the score title.
            if(pInfo.SeverName!=null && pInfo.SeverName!=string.Empty){
                MNGUITools.SetActive(StartOption[0].gameObject,false);
                numsScore.GetComponent<MUILocalTxt>().enabled = false;
                numsScore.Nums = pInfo.Score;
                numsScore.Title = string.Empty;
            }else{
                numsScore.Nums = pInfo.Score;
                numsScore.Title = string.Empty;
            }
        }
        if(lableScoreTime!=null){
            lableScoreTime.text = pInfo.ScoreTime;
        }

        if(TeamPlayer!=null){
            foreach (MUIItemBase bt in TeamPlayer) {
                MNGUITools.DeActiveObject(bt.gameObject);
                bt.IsDisableResizeBG = true;
            }
        }

        // Slots hidden above are refilled in order from IDXiaKeList through GetItemBase, and ids
        // beyond the slot count are dropped.
        if(TeamPlayer!=null && pInfo.IDXiaKeList!=null){
            for (int i=0;i<pInfo.IDXiaKeList.Length;i++) {
                if(i<TeamPlayer.Length){
                    MNGUITools.ActiveObject(TeamPlayer[i].gameObject);
                    TeamPlayer[i].ItemInfo = MDBFactory.Instance.GetItemBase(pInfo.IDXiaKeList[i]);
                }
            }
        }

        // The own row repeats the gang formatting with the player name in green too, and it hides
        // every challenge button.
        if(UserConfig.IsMyName(pInfo.PlayerName)){
            if(lablePlayerName!=null){
                if(!IsDisableGang){
                    if(pInfo.NameGang!=null && pInfo.NameGang.Length>0){
                        lablePlayerName.text = Txt.GetGreenTxt(pInfo.PlayerName)+"["+Txt.GetGreenTxt(pInfo.NameGang)+"]";
                    }else{
                        lablePlayerName.text = Txt.GetGreenTxt(pInfo.PlayerName);
                    }
                }else{
                    lablePlayerName.text = Txt.GetGreenTxt(pInfo.PlayerName);
                }
            }
            
            if(StartOption!=null){
                foreach (MBTListItem bt in StartOption) {
                    if(bt!=null){
                        MNGUITools.DeActiveObject(bt.gameObject);
                    }
                }
            }
        }else{
            if(StartOption!=null){
                foreach (MBTListItem bt in StartOption) {
                    if(bt!=null){
                        MNGUITools.ActiveObject(bt.gameObject);
                    }
                }
            }
        }
        // The first button is hidden again because the loop above reactivates every button for
        // other players, which would undo the hide done in the score block.
        if(pInfo.SeverName!=null && pInfo.SeverName!=string.Empty){
            MNGUITools.SetActive(StartOption[0].gameObject,false);
        }


		if(mIconBase!=null){
			mIconBase.SetIcon(pInfo.IconInfo);
		}

        // base.SetItemObj runs last here, after all widgets are filled.
        base.SetItemObj (obj);
    }
}
