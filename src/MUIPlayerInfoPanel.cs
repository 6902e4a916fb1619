/*
 * Player profile panel: Start copies MDBFactory's player and hero data into labels, counters,
 * timers and the EXP bar, writing each of them once. The avatar first shows the default icon. When
 * UserConfig.IconVersion is above zero, a downloaded image replaces it and the map screen's icon
 * is refreshed half a second later. Clicks open the screenshot or record panels.
 */
using Config;
using UnityEngine;

public class MUIPlayerInfoPanel : MUIPanel
{
    public UITexture IconTex;

    public UILabel lableTitle;
    public MNumsItem AtkNums;

    public MNumsItem LevelNums;

    public MNumsItem LevelBigNums;

    public MNumsItem LevelVipNums;

    public MNumsItem GoldNums;

    public MNumsItem MoneyNums;

    public MNumsItem TiliNums;

    public MNumsItem NailiNums;

    public MNumsItem HunYuNums;

    public MNumsItem ExpXiakeNums;

    public MNumsItem ShengWangNums;

    public MNumsItem RongYuNums;

    public MSliderBar BarExp;

    public UILabel labelTeamNums;
    public UILabel labelGang;
    public UILabel labelXiaLv;

    public MUITimerLeft TimeTili;

    public MUITimerLeft TimeNaili;

    public UILabel lablePlayerID;

    public static string IntroductionVoiceName = "IntroductionVoice.dat";

    private ProtoGameRespon.MPlayerInfo pInfo;

    private ProtoGameRespon.MXiaKeInfo xkPlayer;

    public UISprite spritePlayerBG;

    public MUIButton btRecord;

    public MUIButton btSound;

    public override void Start()
    {
        pInfo = MDBFactory.Instance.PlayerInfo;
        xkPlayer = MDBFactory.Instance.XiaKePlayer;

        lablePlayerID.text = UserConfig.RoleID + "";

        // Both stamina timers count from the same FStartTime, each with its own reset time.
        TimeTili.UpdateTime(pInfo.TiliResetTime, pInfo.FStartTime);
        TimeNaili.UpdateTime(pInfo.NailiResetTime, pInfo.FStartTime);

        UIFactory.SetIconTex("PanelPlayerInfoPanel", MDBFactory.Instance.XiaKePlayer.IconID, IconTex);

        if (UserConfig.IconVersion > 0)
        {
            // The role ID selects the uploaded avatar; DownLoadIma receives the download.
            MDownloadClient.Instance.GetImaIcon(UserConfig.IconVersion, UserConfig.RoleID, 0, DownLoadIma);
        }

        spritePlayerBG.spriteName = MUIItemBase.GetItemQulityLVSprName(xkPlayer.IDAvartar);

        // Shows heroes in the team over open slots, e.g. "3/5".
        labelTeamNums.text = MDBFactory.Instance.TeamList.NumsXiake + "/" + MDBFactory.Instance.LvUpInfo.NumsOpenPosList;

        lableTitle.text = UserConfig.RoleName;
        AtkNums.Nums = MDBFactory.Instance.TeamList.AtkNums;

        LevelNums.Nums = xkPlayer.Level;
        // LevelBig is written as plain text with a plus sign, e.g. "+2", not through Nums.
        LevelBigNums.lableNums.text = "+" + xkPlayer.LevelBig;

        LevelVipNums.Nums = pInfo.VipLevel;

        // The VIP counter is filled above but hidden when VIP is disabled.
        if (MSysUpdate.IsDisableVIP)
        {
            MNGUITools.DeActiveObject(LevelVipNums.gameObject);

        }

        GoldNums.Nums = pInfo.Gold;
        MoneyNums.Nums = pInfo.Money;

        TiliNums.lableNums.text = pInfo.Tili + "/" + pInfo.TiliMax;
        NailiNums.lableNums.text = pInfo.Naili + "/" + pInfo.NailiMax;

        HunYuNums.Nums = pInfo.HunYu;
        ExpXiakeNums.Nums = pInfo.ExpXiaKe;
        ShengWangNums.Nums = pInfo.ShengWang;
        RongYuNums.Nums = pInfo.RongYu;

        BarExp.UpdateValue(xkPlayer.Exp, xkPlayer.ExpMax);
        // Remaining EXP is clamped at 0: ExpMax 100 with Exp 120 shows 0 rather than -20. At or
        // past the level from GetLevelActive(2), the LevelMax text replaces it.
        BarExp.lableNums.text = (xkPlayer.ExpMax - xkPlayer.Exp < 0 ? 0 : xkPlayer.ExpMax - xkPlayer.Exp) + "";
        if (MDBFactory.PlayerLevel >= UIFactory.Instance.GetLevelActive(2))
        {
            BarExp.lableNums.text = Txt.GetOkString("LevelMax");
        }


        labelGang.text = Txt.GetGangNameShow(MDBFactory.Instance.PlayerInfo.GangName);
        // With partner icon info, the label shows its name plus an online or offline suffix;
        // without it, a fallback text.
        if (MDBFactory.Instance.mMerryPlayerDetail.XiaLvIconInfo != null)
        {
            if (MDBFactory.Instance.mMerryPlayerDetail.IsOnLine)
            {
                labelXiaLv.text = MDBFactory.Instance.mMerryPlayerDetail.XiaLvIconInfo.Name + Txt.GetString("ChineseAddKey151");
            }
            else
            {
                labelXiaLv.text = MDBFactory.Instance.mMerryPlayerDetail.XiaLvIconInfo.Name + Txt.GetString("ChineseAddKey152");
            }

        }
        else
        {
            labelXiaLv.text = Txt.GetString("ChineseAddKey148");
        }


        base.Start();
    }

    public void DownLoadIma(MDownloadInfo md)
    {
        if (IconTex != null)
        {
            // The image becomes a 64 by 64 texture, skipped if IconTex is null. Invoke calls
            // UpdateJiaYuanIcon by name after 0.5 s, so renaming that method silently stops the
            // refresh.
            IconTex.mainTexture = md.CreatImage(64, 64);
            //重画玩家头像
            Invoke("UpdateJiaYuanIcon", 0.5f);
        }
    }

    private void UpdateJiaYuanIcon()
    {
        
        // The home icon is refreshed only when the new main map screen exists.
        if (Game.Instance.mainScreenMapNew != null)
        {
            Game.Instance.mainScreenMapNew.GetComponent<MUIMapScreen>().UpdateJiaYuanIcon();
        }
    }

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BTGH"))
        {
            UIFactory.Instance.InitPanel("PanelScreenshot");
        }
        else if (UIFactory.IsClick(go, "BTPlayRecord"))
        {
            UIFactory.Instance.InitPanel("PanelRecord");
        }
        else if (UIFactory.IsClick(go, "BTPlaySound"))
        {
            // The voice path joins the writable root, the local voice folder and
            // IntroductionVoice.dat.
            string sPath = MABundleManager.CanWritePath + PublicDataManager.Instance.pathLocalVoice + IntroductionVoiceName;
            if (System.IO.File.Exists(sPath))
            {
            }
        }
    }
}
