using System.Linq;
using Xunit;

/// <summary>
/// Shops, pay and activities, each from a new role through the panels' own buttons.
/// </summary>
public class ShopPayAndActivityTests : IClassFixture<Servers>
{
    readonly Servers servers;

    public ShopPayAndActivityTests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
        Servers.NewRole();
    }

    static int Gold { get { return MDBFactory.Instance.PlayerInfo.Gold; } }

    /// <summary>Two single recruits for gold add two heroes and show them; the ten-draw with too little gold is refused.
    /// The VIP shop sells for gold and refuses a good above the VIP level. The soul-jade shop sells two goods for soul jade and refuses one that is sold out.</summary>
    [Fact]
    public void TheShopsRecruitHeroesAndSellForSoulJadeWithinGoldAndStock()
    {
        UIFactory.Instance.ShowGamePanel("PanelShop");
        Assert.True(Servers.UntilScreen("GoldPriceSpec: 2600"));
        int heroes = MDBFactory.Instance.BagXiake.XiaKeList.Length, gold = Gold;
        for (int i = 1; i <= 2; i++)
        {
            GameScene.Click("1BuyXiake");
            Assert.True(Servers.Until(() => MDBFactory.Instance.BagXiake.XiaKeList.Length == heroes + i && Player.Screen().Contains("PanelRoleView")));
        }
        Assert.Equal(gold - 100, Gold);
        GameScene.Click("SpecBuyXiake");
        Assert.True(Servers.UntilScreen("Not enough gold: this recruit costs 2600"));
        Assert.Equal(heroes + 2, MDBFactory.Instance.BagXiake.XiaKeList.Length);

        gold = Gold;
        GameScene.Click("VipShop/listItem/grid/goItem0/ButtonBuy");
        Assert.True(Servers.UntilScreen("Bought Energy pill x5 for 80 gold"));
        Assert.Equal(gold - 80, Gold);
        GameScene.Click("VipShop/listItem/grid/goItem2/ButtonBuy");
        Assert.True(Servers.UntilScreen("MVIPShopItem2")); // needs VIP 1

        UIFactory.Instance.ShowHunYuShopPanel();
        Assert.True(Servers.UntilScreen("HunYuNums: 100"));
        GameScene.Click("goItem0/ButtonBuy");
        Assert.True(Servers.UntilScreen("ShopHunYuTip3"));
        GameScene.Click("goItem1/ButtonBuy");
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.HunYu < 80 && Player.Screen().Contains("HunYuNums: " + MDBFactory.Instance.PlayerInfo.HunYu)));
        GameScene.Click("goItem1/ButtonBuy");
        Assert.True(Servers.UntilScreen("is sold out"));
    }

    /// <summary>The pay list shows the offers; a recharge opens an order that BuyNow never pays: no gold, order unpaid.
    /// Its "watch" button opens the activities hub on the month card, which lists the role's activity functions (1128).</summary>
    [Fact]
    public void ARechargeStaysUnpaidAndTheHubListsTheActivities()
    {
        UIFactory.Instance.InitPayListPanel(1);
        Assert.True(Servers.UntilScreen("lableGoldNums: 6480"));
        int gold = Gold;
        GameScene.Click("goItem1/BTGet");
        Assert.True(Servers.UntilScreen("PayTip4"));
        GameServer.PlayerState p = servers.Server.State.Players.Values.Single(x => x.PlayerId == UserConfig.RoleID);
        Assert.True(Servers.Until(() => p.PayOrders.Values.SequenceEqual(new[] { "unpaid (0)" })));
        Assert.Equal(gold, Gold);
        Assert.Equal(0, p.GoldRecord);

        GameScene.Click("GoToWatch");
        Assert.True(Servers.Until(() => MDBFactory.Instance.HDFuctionList != null && Player.Screen().Contains("PanelAdvanceList")));
        Assert.Equal(new[] { 1, 2, 3, 5, 6 }, MDBFactory.Instance.HDFuctionList.FuctionList.Select(f => f.IDFucntion));
        Assert.True(Servers.UntilScreen("PanelMonthCard"));
    }

    /// <summary>The tool shop buys the count typed into its count alert and refuses a count that costs more gold than the
    /// role has; the prestige exchange takes 30 and then 20 prestige, and its good for 80 is refused by the panel.</summary>
    [Fact]
    public void TheToolShopBuysTheTypedCountAndThePrestigeExchangeSpendsPrestige()
    {
        UIFactory.Instance.ShowGamePanel("PanelShop");
        Assert.True(Servers.UntilScreen("lableTip: 80 prestige") && Servers.UntilScreen("LableName: 背包物品708"));
        int gold = Gold;
        BuyCount("ToolsShop/ListBag/grid/goItem1/ButtonBuy", "2");
        Assert.True(Servers.UntilScreen("Bought Stamina pill x2 for 40 gold"));
        Assert.Equal(gold - 40, Gold);
        BuyCount("ToolsShop/ListBag/grid/goItem3/ButtonBuy", "20");
        Assert.True(Servers.UntilScreen("Not enough gold: Experience scroll x20 costs 600"));
        Assert.Equal(gold - 40, Gold);

        GameScene.Click("goItem0/StartBuy");
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.ShengWang == 70));
        GameScene.Click("goItem1/StartBuy");
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.ShengWang == 50 && Player.Screen().Contains("[ff3300]80 prestige")));
        GameScene.Click("goItem2/StartBuy");
        Assert.True(Servers.UntilScreen("HuoDong16"));
        GameScene.Frames(20);
        Assert.Equal(50, MDBFactory.Instance.PlayerInfo.ShengWang);
    }

    static void BuyCount(string button, string count)
    {
        GameScene.Click(button);
        Assert.True(Servers.UntilScreen("BTOperation"));
        Player.FindObject("inputTxt").GetComponent<UIInput>().value = count;
        GameScene.Click("BTOperation");
    }

    /// <summary>The daily-pay page shows today's first offer; its list shows both offers, each with its gifts, and an
    /// offer's pay button opens the pay list.</summary>
    [Fact]
    public void TheDailyPayListsTodaysOffersWithTheirGifts()
    {
        UIFactory.Instance.ShowAdvanceUI("MenuList7");
        Assert.True(Servers.UntilScreen("lableRewardsTitle: Pay 6 today"));
        GameScene.Click("LookPayList");
        Assert.True(Servers.UntilScreen("lableRewardsTitle: Pay 30 today"));
        MUIPanelDailyPayList list = (MUIPanelDailyPayList)UIFactory.Instance.GetPanel("DailyPayListPanel");
        Assert.Equal(new[] { 2, 3 }, list.listItem.listItem.Select(row => ((MDailyPayGiftItem)row).listItem.listItem.Count));
        GameScene.Click("DailyPayListPanel/listItem/grid/goItem1/BTGet");
        Assert.True(Servers.UntilScreen("lableGoldNums: 6480"));
    }

    /// <summary>Eat buns gives 30 energy a meal twice, then the page offers no third meal. The adventure counts its tries
    /// down with a reward each and buys one back for 20 gold; its all-at-once switch needs VIP 3 and turns itself off.</summary>
    [Fact]
    public void TheEatBunsAndAdventurePagesCountTheirTries()
    {
        UIFactory.Instance.ShowAdvanceUI("MenuList4");
        Assert.True(Servers.UntilScreen("StartChi (button)"));
        Assert.Null(Player.FindObject("PanelChiBaoZi").GetComponentInChildren<DY_DelayAndDestroy>()); // the opening info plays no effect
        int tili = MDBFactory.Instance.PlayerInfo.Tili;
        GameScene.Click("StartChi");
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.Tili == tili + 30));
        Assert.NotNull(Player.FindObject("PanelChiBaoZi").GetComponentInChildren<DY_DelayAndDestroy>());
        GameScene.Click("StartChi");
        Assert.True(Servers.UntilScreen("labelTip0: Advance2"));
        Assert.Equal(tili + 60, MDBFactory.Instance.PlayerInfo.Tili);
        Assert.DoesNotContain("StartChi", Player.Screen());

        GameScene.Click("MenuList5");
        Assert.True(Servers.UntilScreen("LableTimes: 5/5"));
        for (int left = 4; left >= 3; left--)
        {
            GameScene.Click("PanelAdventure/BTGet");
            Assert.True(Servers.UntilScreen("LableTimes: " + left + "/5") && Servers.UntilScreen("PanelAdventureRewards"));
            GameScene.Click("PanelAdventureRewards/ButtonClose");
        }
        int gold = Gold;
        GameScene.Click("BTBuy");
        GameScene.Click("BTUse");
        Assert.True(Servers.UntilScreen("LableTimes: 4/5"));
        Assert.Equal(gold - 20, Gold);
        GameScene.Click("OneKeyGetCheckBox");
        Assert.True(Servers.UntilScreen("VipTip0"));
        Assert.False(Player.FindObject("OneKeyGetCheckBox").GetComponent<UIToggle>().value);
    }

    /// <summary>The tower trial climbs a floor its team is strong enough for, loses on the next and, back from each battle,
    /// shows the tower again; the rewards of the floor climbed start it from the bottom, and a second take with nothing
    /// climbed is refused by the page.</summary>
    [Fact]
    public void TheTowerTrialClimbsWhileTheTeamIsStrongEnough()
    {
        UIFactory.Instance.ShowAdvanceUI("MenuList6");
        Assert.True(Servers.UntilScreen("lableDialog: Floor 1:"));
        GameScene.Click("StartBettle");
        Assert.True(Servers.UntilScreen("Floor 1 cleared") && Servers.UntilScreen("lableDialog: Floor 2:"));
        GameScene.Click("StartBettle");
        Assert.True(Servers.UntilScreen("Defeated: the floor's attack power is 220"));
        int money = MDBFactory.Instance.PlayerInfo.Money;
        GameScene.Click("GetRewards");
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.Money == money + 1000 && Player.Screen().Contains("lableDialog: Floor 1:")));
        GameScene.Click("GetRewards");
        Assert.True(Servers.UntilScreen("HuoDong7"));
    }

    /// <summary>From the hub's menu, the lucky player page lists this server's roles with the most heroes, and the
    /// cornucopia takes 50 then 100 gold and gives more back; its third level needs VIP 1 and is refused by the panel.</summary>
    [Fact]
    public void TheHubPagesListTheLuckyPlayersAndRunTheCornucopia()
    {
        UIFactory.Instance.ShowAdvanceUI("5GrowenPlan");
        Assert.True(Servers.UntilScreen("MenuJuBaoPen (button)"));
        GameScene.Click("MenuList0");
        Assert.True(Servers.UntilScreen("You have " + MDBFactory.Instance.BagXiake.XiaKeList.Length + " heroes"));
        GameScene.Click("BTViewList");
        Assert.True(Servers.UntilScreen("PanelLuckPlayerList"));
        MUILuckPlayerListPanel list = (MUILuckPlayerListPanel)UIFactory.Instance.GetPanel("PanelLuckPlayerList");
        Assert.Contains(UserConfig.RoleName, list.luckInfo.playerName);

        GameScene.Click("MenuJuBaoPen");
        Assert.True(Servers.UntilScreen("Level 1/5"));
        int gold = Gold;
        GameScene.Click("BTGet");
        Assert.True(Servers.UntilScreen("Level 2/5"));
        Assert.True(Gold >= gold + 10);
        GameScene.Click("BTGet");
        Assert.True(Servers.UntilScreen("Level 3/5"));
        GameScene.Click("BTGet");
        Assert.True(Servers.UntilScreen("MUICornucopiaPanel3"));
        GameScene.Click("MenuList1");
        Assert.True(Servers.UntilScreen("NullFunction"));
    }

    /// <summary>The treasure hunt searches once free, once for 20 gold, then five times for 100 gold, and the panel
    /// refuses five more with four tries left; the fortune takes two offered trigrams (10 points each for new ones) and shows its rewards.</summary>
    [Fact]
    public void TheTreasureHuntAndTheFortuneCountTheirTries()
    {
        UIFactory.Instance.ShowAdvanceUI("5GrowenPlan");
        Assert.True(Servers.UntilScreen("MenuList2 (button)"));
        GameScene.Click("MenuList2");
        Assert.True(Servers.UntilScreen("Search the mountain"));
        int gold = Gold;
        GameScene.Click("FindNormal");
        Assert.True(Servers.UntilScreen("Found "));
        GameScene.Frames(20);
        GameScene.Click("FindNormal");
        Assert.True(Servers.Until(() => Gold == gold - 20));
        GameScene.Frames(20);
        GameScene.Click("FindGold");
        Assert.True(Servers.Until(() => Gold == gold - 120));
        GameScene.Frames(20);
        GameScene.Click("FindGold");
        Assert.True(Servers.UntilScreen("FindRewards7"));

        GameScene.Click("MenuList3");
        Assert.True(Servers.UntilScreen("ScoreNums: 0/"));
        GameScene.Click("GuaSeletion0");
        Assert.True(Servers.UntilScreen("ScoreNums: 10/"));
        GameScene.Frames(40);
        GameScene.Click("GuaSeletion1");
        Assert.True(Servers.Until(() => Player.Screen().Contains("ScoreNums: 20/") || Player.Screen().Contains("ScoreNums: 12/")));
        GameScene.Click("RewardsView");
        Assert.True(Servers.UntilScreen("Score 30  Gold"));
    }
}
