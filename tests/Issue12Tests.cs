using UnityEngine;
using Xunit;

public class Issue12Tests : IClassFixture<Servers>
{
    readonly Servers servers;

    public Issue12Tests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
    }

    static string LevelList()
    {
        return Player.FindObject("PanelLevelList").GetComponent<MUILevelListPanel>().listLevel.listItem.Count + ":" + Player.Screen();
    }

    /// <summary>
    /// The map's building opens the chapter's stages; a won fight comes back to the list with the
    /// next stage open and the silver given; a difficulty not yet open is refused; a sweep of all
    /// attempts leaves none and the refresh buys them back.
    /// </summary>
    [Fact]
    public void StagesAreFoughtSweptAndRefreshedFromTheLevelList()
    {
        Servers.NewRole();
        Assert.True(Servers.Until(() => Player.FindObject("PanelLevelList") != null));
        GameScene.Click("PanelLevelList");
        Assert.True(Servers.UntilScreen("1-1"));
        int money = MDBFactory.Instance.PlayerInfo.Money;

        GameScene.Click("goItem0");
        GameScene.Click("ButtonStart0");
        Assert.True(Servers.UntilScreen("1-2"));
        Assert.Equal(money + 100, MDBFactory.Instance.PlayerInfo.Money);

        GameScene.Click("goItem0");
        GameScene.Click("ButtonStart2");
        Assert.True(Servers.UntilScreen("This difficulty is not open"));

        GameScene.Click("goItem0");
        GameScene.Click("ButtonFinish0");
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.Money == money + 500));
        GameScene.Click("goItem0");
        Assert.Equal("0", Player.FindObject("lableNumsLevel").GetComponent<UILabel>().text);
        int gold = MDBFactory.Instance.PlayerInfo.Gold;
        GameScene.Click("ButtonRfresh");
        Assert.True(Servers.Until(() => Player.FindObject("lableNumsLevel").GetComponent<UILabel>().text == "5"));
        Assert.Equal(gold - 20, MDBFactory.Instance.PlayerInfo.Gold);
    }
}
