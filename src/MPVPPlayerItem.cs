/*
 * Fills one arena opponent row from a PVPArenaPlayerInfo: name, level, rank, rewards, team
 * portraits and icon, skipping each optional widget that is unassigned. The info object is also
 * stored on every challenge button through ObjInfo, so a click handler can read the target from
 * the button it received. The name text is written several times, and the last branch to run
 * decides what is shown.
 */
using UnityEngine;
using ProtoGameRespon;

public class MPVPPlayerItem : MListItem 
{
    public PVPArenaPlayerInfo		pInfo;
    public UILabel					lablePlayerName;
    public UILabel					lablePlayerLevel;
    public UILabel					lablePlayerIndex;
    public UILabel                  lableDesc;
    public MNumsItem                numsMoney;
    public MNumsItem                numsShengWang;
    public MNumsItem                numsScore;
    public UILabel                  lableGangName;
    public MBTListItem[]			StartOption;
    public MUIItemBase[]            TeamPlayer;
    public UISprite                 spriteBG;
    public bool                     IsRace = false;
    public bool                     IsDisableGang = false;
    public MUIButton                goPillage10;
	public MUIIconBase 				mIconBase;

    public override void SetItemObj (object obj)
    {
        pInfo = obj as PVPArenaPlayerInfo;
        lablePlayerName.text = pInfo.PlayerName;
        lablePlayerLevel.text = MNGUITools.GetLevelString(pInfo.LevelPlayer);
        if(lablePlayerIndex!=null){
            lablePlayerIndex.text = pInfo.IndexMy.ToString();
        }
        if(StartOption!=null){
            foreach (MBTListItem bt in StartOption) {
                if(bt!=null){
                    bt.ObjInfo = pInfo;
                }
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
        if(TeamPlayer!=null){
            // Every team slot is hidden first, so slots left over from a previous row stay hidden
            // when this player has fewer team members.
            foreach (MUIItemBase bt in TeamPlayer) {
                MNGUITools.DeActiveObject(bt.gameObject);
                bt.IsDisableResizeBG = true;
            }
        }
        if(TeamPlayer!=null && pInfo.IDXiaKeList!=null){
            // Only the first TeamPlayer.Length ids are shown and extra ids are ignored; for
            // example, 5 ids with 3 slots fill slots 0 to 2.
            for (int i=0;i<pInfo.IDXiaKeList.Length;i++) {
                if(i<TeamPlayer.Length){
                    MNGUITools.ActiveObject(TeamPlayer[i].gameObject);
                    TeamPlayer[i].ItemInfo = MDBFactory.Instance.GetXiakeBaseInfo(pInfo.IDXiaKeList[i]);
                }
            }
        }
        if(!IsRace){
            // Outside race mode the player's own row hides the challenge buttons, while other rows
            // show them.
            if(UserConfig.IsMyName(pInfo.PlayerName)){
                lablePlayerName.text = Txt.GetGreenTxt(pInfo.PlayerName);
                if(StartOption!=null){
                    foreach (MBTListItem bt in StartOption) {
                        MNGUITools.DeActiveObject(bt.gameObject);
                    }
                }
            }else{
                if(StartOption!=null){
                    foreach (MBTListItem bt in StartOption) {
                        MNGUITools.ActiveObject(bt.gameObject);
                    }
                }
            }
            // This branch always rewrites the name and replaces the green text set above. When a
            // gang name exists, the text becomes name[gang] with the gang in green.
            if(IsDisableGang){
                lablePlayerName.text = pInfo.PlayerName;
            }else{
                if(pInfo.NameGang!=null && pInfo.NameGang.Length>0){
                    lablePlayerName.text = pInfo.PlayerName+"["+Txt.GetGreenTxt(pInfo.NameGang)+"]";
                }else{
                    lablePlayerName.text = pInfo.PlayerName;
                }
            }
        }else{
            // In race mode only the own row changes, to a green name. Buttons and gang text are
            // left as earlier code set them.
            if(UserConfig.IsMyName(pInfo.PlayerName)){
                lablePlayerName.text = Txt.GetGreenTxt(pInfo.PlayerName);
            }
        }
        if(lableGangName!=null){

            lableGangName.text = pInfo.NameGang;
        }
        base.SetItemObj (obj);
        if(goPillage10!=null){
            // The goPillage10 button is offered only for NPC opponents.
            if(pInfo.IsNpc){
                MNGUITools.ActiveObject(goPillage10.gameObject);
            }else{
                MNGUITools.DeActiveObject(goPillage10.gameObject);
            }
        }

		if(mIconBase!=null){
			mIconBase.SetIcon(pInfo.IconInfo);
		}
    }
}
