using GameServer;
using Xunit;

/// <summary>
/// Panels closed by their ButtonClose, the game frame's close and player figures, the recruited
/// heroes' reveal and the settings toggles, each on a new role.
/// </summary>
public class PanelCloseTests : IClassFixture<Servers>
{
    readonly Servers servers;

    public PanelCloseTests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
    }

    /// <summary>
    /// Every test starts here, so each runs on a role of its own; waiting for PanelGameMain makes
    /// sure later clicks find the main screen built.
    /// </summary>
    static void MainScreen()
    {
        Servers.NewRole();
        Assert.True(Servers.UntilScreen("PanelGameMain"));
    }

    string OtherPlayer()
    {
        // The account and role are made under the state's Sync lock, and the detail panel then
        // asks the server about the player just made.
        lock (servers.Server.State.Sync)
        {
            PlayerState other = servers.Server.State.CreateRole(servers.Server.State.CreateAccount(Servers.NewName(), "x", true, "test"), 1, Servers.NewName(), 0, 0, 0, 0);
            // ShowGameFrame is passed along with the detail request; the returned name is what the
            // TxtName label is matched against.
            UIFactory.ShowPanelPlayerDetail(new ProtoGameRespon.HeadIconInfo { PlayerID = other.PlayerId, Name = other.Name }, UIFactory.Instance.ShowGameFrame);
            return other.Name;
        }
    }

    [Fact]
    public void ButtonCloseRunsEachPanelsOwnClose()
    {
        MainScreen();
        UIFactory.Instance.ShowGamePanel("PanelSystemSet");
        GameScene.Click("PanelSystemSet/ButtonClose");
        Assert.Null(UIFactory.Instance.GetPanel("PanelSystemSet"));
        // NullFunction is the text another test sees for an unavailable menu; it must not show
        // after this close.
        Assert.DoesNotContain("NullFunction", Player.Screen());

        string first = OtherPlayer();
        Assert.True(Servers.UntilScreen("TxtName: " + first));
        // Closing the first detail and opening one for another player checks that the panel shows
        // the new name rather than the old one.
        GameScene.Click("PanelPlayerDetail/ButtonClose");
        string second = OtherPlayer();
        Assert.True(Servers.UntilScreen("TxtName: " + second));

        // The socket is closed before logging in as a new guest, whose first login leads to the
        // create-role panel.
        MSocketService.Instance.Close();
        Servers.GuestAccount();
        UserConfig.SelectServer((MServerInfo)MUserService.Instance.ListServerInfo[0]);
        MUserService.Instance.UserLogin();
        Assert.True(Servers.UntilScreen("PanelCreatPlayer"));
        GameScene.Click("PanelCreatPlayer/ButtonClose");
        Assert.Null(UIFactory.Instance.GetPanel("PanelCreatPlayer"));
        Assert.NotNull(Player.FindObject("PanelAccount")); // MUICreatPlayerPanel's own close
    }

    [Fact]
    public void QuittingTheActivitiesBringsBackTheMainScreenInItsFrame()
    {
        MainScreen();
        UIFactory.Instance.ShowGamePanel("PanelAdvanceList");
        GameScene.Click("BtQuit");
        Assert.Null(UIFactory.Instance.GetPanel("PanelAdvanceList"));
        Assert.NotNull(Player.FindObject("PanelGameFrame/BTChat"));
        Assert.NotNull(Player.FindObject("PanelGameMain"));
    }

    [Fact]
    public void TheFrameShowsThePlayersFiguresAndABuysNewGold()
    {
        MainScreen();
        // The frame is read once and matched as "label: value" text; the figures are a new role's
        // starting values.
        string frame = Player.Screen();
        Assert.Contains("lableTitle: " + UserConfig.RoleName, frame);
        Assert.Contains("Level: 1", frame);
        Assert.Contains("VIP: 0", frame);
        Assert.Contains("Gold: 300", frame);
        Assert.Contains("Silver: 20000", frame);
        Assert.Contains("Energy: 60/60", frame);
        UIFactory.Instance.ShowGamePanel("PanelShop");
        Assert.True(Servers.Until(() => Player.FindObject("VipShop/listItem/grid/goItem0/ButtonBuy") != null));
        // VIP shop row 0 costs 80 gold, so the frame's Gold label must go from 300 to 220.
        GameScene.Click("VipShop/listItem/grid/goItem0/ButtonBuy");
        Assert.True(Servers.UntilScreen("Gold: 220"));
    }

    [Fact]
    public void TheRevealShowsEachRecruitedHeroAndRecruitsAgainOnceASecond()
    {
        MainScreen();
        UIFactory.Instance.ShowGamePanel("PanelShop");
        Assert.True(Servers.UntilScreen("GoldPriceSpec: 2600"));
        // The count before recruiting is the index where the new hero lands in XiaKeList.
        int heroes = MDBFactory.Instance.BagXiake.XiaKeList.Length;
        GameScene.Click("1BuyXiake");
        Assert.True(Servers.UntilScreen("PanelRoleView"));
        int got = MDBFactory.Instance.BagXiake.XiaKeList[heroes].IDXiake;
        Assert.Contains("roleName: " + MDBFactory.Instance.GetXiakeInfo(got).NameQualityShow, Player.Screen());
        Assert.Null(Player.FindObject("ButtonRoleViewNext")); // one hero

        GameScene.Click("ButtonRoleViewContinue");
        GameScene.Click("ButtonRoleViewContinue"); // within a second: refused
        // Two Continue clicks give one more recruit only: heroes + 2 counts the first recruit plus
        // one.
        Assert.True(Servers.Until(() => MDBFactory.Instance.BagXiake.XiaKeList.Length == heroes + 2));
        // Thirty more frames give a late second recruit time to show up, and the count must still
        // be heroes + 2.
        GameScene.Frames(30);
        Assert.Equal(heroes + 2, MDBFactory.Instance.BagXiake.XiaKeList.Length);
        GameScene.Click("ButtonRoleViewOk");
        Assert.Null(UIFactory.Instance.GetPanel("PanelRoleView"));

        UIFactory.Instance.ShowXiakeView(new[] { 104, 105 }, null, 4); // a ten-draw's heroes, one after another
        Assert.True(Servers.UntilScreen("roleName: " + MDBFactory.Instance.GetXiakeInfo(104).NameQualityShow));
        Assert.Equal("2600", Player.FindObject("goGold/lableNums").GetComponent<UILabel>().text); // the ten-draw's price
        GameScene.Click("ButtonRoleViewNext");
        Assert.Contains("roleName: " + MDBFactory.Instance.GetXiakeInfo(105).NameQualityShow, Player.Screen());
        // Hero 105 is the last of the two, so no Next button remains.
        Assert.Null(Player.FindObject("ButtonRoleViewNext"));
    }

    [Fact]
    public void TheFirstClickOnASettingsToggleSwitchesIt()
    {
        MainScreen();
        UIFactory.Instance.ShowGamePanel("PanelSystemSet");
        GameScene.Click("toggleEffect");
        Assert.False(PublicDataManager.openSkillEffect);
        GameScene.Click("PanelSystemSet/ButtonClose");

        UIFactory.Instance.ShowGamePanel("PanelSystemSet"); // opened again with effects off: its Start changes nothing
        // One frame lets the reopened panel's Start run before the toggle's state is read.
        GameScene.Frames();
        Assert.Contains("toggleEffect [ ]", Player.Screen());
        Assert.False(PublicDataManager.openSkillEffect);
        GameScene.Click("toggleEffect");
        Assert.Contains("toggleEffect [x]", Player.Screen());
        Assert.True(PublicDataManager.openSkillEffect);
        // Switching the toggle also stores the choice in MPrefs under IsShowEffect.
        Assert.True(MPrefs.GetBool("IsShowEffect", false));
    }
}
