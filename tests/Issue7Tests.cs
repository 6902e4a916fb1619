using Xunit;

/// <summary>
/// The main screen's buildings, the bag (use, buy) and the hero tab's bag expansion, through the
/// game's own panels from the main screen.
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
        Assert.Contains("EquipCount: 3/100", Player.Screen());
        GameScene.Click("expansionButton");
        Assert.True(Servers.UntilScreen("EquipCount: 3/105"));
        Assert.Equal(250, MDBFactory.Instance.PlayerInfo.Gold);
    }

    [Fact]
    public void TheHeroBagIsEnlargedForGoldUntilTheGoldRunsOut()
    {
        GameScene.Click("PanelRoleList");
        Assert.True(Servers.UntilScreen("XiaKeCount: 3/50"));
        for (int i = 1; i <= 6; i++)
        {
            GameScene.Click("AddRole");
            Assert.True(Servers.UntilScreen("XiaKeCount: 3/" + (50 + 5 * i)));
        }
        GameScene.Click("AddRole"); // 50 gold a time: the seventh is refused
        Assert.True(Servers.UntilScreen("Not enough gold"));
        Assert.Contains("XiaKeCount: 3/80", Player.Screen());
        Assert.Equal(0, MDBFactory.Instance.PlayerInfo.Gold);
    }
}
