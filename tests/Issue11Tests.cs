using System.Linq;
using Xunit;

/// <summary>
/// The marriage system (J27) with two players on one stand-in server: the matchmaker temple opened
/// from the main screen, an entry published by one player and joined by the other.
/// </summary>
public class Issue11Tests : IClassFixture<Servers>
{
    readonly Servers servers;

    public Issue11Tests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
    }

    /// <summary>A new player on a fresh client, with the temple opened by the main screen's 11BTXQ.</summary>
    string NewPlayerInTemple()
    {
        GameScene.Start();
        servers.PointGameHere();
        Servers.NewRole();
        Assert.True(Servers.UntilScreen("11BTXQ"));
        GameScene.Click("11BTXQ");
        Assert.True(Servers.UntilScreen("PanelMatchmakerTemple"));
        return UserConfig.RoleName;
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

    [Fact]
    public void ACourtshipNeedsLevel20AndIsJoinedFromTheCourtshipList()
    {
        string host = NewPlayerInTemple();
        GameScene.Click("0BUTTON");
        GameScene.Click("BTzq");
        Assert.Contains("Lv.20", Player.Screen());
        MUIMarryType2Panel.ShowUI(2, false); // what BTzq does at level 20
        GameScene.Click("checks0");
        GameScene.Click("BTok");
        Assert.True(Servers.Until(() => Player.FindObject("ListZhaoQin/grid/goItem0/Drop") != null));

        NewPlayerInTemple();
        Assert.True(Servers.Until(() => Player.FindObject("ListZhaoQin/grid/goItem0/GoIn") != null));
        GameScene.Click("ListZhaoQin/grid/goItem0/GoIn");
        GameScene.Click("BTOK");
        Assert.True(Servers.UntilScreen("PanelZQZD"));
        Assert.True(Servers.Until(() => Player.FindObject("PanelZQZD").GetComponent<MUIZQZDPanel>().mHostDetail != null));
        Assert.Equal(host, Player.FindObject("PanelZQZD").GetComponent<MUIZQZDPanel>().mHostDetail.IconInfo.Name);
    }

    [Fact]
    public void TheServersCouplesAreListedOnTheCouplesTab()
    {
        GameScene.Start();
        servers.PointGameHere();
        Servers.NewRole();
        GameServer.ServerState st = servers.Server.State;
        GameServer.PlayerState me, partner;
        lock (st.Sync)
        {
            // No request the client sends forms a couple; the server state is given one.
            me = st.Players.Values.Single(p => p.Name == UserConfig.RoleName);
            partner = st.CreateRole(st.CreateAccount("i11partner", "pw", false, null), me.ServerId, "I11Partner", 1, 0, 0, 0);
            me.XiaLvId = partner.PlayerId;
            partner.XiaLvId = me.PlayerId;
        }
        Assert.True(Servers.UntilScreen("11BTXQ"));
        GameScene.Click("11BTXQ");
        Assert.True(Servers.Until(() => Player.FindObject("ListXiaLv/grid/goItem0") != null));
        Assert.Contains("I11Partner", Player.Screen());
    }
}
