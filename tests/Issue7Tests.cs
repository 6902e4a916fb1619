using Xunit;

/// <summary>
/// The main screen's buildings and, through the panels they open, the bag (use, buy, a level
/// check), the equipment and hero bags (list, enlarge for gold, sell).
/// </summary>
public class Issue7Tests : IClassFixture<Servers>
{
    public Issue7Tests(Servers servers)
    {
        GameScene.Start();
        servers.PointGameHere();
        Servers.NewRole();
        Assert.True(Servers.UntilScreen("PanelGameMain"));
    }

    [Fact]
    public void TheBagBuildingOpensTheBagWhereAnItemIsUsedAndAnotherBought()
    {
        GameScene.Click("PanelBagToolsList");
        Assert.True(Servers.UntilScreen("lableBagNums: 5"));
        GameScene.Click("goItem1/ButtonUse"); // the silver pouch (707): silver +5000, gone from the bag
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.Money == 25000));
        Assert.True(Servers.UntilScreen("lableBagNums: 4"));
        GameScene.Click("goItem0/ButtonBuy"); // one more energy pill (705) for 20 gold
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.Gold == 280));
        GameScene.Click("goItem2/ButtonUse"); // the soul-jade shop ticket (7000012) wants level 16
        Assert.True(Servers.UntilScreen("FuncTip0"));
        Assert.Null(UIFactory.Instance.GetPanel("PanelShopHunYu"));
    }

    [Fact]
    public void TheEquipmentBuildingListsThePiecesAndTheBagIsEnlarged()
    {
        GameScene.Click("PanelEquipList");
        Assert.True(Servers.UntilScreen("LabAtrribut: 25"));
        Assert.Contains("EquipCount: 4/100", Player.Screen());
        GameScene.Click("expansionButton");
        Assert.True(Servers.UntilScreen("EquipCount: 4/105"));
        Assert.Equal(250, MDBFactory.Instance.PlayerInfo.Gold);
        GameScene.Click("sellButton"); // the two pieces nobody wears, for 500 + 300 silver
        Assert.True(Servers.UntilScreen("EquipMoney: 300"));
        GameScene.Click("listSellEquip/grid/goItem0");
        GameScene.Click("listSellEquip/grid/goItem1");
        GameScene.Click("BTSell");
        Assert.True(Servers.Until(() => MDBFactory.Instance.BagEquip.BagNum() == 2 && MDBFactory.Instance.PlayerInfo.Money == 20800));
    }

    [Fact]
    public void TheHeroBagIsEnlargedForGoldUntilTheGoldRunsOut()
    {
        GameScene.Click("PanelRoleList");
        Assert.True(Servers.UntilScreen("XiaKeCount: 4/50"));
        for (int i = 1; i <= 6; i++)
        {
            GameScene.Click("AddRole");
            Assert.True(Servers.UntilScreen("XiaKeCount: 4/" + (50 + 5 * i)));
        }
        GameScene.Click("AddRole"); // 50 gold a time: the seventh is refused
        Assert.True(Servers.UntilScreen("Not enough gold"));
        Assert.Contains("XiaKeCount: 4/80", Player.Screen());
        Assert.Equal(0, MDBFactory.Instance.PlayerInfo.Gold);
        GameScene.Click("BTSell"); // the two heroes out of the team (levels 1 and 2), 1000 silver a level
        Assert.True(Servers.UntilScreen("TxtName: "));
        GameScene.Click("listSellXiaKe/grid/goItem0");
        GameScene.Click("listSellXiaKe/grid/goItem1");
        GameScene.Click("PanelObjectCheckBox/BTSell");
        Assert.True(Servers.Until(() => MDBFactory.Instance.BagXiake.XiaKeList.Length == 2 && MDBFactory.Instance.PlayerInfo.Money == 23000));
    }
}
