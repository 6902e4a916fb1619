using System.Linq;
using ProtoGameRespon;
using UnityEngine;
using Xunit;

/// <summary>
/// Levels by play (experience scrolls), a recruit in the hero list, an arena guard's details, and the
/// couple and snatching fights (1147) with players of those levels on one stand-in server.
/// </summary>
public class LevelAndFightTests : IClassFixture<Servers>
{
    readonly Servers servers;

    public LevelAndFightTests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
    }

    void NewPlayer()
    {
        Servers.NewRole();
        Assert.True(Servers.UntilScreen("PanelGameMain"));
    }

    [Fact]
    public void AnExperienceScrollRaisesTheMainHeroSomeLevelsAndCarriesTheRestOver()
    {
        NewPlayer();
        GameScene.Click("PanelBagToolsList");
        Assert.True(Servers.UntilScreen("lableBagNums: 5"));
        GameScene.Click("goItem2/ButtonUse"); // the one experience scroll (708): 1000 experience
        Assert.True(Servers.Until(() => MDBFactory.PlayerLevel == 7)); // levels 1-6 want 100, 120, ... 200
        Assert.Equal(100, MDBFactory.Instance.XiaKePlayer.Exp);
        Assert.Equal(220, MDBFactory.Instance.XiaKePlayer.ExpMax);
        Assert.Equal(270, MDBFactory.Instance.TeamList.AtkNums); // 10 power a level
        GameScene.Click("PanelRoleList");
        Assert.True(Servers.UntilScreen("TxtLevel: 7"));
    }

    [Fact]
    public void ARecruitIsAHeroOfTheTableAndHasItsRowInTheHeroList()
    {
        NewPlayer();
        GameScene.Click("PanelShop");
        Assert.True(Servers.UntilScreen("GoldPriceSpec: 2600"));
        GameScene.Click("1BuyXiake");
        Assert.True(Servers.Until(() => MDBFactory.Instance.BagXiake.XiaKeList.Length == 5));
        Assert.NotNull(MDBFactory.Instance.BagXiake.XiaKeList[4].XiakeInfo);
        GameScene.Click("PanelRoleList");
        Assert.True(Servers.Until(() => Object.FindObjectsOfType<MMyRoleItem>().Count(r => r.TxtName.text.Length > 0) == 5));
    }

    [Fact]
    public void AnArenaGuardsDetailsAreRefusedAndNotTheAskersOwn()
    {
        NewPlayer();
        GameScene.Click("PanelArenaTop10");
        Assert.True(Servers.UntilScreen("Guard 1"));
        GameScene.Click("goItem0/TeamInfo");
        Assert.True(Servers.UntilScreen("No such player on this server"));
        Assert.Null(Player.FindObject("PanelPlayerDetail").GetComponent<MUIPlayerDetailPanel>().sInfo);
    }

    /// <summary>
    /// A couple (the host at level 20: power 410; a kiss gave each side 25 heart stones) challenged from the couples list by a
    /// new player (210) is lost; at level 25 (450) it is won and takes a fifth of the stones. Each battle goes back to the
    /// list, which shows the challenges left.
    /// </summary>
    [Fact]
    public void ACoupleChallengeIsLostByANewPlayerAndWonAtLevel25()
    {
        string host = MarriageTests.Couple(servers, 20);
        GameScene.Click("PanelLoveHouse");
        Assert.True(Servers.UntilScreen("0/100"));
        GameScene.Click("ButtonDown1");
        GameScene.Click("BTOK");
        Assert.True(Servers.UntilScreen("50/100"));

        MarriageTests.NewPlayerInTemple(servers);
        GameScene.Click(MarriageTests.RowOf<coupleInfoItem>("ListXiaLv", c => c.HeadInfo[0].Name == host, "ButtonMiddle"));
        Assert.True(Servers.UntilScreen("Lost to " + host));
        Assert.True(Servers.Until(() => MDBFactory.Instance.RobHeartStoneLiftTime == 2));
        Servers.LevelTo(25);
        MarriageTests.ReopenTemple();
        GameScene.Click(MarriageTests.RowOf<coupleInfoItem>("ListXiaLv", c => c.HeadInfo[0].Name == host, "ButtonMiddle"));
        Assert.True(Servers.UntilScreen("Won against " + host));
        Assert.True(Servers.Until(() => MDBFactory.Instance.RobHeartStoneLiftTime == 1));
        MarriageTests.RowOf<coupleInfoItem>("ListXiaLv", c => c.HeadInfo[0].Name == host && c.LoveStoneNumber == 20, "ButtonMiddle");
    }

    /// <summary>
    /// A third player at level 25 (power 450) fights for the partner's side, held by the host at level 26 (460): lost, his
    /// snatching cools down, the panel refuses a fight and gold clears it. He gives up and fights for the host's side, held
    /// by the partner (210): won, the host is his partner. Each battle goes back to the panel's contest list.
    /// </summary>
    [Fact]
    public void ASnatchFightIsLostToAStrongerHolderAndWonAgainstAWeakerOne()
    {
        string host = MarriageTests.Couple(servers, 26), partner = UserConfig.RoleName;
        MarriageTests.NewPlayerInTemple(servers, 25);
        GameScene.Click(MarriageTests.RowOf<LootXiaLvInfo>("qQList", c => c.XiaLvIcon[0].Name == host, "BtFight1"));
        GameScene.Click("BTChoose1"); // the partner's side: the host holds it
        GameScene.Click(MarriageTests.RowOf<LootInfo>("qQInfoList", l => l.XiaLvIcon.Name == host, "BtFight2"));
        Assert.True(Servers.UntilScreen("Lost to " + host));
        Assert.True(Servers.Until(() => QiangQinPanel.Instance.lootInfoList.CDTime > 0));
        GameScene.Click(MarriageTests.RowOf<LootInfo>("qQInfoList", l => l.XiaLvIcon.Name == host, "BtFight2"));
        Assert.True(Servers.UntilScreen("ZhengXiaLv12"));
        int gold = MDBFactory.Instance.PlayerInfo.Gold;
        GameScene.Click("BtCD");
        GameScene.Click("BTOK");
        Assert.True(Servers.Until(() => QiangQinPanel.Instance.lootInfoList.CDTime == 0 && MDBFactory.Instance.PlayerInfo.Gold == gold - 20));

        GameScene.Click("BtGiveUp");
        GameScene.Click("BTOK");
        GameScene.Click(MarriageTests.RowOf<LootXiaLvInfo>("qQList", c => c.XiaLvIcon[0].Name == host, "BtFight1"));
        GameScene.Click("BTChoose0"); // the host's side: the partner holds it
        GameScene.Click(MarriageTests.RowOf<LootInfo>("qQInfoList", l => l.XiaLvIcon.Name == partner, "BtFight2"));
        Assert.True(Servers.UntilScreen(host + " is your partner now"));
        Assert.True(Servers.Until(() => MDBFactory.Instance.mMerryPlayerDetail.XiaLvIconInfo?.Name == host));
    }
}
