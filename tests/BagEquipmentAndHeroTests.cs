/*
 * Drives the game client through its main-screen panels against a shared server fixture, checking
 * both the screen text and the client's data store (MDBFactory) after each reply. The constructor
 * gives each test a fresh scene and a new role, so every test starts from the same state. The
 * asserts imply that state: 20000 silver, 300 gold, five bag entries and four heroes. Each step
 * clicks a named object and then waits with Servers.Until or UntilScreen before asserting, because
 * the reply arrives asynchronously after the click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The main screen's buildings and, through the panels they open, the bag (use, buy, a level
/// check), the equipment and hero bags (list, enlarge for gold, sell), equipment taken off,
/// refined and made from fragments, the heroes' rows and screens, heroes made from souls, the
/// meridians, the hero pavilion and the collection book, the fashion chest and the team formation.
/// </summary>
public class BagEquipmentAndHeroTests : IClassFixture<Servers>
{
    /// <summary>
    /// Kept so a test can reach the server's own state directly, as the refine test does to set an
    /// equipment level.
    /// </summary>
    readonly Servers servers;

    public BagEquipmentAndHeroTests(Servers servers)
    {
        this.servers = servers;
        // A fresh scene per test, so panels opened by an earlier test do not carry over.
        GameScene.Start();
        servers.PointGameHere();
        Servers.NewRole();
        // Stops the test here if the new role never reaches the main screen.
        Assert.True(Servers.UntilScreen("PanelGameMain"));
    }

    [Fact]
    public void TheBagBuildingOpensTheBagWhereAnItemIsUsedAndAnotherBought()
    {
        GameScene.Click("PanelBagToolsList");
        // Five entries in the bag before anything is used.
        Assert.True(Servers.UntilScreen("lableBagNums: 5"));
        GameScene.Click("goItem1/ButtonUse"); // the silver pouch (707): silver +5000, gone from the bag
        // 20000 starting silver + 5000 from the pouch = 25000.
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.Money == 25000));
        Assert.True(Servers.UntilScreen("lableBagNums: 4"));
        Assert.Contains("LableName: Soul-jade ticket", Player.Screen()); // not the name of the row the pouch left
        GameScene.Click("goItem0/ButtonBuy"); // one more energy pill (705) for 20 gold
        // 300 starting gold − 20 = 280.
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.Gold == 280));
        GameScene.Click("goItem2/ButtonUse"); // the soul-jade shop ticket (7000012) wants level 16
        // The refusal tip appears, and the check below shows the shop panel stays unopened.
        Assert.True(Servers.UntilScreen("FuncTip0"));
        Assert.Null(UIFactory.Instance.GetPanel("PanelShopHunYu"));
    }

    [Fact]
    public void TheEquipmentBuildingListsThePiecesAndTheBagIsEnlarged()
    {
        GameScene.Click("PanelEquipList");
        Assert.True(Servers.UntilScreen("LabAtrribut: 25"));
        // Four pieces in a bag of 100 slots.
        Assert.Contains("EquipCount: 4/100", Player.Screen());
        GameScene.Click("expansionButton");
        // One enlargement adds 5 slots; by the next assert it costs 50 gold, 300 → 250.
        Assert.True(Servers.UntilScreen("EquipCount: 4/105"));
        Assert.Equal(250, MDBFactory.Instance.PlayerInfo.Gold);
        GameScene.Click("sellButton"); // the two pieces nobody wears, for 500 + 300 silver
        Assert.True(Servers.UntilScreen("EquipMoney: 300"));
        GameScene.Click("listSellEquip/grid/goItem0");
        GameScene.Click("listSellEquip/grid/goItem1");
        GameScene.Click("BTSell");
        // 20000 + 500 + 300 = 20800 silver, and the bag drops from 4 pieces to 2; both are polled
        // together.
        Assert.True(Servers.Until(() => MDBFactory.Instance.BagEquip.BagNum() == 2 && MDBFactory.Instance.PlayerInfo.Money == 20800));
        Assert.True(Servers.UntilScreen("EquipCount: 2/105")); // the open list drops the sold rows
        // With two rows left, a third row must no longer exist.
        Assert.Null(Player.FindObject("EquipList/grid/goItem2"));
    }

    [Fact]
    public void TheHeroBagIsEnlargedForGoldUntilTheGoldRunsOut()
    {
        GameScene.Click("PanelRoleList");
        // Four heroes in 50 slots.
        Assert.True(Servers.UntilScreen("XiaKeCount: 4/50"));
        // Six enlargements of 5 slots each give 55, 60 … 80, and at 50 gold each they spend all
        // 300 gold.
        for (int i = 1; i <= 6; i++)
        {
            GameScene.Click("AddRole");
            Assert.True(Servers.UntilScreen("XiaKeCount: 4/" + (50 + 5 * i)));
        }
        GameScene.Click("AddRole"); // 50 gold a time: the seventh is refused
        Assert.True(Servers.UntilScreen("Not enough gold"));
        Assert.Contains("XiaKeCount: 4/80", Player.Screen());
        // 6 × 50 = 300, the whole starting gold.
        Assert.Equal(0, MDBFactory.Instance.PlayerInfo.Gold);
        GameScene.Click("BTSell"); // the two heroes out of the team (levels 1 and 2), 1000 silver a level
        // The bare prefix matches any hero row, so this only waits for the sell list to be drawn.
        Assert.True(Servers.UntilScreen("TxtName: "));
        GameScene.Click("listSellXiaKe/grid/goItem0");
        GameScene.Click("listSellXiaKe/grid/goItem1");
        GameScene.Click("PanelObjectCheckBox/BTSell");
        // Levels 1 + 2 at 1000 silver a level give 3000, so 20000 + 3000 = 23000, and four heroes
        // become two.
        Assert.True(Servers.Until(() => MDBFactory.Instance.BagXiake.XiaKeList.Length == 2 && MDBFactory.Instance.PlayerInfo.Money == 23000));
        Assert.True(Servers.UntilScreen("XiaKeCount: 2/80")); // the open list drops the sold heroes
        // With two heroes left, a third row must be gone.
        Assert.Null(Player.FindObject("listMyXiaKe/grid/goItem2"));
    }

    [Fact]
    public void TheMeridiansOpenPointsForStarsAndSilverUntilTheStarsRunOut()
    {
        GameScene.Click("PanelJingMai");
        // Waits for the meridian points to be drawn.
        Assert.True(Servers.UntilScreen("lableName: Point 4"));
        GameScene.Click("StartLevelUp"); // point 1: 1 star, 1000 silver
        // After each open, the label shows the next point's silver cost: 2000, then 3000.
        Assert.True(Servers.UntilScreen("lableNums: 2000"));
        GameScene.Click("StartLevelUp"); // point 2: 2 stars, 2000 silver
        Assert.True(Servers.UntilScreen("lableNums: 3000"));
        // 20000 − 1000 − 2000 = 17000.
        Assert.Equal(17000, MDBFactory.Instance.PlayerInfo.Money);
        GameScene.Click("StartLevelUp"); // point 3 wants 3 stars: none are left
        Assert.True(Servers.UntilScreen("Not enough stars"));
        // The refused third open leaves the meridian level at 2.
        Assert.Equal(2, MDBFactory.Instance.PlayerInfo.LevelJingMai);
    }

    [Fact]
    public void TheHeroPavilionGivesAGatheredGroupsRewardOnceAndTheCollectionCountsTheHeroes()
    {
        GameScene.Click("PanelHeroPavilion");
        Assert.True(Servers.UntilScreen("Title: Wanderers"));
        // Clicked straight through UICamera, without GameScene.Click's frame steps, so both clicks
        // go out before the first reply is handled.
        GameObject claim = Player.FindObject("Group0/BTGet");
        UICamera.Click(claim);
        UICamera.Click(claim); // twice before the reply: the second is refused
        Assert.True(Servers.UntilScreen("already claimed"));
        // RewardsStatus1 marks the group as claimed once the reply lands.
        Assert.True(Servers.UntilScreen("RewardsStatus1"));
        // The pouch count confirms the reward was granted only once.
        Assert.Equal(3, MDBFactory.Instance.GetItemNumsBag(707));
        GameScene.Click("PanelSystemSet");
        GameScene.Click("3Collection");
        // The collection opens on a tab that counts nothing (0/0); the TabZL tab counts the
        // heroes.
        Assert.True(Servers.UntilScreen("MyTxtRole: 0/0"));
        GameScene.Click("TabZL");
        Assert.True(Servers.UntilScreen("MyTxtRole: 3/20"));
    }

    [Fact]
    public void AFashionChestWantsLevel32AndTheFashionBuildingOpensThePanel()
    {
        GameScene.Click("PanelExchangeRewards");
        // The code is set on the redeem panel's input as a player would type it.
        Player.FindObject("inputTxt").GetComponent<UIInput>().value = "FASHION";
        GameScene.Click("BTOperation");
        Assert.True(Servers.UntilScreen("Fashion chest x1"));
        GameScene.Click("PanelBagToolsList");
        // The chest adds a sixth bag entry, so it sits in row 5.
        Assert.True(Servers.UntilScreen("lableBagNums: 6"));
        GameScene.Click("goItem5/ButtonUse");
        Assert.True(Servers.UntilScreen("Lv.32"));
        // Using the chest only shows the level-32 requirement and the fashion panel stays closed.
        Assert.Null(UIFactory.Instance.GetPanel("PanelFashion"));
        GameScene.Click("PanelFashion");
        // The screen text pairs the panel object's name with its component class.
        Assert.True(Servers.UntilScreen("PanelFashion (MUIFashionPanel)"));
    }

    [Fact]
    public void TheTeamFormationSwapsTwoHeroesByDragAndKeepsLockedSlotsShut()
    {
        GameScene.Click("PanelTransformTeam");
        // Waits for the team panel to be drawn.
        Assert.True(Servers.UntilScreen("LableNextLevel: 20"));
        UICamera.Drag(Player.FindObject("listTeamItem0"), Vector2.zero, Player.FindObject("listTeamItem2")); // a locked slot
        // The drag onto a locked slot changes nothing: the main hero is still in slot 0.
        Assert.True(ProtoItem.XiaKeBaseInfo.IsMainPlayer(MDBFactory.Instance.TeamList.GetPosInfo(0).IDXiake));
        UICamera.Drag(Player.FindObject("listTeamItem1"), Vector2.zero, Player.FindObject("listTeamItem0"));
        // Dragging slot 1 onto slot 0 swaps them: hero 101 moves to slot 0 and the main hero to
        // slot 1.
        Assert.True(Servers.Until(() => MDBFactory.Instance.TeamList.GetPosInfo(0).IDXiake == 101));
        Assert.True(ProtoItem.XiaKeBaseInfo.IsMainPlayer(MDBFactory.Instance.TeamList.GetPosInfo(1).IDXiake));
        // A locked slot's button only floats the level that opens it.
        GameScene.Click("listTeamItem5/BTSlot");
        Assert.True(Servers.UntilScreen("LabelFloatText: Lv20"));
    }

    [Fact]
    public void AWornPieceIsTakenOffFromItsInfoAndAnUnwornOneIsRefused()
    {
        GameScene.Click("PanelEquipList");
        Assert.True(Servers.UntilScreen("LabAtrribut: 25"));
        Assert.Equal(170, MDBFactory.Instance.TeamList.GetPosInfo(0).PropValueBase[0]); // the main hero's 120, the weapon's 30, the helmet's 20
        GameScene.Click("goItem0/EquipInfoB");
        Assert.True(Servers.UntilScreen("LeveLabel: 1/10"));
        GameScene.Click("Demount");
        // 170 − the weapon's 30 = 140.
        Assert.True(Servers.Until(() => MDBFactory.Instance.TeamList.GetPosInfo(0).PropValueBase[0] == 140));
        Assert.False(MDBFactory.Instance.BagEquip.EquipList[0].IsUseed);
        Assert.Equal(12, MDBFactory.Instance.BagEquip.ListSuiPian[0].Nums); // the new bag keeps the fragments
        // Taking the piece off closes the info panel.
        Assert.Null(UIFactory.Instance.GetPanel("PanelEquipInfo"));
        // Splitting on the label gives two parts only when the label appears exactly once, so one
        // row still shows a wearer.
        Assert.True(Servers.Until(() => Player.Screen().Split("LabHreoName: TeamPos1").Length == 2)); // the open list: only the helmet is worn
        GameScene.Click("goItem2/EquipInfoB");
        Assert.True(Servers.UntilScreen("LeveLabel: 1/10"));
        GameScene.Click("Demount");
        // Row 2 holds an unworn piece, so the request is refused with this text.
        Assert.True(Servers.UntilScreen("That equipment is not worn"));
    }

    [Fact]
    public void AtLevelNineteenStrengthenOpensAndARefineTakesStonesThenSilverAndTenMoreAreRefused()
    {
        GameScene.Click("PanelEquipList"); // level 1: refining opens at level 19
        Assert.True(Servers.UntilScreen("LabAtrribut: 25"));
        GameScene.Click("goItem2/BEquipSophisticationButton");
        // Below level 19, the refine button shows the level requirement instead of the panel.
        Assert.True(Servers.UntilScreen("Lv.19"));
        Servers.LevelTo(19);
        // The server-side record of this role, found by its id.
        GameServer.PlayerState p = servers.Server.State.Players.Values.Single(x => x.PlayerId == UserConfig.RoleID);
        // The shared server state is only written under its lock.
        lock (servers.Server.State.Sync)
        {
            p.Equips[2].Level = 5; // strengthening has no screen to do it
        }
        // The client holds its own copy of the player data, so it logs in again to pick up the new
        // level and equipment.
        MSocketService.Instance.Close();
        ProtoGameRespon.MPlayerInfo before = MDBFactory.Instance.PlayerInfo;
        MUserService.Instance.PlayerLogin();
        // A new PlayerInfo object shows that the fresh data has arrived.
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo != before));
        // Destroyed so the next click builds the list from the refreshed data.
        UIFactory.Instance.DestoryPanel("PanelEquipList");
        GameScene.Click("PanelEquipList");
        Assert.True(Servers.UntilScreen("LabAtrribut: 25"));
        GameScene.Click("goItem2/BEquipIntensifyButton"); // strengthening opens from level 5 (its screen has no class)
        // IntensifyOrRefineType 1 marks the panel as opened for strengthening.
        Assert.True(Servers.Until(() => UIFactory.Instance.GetPanel("PanelIntensify") != null && MDBFactory.Instance.IntensifyOrRefineType == 1));
        // Both panels are closed so the refine opens from a freshly built list.
        UIFactory.Instance.DestoryPanel("PanelIntensify");
        UIFactory.Instance.DestoryPanel("PanelEquipList");
        GameScene.Click("PanelEquipList");
        Assert.True(Servers.UntilScreen("LabAtrribut: 25"));
        GameScene.Click("goItem2/BEquipSophisticationButton");
        // 5/10 reflects the level 5 set on the server.
        Assert.True(Servers.UntilScreen("RLeveLabel: 5/10"));
        GameScene.Click("sophistication2"); // five plain refines: a stone each, +1 each
        // The wait includes EnableAllClick, so the next click is not made while clicks are still
        // disabled.
        Assert.True(Servers.Until(() => UIFactory.Instance.EnableAllClick && Player.Screen().Contains("StrongXilianNum: 5")));
        GameScene.Click("XiLianType1");
        GameScene.Click("sophistication1"); // one advanced refine: 2 stones and 2000 silver, +2
        // 10 stones − 5 − 2 = 3, and 20000 − 2000 = 18000 silver.
        Assert.True(Servers.Until(() => UIFactory.Instance.EnableAllClick && MDBFactory.Instance.PlayerInfo.NumsXiLian == 3 && MDBFactory.Instance.PlayerInfo.Money == 18000));
        // Five plain refines at +1 and one advanced refine at +2 give 7.
        Assert.Equal(7, MDBFactory.Instance.GetEquipByUID(p.Equips[2].UUID).PropValueXiLian[0]);
        GameScene.Click("XiLianType2");
        GameScene.Click("sophistication3"); // ten more want 10 stones
        // The refusal shows, and the server's stone count stays at 3.
        Assert.True(Servers.UntilScreen("EquipLabe128"));
        Assert.Equal(3, p.NumsXiLian);
    }

    [Fact]
    public void TwoPiecesAreMadeFromFragmentsAndTheTwoLeftAreTooFew()
    {
        GameScene.Click("PanelEquipChipList");
        Assert.True(Servers.UntilScreen("BEquipCompountButton"));
        // Each make adds one piece (5, then 6 in the bag) and opens the new piece's info, which is
        // closed before the next click.
        for (int made = 1; made <= 2; made++)
        {
            GameScene.Click("goItem0/BEquipCompountButton");
            Assert.True(Servers.Until(() => MDBFactory.Instance.BagEquip.BagNum() == 4 + made && UIFactory.Instance.EnableAllClick && Player.Screen().Contains("PanelItemInfo")));
            UIFactory.Instance.DestoryPanel("PanelItemInfo");
        }
        // 12 fragments − 5 − 5 = 2.
        Assert.Equal(2, MDBFactory.Instance.BagEquip.ListSuiPian[0].Nums);
        GameScene.Click("goItem0/BEquipCompountButton");
        Assert.True(Servers.UntilScreen("Not enough fragments: 2/5"));
    }

    [Fact]
    public void TheHeroRowsOpenTheHerosInfoAndAdvanceButStrengthenWantsAHigherPlayer()
    {
        GameScene.Click("PanelRoleList");
        // The main hero's row is listed under the role's name.
        Assert.True(Servers.UntilScreen("TxtName: " + UserConfig.RoleName));
        GameScene.Click("goItem0/RoleIcon");
        // The icon opens the hero's full info.
        Assert.True(Servers.UntilScreen("PropValue: 600"));
        UIFactory.Instance.DestoryPanel("PanelAllRoleInfo");
        GameScene.Click("goItem1/BTStrengthen"); // a level 1 hero of a level 1 player
        // The refusal text shows, and the strengthen panel never opens.
        Assert.True(Servers.UntilScreen("PanelMainRoleList18"));
        Assert.Null(UIFactory.Instance.GetPanel("PanelRoleStrengthen"));
        GameScene.Click("goItem0/BTAdvanced");
        Assert.True(Servers.UntilScreen("PanelRoleAdvanced"));
        // Checked by reference: advancing the main hero's row makes the temporary hero the very
        // object held as the player's hero.
        Assert.Same(MDBFactory.Instance.XiaKePlayer, MDBFactory.Instance.XiaKeInfoTemp);
    }

    [Fact]
    public void TwoHeroesAreMadeFromSoulsAndFourSoulsAreTooFew()
    {
        GameScene.Click("PanelSoulList");
        Assert.True(Servers.UntilScreen("TxtSoul: 4/10"));
        GameScene.Click("goItem0/RoleIcon");
        Assert.True(Servers.Until(() => MDBFactory.Instance.BagXiake.XiaKeList.Length == 5));
        GameScene.Click("goItem0/RoleIcon");
        // Also waits until no row shows 10/10, so the list has been redrawn before the next click.
        Assert.True(Servers.Until(() => MDBFactory.Instance.BagXiake.XiaKeList.Length == 6 && !Player.Screen().Contains("TxtSoul: 10/10")));
        GameScene.Click("goItem0/RoleIcon");
        // The remaining row has only 4 of 10 souls, so the third make is refused.
        Assert.True(Servers.UntilScreen("LabelFloatText: 4/10"));
        // The heroes that were made are appended after the four starting heroes, as 101 and 102 in
        // that order.
        Assert.Equal(new[] { 101, 102 }, MDBFactory.Instance.BagXiake.XiaKeList.Skip(4).Select(h => h.IDXiake));
    }
}
