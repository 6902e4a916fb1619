using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Panels that opened empty or broke, each opened as a new role on the main screen opens it (the map's buildings, the
/// frame's menu).
/// </summary>
public class Issue16PanelTests : IClassFixture<Servers>
{
    readonly Servers servers;

    public Issue16PanelTests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
        Servers.NewRole();
        Assert.True(Servers.UntilScreen("PanelGameMain"));
    }

    static string Text(string name)
    {
        return Player.FindObject(name).GetComponent<UILabel>().text;
    }

    [Fact]
    public void TheOwnInfoPanelShowsThePlayersNameIdEnergyAndTeam()
    {
        GameScene.Click("PanelPlayerInfoPanel");
        Assert.Equal(UserConfig.RoleName, Text("PanelPlayerInfoPanel/lableTitle"));
        Assert.Equal(UserConfig.RoleID.ToString(), Text("lablePlayerID"));
        Assert.Equal("60/60", Text("TiliNums/lableNums"));
        Assert.Equal("2/2", Text("labelTeamNums"));
        Assert.Equal("100", Text("BarExp/lableNums")); // experience to the next level, below the level cap
    }

    /// <summary>An item held three times asks for the count: more than three is refused, three are used.</summary>
    [Fact]
    public void AnItemHeldMoreThanOnceIsUsedByTheTypedCount()
    {
        GameScene.Click("PanelBagToolsList");
        Assert.True(Servers.UntilScreen("背包物品705"));
        UseCount("25");
        Assert.True(Servers.UntilScreen("Not enough Energy pill: you have 3"));
        UseCount("3");
        Assert.True(Servers.UntilScreen("Used Energy pill x3: energy +60"));
        Assert.True(Servers.Until(() => !Player.Screen().Contains("背包物品705")));
        Assert.Equal(120, MDBFactory.Instance.PlayerInfo.Tili);
    }

    static void UseCount(string count)
    {
        GameScene.Click("goItem0/ButtonUse");
        Player.FindObject("PanelItemUseNums/inputTxt").GetComponent<UIInput>().value = count;
        GameScene.Click("PanelItemUseNums/BTOperation");
    }

    /// <summary>The frame's bag menu: the divine equipment entry waits for level 30; the gift list shows the starting gift box
    /// and its training button opens hero training.</summary>
    [Fact]
    public void TheFramesBagMenuOpensTheGiftList()
    {
        GameScene.Click("PanelGameFrame/BTBag");
        GameScene.Click("BTAdvanceEquip");
        Assert.True(Servers.UntilScreen("Lv.30"));
        Assert.Null(UIFactory.Instance.GetPanel("PanelFashion"));
        GameScene.Click("BTBagLipin");
        Assert.True(Servers.UntilScreen("礼品物品801"));
        Assert.Null(UIFactory.Instance.GetPanel("PanelBagMenuList"));
        GameScene.Click("StartTrain");
        Assert.NotNull(UIFactory.Instance.GetPanel("PanelXiaKePeiYang"));
    }

    [Fact]
    public void TheRaceStartsAgainstTheFirstRowRightAfterOpening()
    {
        GameScene.Click("PanelRaceList");
        Assert.True(Servers.UntilScreen("Challenger 1"));
        GameScene.Click("StartArenaNew");
        Assert.True(Servers.UntilScreen("to Challenger 1: score"));
    }

    /// <summary>The sale list keeps the two heroes out of the team after it has been open a while.</summary>
    [Fact]
    public void TheHeroSaleListKeepsOnlyTheHeroesOutOfTheTeam()
    {
        GameScene.Click("PanelRoleList");
        Assert.True(Servers.UntilScreen("XiaKeCount: 4/50"));
        GameScene.Click("BTSell");
        GameScene.Frames(30);
        MUIList list = ((MUIObjectCheckBoxPanel)UIFactory.Instance.GetPanel("PanelObjectCheckBox")).listSellXiaKe;
        Assert.Equal(new[] { 102, 103 }, list.listItem.Select(row => ((MMyRoleItem)row).xiaKeInfo.IDXiake));
    }

    /// <summary>The collection book's equipment and treasure tabs show their pages, each listing its kind.</summary>
    [Fact]
    public void TheCollectionBookShowsItsEquipmentAndTreasurePages()
    {
        GameScene.Click("PanelImageLook");
        GameScene.Click("TabEquip");
        GameScene.Click("TabWQ");
        Assert.True(Servers.UntilScreen("MyTxtRole: 1/5"));
        GameScene.Click("TabBaoWu");
        GameScene.Click("TabSQ");
        Assert.True(Servers.UntilScreen("MyTxtRole: 2/20"));
        Assert.Null(Player.FindObject("WQ")); // the equipment part is hidden
    }

    [Fact]
    public void ThePrestigeExchangeShowsThePlayersPrestige()
    {
        GameScene.Click("PanelShop");
        UILabel balance = Player.FindObject("NumsShengWang/lableNums").GetComponent<UILabel>();
        Assert.True(Servers.Until(() => balance.text == "100"));
        GameScene.Click("goItem0/StartBuy");
        Assert.True(Servers.Until(() => balance.text == "70"));
    }

    /// <summary>The map's rankings: the power and level pages list this server's players (not another server's) in order;
    /// the level page's button opens the chapter list.</summary>
    [Fact]
    public void TheRankingsListThisServersPlayersByPowerAndLevel()
    {
        GameServer.PlayerState high, away;
        lock (servers.Server.State.Sync)
        {
            high = servers.Server.State.CreateRole(servers.Server.State.CreateAccount(Servers.NewName(), "x", true, "test"), 1, Servers.NewName(), 0, 0, 0, 0);
            high.MainHero.Level = 9;
            away = servers.Server.State.CreateRole(servers.Server.State.CreateAccount(Servers.NewName(), "x", true, "test"), 2, Servers.NewName(), 0, 0, 0, 0);
        }
        GameScene.Click("PanelRankListAll");
        Assert.True(Servers.UntilScreen("lableTitle: Power") && Servers.UntilScreen(high.Name));
        GameScene.Click("2RankLevel");
        Assert.True(Servers.Until(() => Player.FindObject("Level/listPlayer/grid/goItem0/lablePlayerName") != null));
        Assert.Equal(high.Name, Text("Level/listPlayer/grid/goItem0/lablePlayerName"));
        Assert.DoesNotContain(away.Name, Player.Screen());
        GameScene.Click("BTGoLevelUp");
        Assert.NotNull(UIFactory.Instance.GetPanel("PanelChaptList"));
    }
}
