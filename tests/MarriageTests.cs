using System.Linq;
using Xunit;

/// <summary>
/// The marriage system with two players on one stand-in server: the matchmaker temple opened
/// from the main screen, an entry published by one player and joined by the other; a courtship
/// taken by its first joiner makes a couple, and the couple's love house, wedding date, letters
/// and snatching follow from it.
/// </summary>
public class MarriageTests : IClassFixture<Servers>
{
    readonly Servers servers;

    public MarriageTests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
    }

    string NewPlayerInTemple(int level = 1)
    {
        return NewPlayerInTemple(servers, level);
    }

    /// <summary>A new player on a fresh client, raised to level by play, with the temple opened by the main screen's 11BTXQ.</summary>
    internal static string NewPlayerInTemple(Servers servers, int level = 1)
    {
        GameScene.Start();
        servers.PointGameHere();
        Servers.NewRole();
        Assert.True(Servers.UntilScreen("11BTXQ"));
        Servers.LevelTo(level);
        GameScene.Click("11BTXQ");
        Assert.True(Servers.UntilScreen("PanelMatchmakerTemple"));
        return UserConfig.RoleName;
    }

    /// <summary>The path of button on the row of list whose element matches (other tests' entries stay listed).</summary>
    internal static string RowOf<T>(string list, System.Func<T, bool> match, string button) where T : class
    {
        string found = null;
        Assert.True(Servers.Until(() => (found = Player.FindObject(list).GetComponentsInChildren<MBTListItem>()
            .Where(b => b.name == button && b.ObjInfo is T t && match(t)).Select(b => list + "/grid/" + b.transform.parent.name + "/" + button).FirstOrDefault()) != null));
        return found;
    }

    static string Courtship(string host, string button)
    {
        return RowOf<ProtoGameRespon.MarryListItem>("ListZhaoQin", e => e.HeadInfo != null && e.HeadInfo.Name == host, button);
    }

    static void Type(string input, string text)
    {
        Assert.True(Servers.Until(() => Player.FindObject(input) != null), "no " + input);
        Player.FindObject(input).GetComponent<UIInput>().value = text;
    }

    [Fact]
    public void ABlindDateIsPublishedAndTheOtherPlayerJoinsIt()
    {
        string host = NewPlayerInTemple();
        GameScene.Click("0BUTTON");
        GameScene.Click("BTxq");
        GameScene.Click("BTok");
        Assert.Contains("MarryFlow30", Player.Screen()); // no sex chosen
        GameScene.Click("checks2");
        GameScene.Click("BTok");
        GameScene.Click("BTSend");
        Assert.Contains("GMTypeinfo", Player.Screen()); // empty declaration
        Type("PanelZHXY/mInput", "tea at dawn");
        GameScene.Click("BTSend");
        Assert.True(Servers.UntilScreen("tea at dawn"));

        NewPlayerInTemple();
        Assert.True(Servers.UntilScreen(host));
        GameScene.Click("ListXiangQin/grid/goItem0/GoIn");
        Assert.True(Servers.Until(() => Player.FindObject("BTCYXQ") != null && Player.FindObject("PanelXQLook").GetComponent<MUIXQLookPanel>().mHostDetail != null));
        GameScene.Click("BTCYXQ");
        Type("PanelQHXY/mInput", "me too");
        GameScene.Click("BTSend");
        Assert.True(Servers.UntilScreen("me too")); // the entry's joiners, from 1141
        Assert.Single(servers.Server.State.Marry.Single(e => e.MarryType == 1).Joins);
    }

    string Couple()
    {
        return Couple(servers, 20);
    }

    /// <summary>
    /// A courtship published by a new player of hostLevel (20 or more) and taken by a second one (the server pairs them); the
    /// second player's client stays on, with the temple open. The host's name.
    /// </summary>
    internal static string Couple(Servers servers, int hostLevel)
    {
        string host = NewPlayerInTemple(servers, hostLevel);
        GameScene.Click("0BUTTON");
        GameScene.Click("BTzq");
        GameScene.Click("checks0");
        GameScene.Click("BTok");
        Courtship(host, "Drop");
        NewPlayerInTemple(servers);
        GameScene.Click(Courtship(host, "GoIn"));
        GameScene.Click("BTOK");
        Assert.True(Servers.Until(() => MDBFactory.Instance.mMerryPlayerDetail.XiaLvID > 0));
        return host;
    }

    internal static void ReopenTemple()
    {
        UIFactory.Instance.DestoryPanel("PanelMatchmakerTemple");
        GameScene.Click("11BTXQ");
        Assert.True(Servers.UntilScreen("PanelMatchmakerTemple"));
    }

    [Fact]
    public void ACourtshipIsTakenByItsFirstJoinerAndTheCoupleIsListed()
    {
        string host = Couple();
        Assert.Equal(host, MDBFactory.Instance.mMerryPlayerDetail.XiaLvIconInfo.Name);
        Assert.True(Servers.Until(() => Player.FindObject("PanelZQZD").GetComponent<MUIZQZDPanel>().mHostDetail != null));
        Assert.Equal(host, Player.FindObject("PanelZQZD").GetComponent<MUIZQZDPanel>().mHostDetail.IconInfo.Name);
        ReopenTemple();
        Assert.True(Servers.Until(() => Player.FindObject("ListXiaLv/grid/goItem0") != null && Player.Screen().Contains(host)));

        NewPlayerInTemple(); // a third player comes too late
        GameScene.Click("0BUTTON");
        GameScene.Click("BTzq");
        Assert.Contains("Lv.20", Player.Screen()); // a new role may not publish a courtship
        GameScene.Click(Courtship(host, "GoIn"));
        GameScene.Click("BTOK");
        Assert.True(Servers.UntilScreen("This courtship is already taken"));
        Assert.Equal(0, MDBFactory.Instance.mMerryPlayerDetail.XiaLvID);
    }

    [Fact]
    public void TheLoveHouseShowsThePartnerAndAKissRaisesTheFate()
    {
        string host = Couple();
        GameScene.Click("PanelLoveHouse");
        Assert.True(Servers.UntilScreen("0/100"));
        Assert.Contains(host, Player.Screen());
        GameScene.Click("ButtonDown1");
        GameScene.Click("BTOK");
        Assert.True(Servers.UntilScreen("50/100")); // kiss 1: fate +50, for both sides
        Assert.Contains("1/3", Player.Screen());
        GameScene.Click("ButtonMiddle");
        Assert.True(Servers.Until(() => Player.FindObject("MUIMarryXiaLvLevelPanel/listItem/grid/goItem12") != null)); // the 13 couple levels of db/xialvlevel.db
        Assert.Contains("attackAdd: 10", Player.Screen()); // ring 1 of db/xinwulevel.db
        GameScene.Click("ButtonMake");
        GameScene.Click("BTUpgrade");
        Assert.True(Servers.UntilScreen("attackAdd: 20"));
    }

    [Fact]
    public void TheCoupleBooksAWeddingDateWhichIsThenTaken()
    {
        Couple();
        ReopenTemple(); // the wedding tab shows for a partner not yet married
        GameScene.Click("BTWedding1");
        Assert.True(Servers.Until(() => Player.FindObject("MUIMarryChooseDatePanel/list/grid/goItem6/BtOK") != null));
        GameScene.Click("goItem0/BtOK");
        Assert.True(Servers.Until(() => Player.FindObject("MUIMarryChooseDatePanel") == null));
        GameScene.Click("BTWedding1");
        Assert.True(Servers.Until(() => Player.FindObject("MUIMarryChooseDatePanel/list/grid/goItem6/BtOK") != null));
        GameScene.Click("goItem0/BtOK");
        Assert.True(Servers.UntilScreen("Wedding31")); // the date is taken now
    }

    [Fact]
    public void AFlowerRaisesThePartnersCharmAndALetterEndsTheCouple()
    {
        Couple();
        MUIPlayerDetailPanel.ShowUI(MDBFactory.Instance.mMerryPlayerDetail.XiaLvIconInfo); // as the chat's player menu opens it
        Assert.True(Servers.UntilScreen("PanelPlayerDetail40")); // charm 0
        GameScene.Click("BTSH");
        GameScene.Click("PanelSongHua/mList/grid/goItem0/BTBuy");
        Assert.True(Servers.Until(() => MDBFactory.Instance.GetItemNumsBag((int)ProtoItemEnum.ITEMBASIC.SONGHUA1) == 1));
        GameScene.Click("PanelSongHua/mList/grid/goItem0/BTSend");
        Assert.True(Servers.Until(() => MDBFactory.Instance.GetItemNumsBag((int)ProtoItemEnum.ITEMBASIC.SONGHUA1) == 0));
        GameScene.Click("PanelSongHua/ButtonClose");
        Assert.True(Servers.UntilScreen("PanelPlayerDetail41")); // the detail asked again

        UIFactory.Instance.DestoryPanel("PanelPlayerDetail");
        GameScene.Click("PanelLoveHouse");
        Assert.True(Servers.UntilScreen("0/100"));
        GameScene.Click("0BUTTON");
        GameScene.Click("PanelSongHua/mList/grid/goItem0/BTSend");
        GameScene.Click("BTOK");
        Assert.True(Servers.UntilScreen("You have no Letter"));
        GameScene.Click("PanelSongHua/mList/grid/goItem0/BTBuy");
        Assert.True(Servers.Until(() => MDBFactory.Instance.GetItemNumsBag((int)ProtoItemEnum.ITEMBASIC.XIUSHU) == 1));
        GameScene.Click("PanelSongHua/mList/grid/goItem0/BTSend");
        GameScene.Click("BTOK");
        Assert.True(Servers.Until(() => MDBFactory.Instance.mMerryPlayerDetail.XiaLvID == 0 && Player.FindObject("PanelSongHua") == null));
    }

    [Fact]
    public void AThirdPlayerSetsOutToSnatchOneSideOfACoupleAndGivesUp()
    {
        string host = Couple(), partner = UserConfig.RoleName;
        NewPlayerInTemple();
        string fight = RowOf<ProtoGameRespon.LootXiaLvInfo>("qQList", c => c.XiaLvIcon[0].Name == host, "BtFight1");
        GameScene.Click(fight);
        Assert.Contains("Lv.25", Player.Screen());
        Servers.LevelTo(25);
        ReopenTemple();
        GameScene.Click(RowOf<ProtoGameRespon.LootXiaLvInfo>("qQList", c => c.XiaLvIcon[0].Name == host, "BtFight1"));
        GameScene.Click("BTChoose0"); // the host's side: the partner holds it
        RowOf<ProtoGameRespon.LootInfo>("qQInfoList", l => l.XiaLvIcon.Name == partner, "BtFight2");
        GameScene.Click("BtCD");
        GameScene.Click("BTOK");
        Assert.True(Servers.UntilScreen("There is no cool-down to clear"));
        GameScene.Click("BtGiveUp");
        GameScene.Click("BTOK");
        RowOf<ProtoGameRespon.LootXiaLvInfo>("qQList", c => c.XiaLvIcon[0].Name == host, "BtFight1");
        Assert.Equal(0, QiangQinPanel.Instance.lootXiaLvList.XiaLvID); // snatching from no one
    }
}
