/*
 * Drives the game client's panels against a running server. The constructor gives each test a new
 * role on the main screen, and each test then opens a panel, clicks named objects and polls with
 * Servers.Until or UntilScreen until the expected label, message or object shows up. xUnit builds
 * one Servers instance for the whole class, so roles that tests create straight in its state stay
 * there for later tests. Only the photo file is removed afterwards. Open, Text and Challenge wrap
 * the lookups the tests repeat.
 */
using System.IO;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Achievements, arena, full-server rankings, player details, notices and help, gift codes and settings, each opened as
/// a main-map building opens it (UIFactory.ShowGamePanel) on a new role; the intro as a new character's start opens it.
/// </summary>
public class AchievementArenaAndInfoTests : IClassFixture<Servers>
{
    readonly Servers servers;

    /// <summary>
    /// xUnit makes a new instance of the class for each Fact, so this setup, including the new
    /// role, runs before every test.
    /// </summary>
    public AchievementArenaAndInfoTests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
        Servers.NewRole();
        Assert.True(Servers.UntilScreen("PanelGameMain"));
    }

    /// <summary>
    /// Uses the same ShowGamePanel call a main-map building uses, then calls GameScene.Frames
    /// before the test's next lookup.
    /// </summary>
    static void Open(string panel)
    {
        UIFactory.Instance.ShowGamePanel(panel);
        GameScene.Frames();
    }

    /// <summary>
    /// A missing object or label throws here instead of giving null, so the tests that poll first
    /// check with FindObject that the object exists.
    /// </summary>
    static string Text(string name)
    {
        return Player.FindObject(name).GetComponent<UILabel>().text;
    }

    [Fact]
    public void AnAchievementReachedIsTakenOnceAndOneNotReachedHasNoButton()
    {
        Open("PanelAchivie");
        Assert.True(Servers.UntilScreen("AchiveTitle1"));
        GameScene.Click("AchiveTitle0");
        Assert.True(Servers.UntilScreen("Have 2 friends"));
        Assert.Equal("[ff3300]0/2[-]", Text("Achive1/lableProgress")); // two friends: not reached, no button
        GameScene.Click("Achive0/BTGet");                              // two heroes: reached, listed first

        // The reward message alone does not prove the claim was taken once, so the next line also
        // waits until no BTGet button is left anywhere.
        Assert.True(Servers.UntilScreen("Achievement reward: Energy pill x2"));
        Assert.True(Servers.Until(() => Player.FindObject("BTGet") == null));
        Assert.Equal("[99FF66]2/2[-]", Text("Achive1/lableProgress"));
    }

    [Fact]
    public void AGiftCodeGivesItsGoldOnceAndAnEmptyOrUsedCodeGivesNothing()
    {
        // The gold is read before the panel opens, so the +100 checks below measure only the gift
        // code.
        int gold = MDBFactory.Instance.PlayerInfo.Gold;
        Open("PanelSystemSet");
        GameScene.Click("5Rewards");
        // The first press comes with the input still empty and must show InputNull.
        GameScene.Click("BTOperation");
        Assert.True(Servers.UntilScreen("InputNull"));
        Player.FindObject("inputTxt").GetComponent<UIInput>().value = "welcome";
        GameScene.Click("BTOperation");
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.Gold == gold + 100));
        // The same "welcome" text is still in the input, so this press tries the code a second
        // time. The gold must then stay at gold + 100.
        GameScene.Click("BTOperation");

        Assert.True(Servers.UntilScreen("already used"));
        Assert.Equal(gold + 100, MDBFactory.Instance.PlayerInfo.Gold);
    }

    static void Challenge(string name)
    {
        // Rows without pInfo are skipped. If no row has that name, Find returns null and the next
        // line throws, which fails the test. The result of UICamera.Click is asserted so that a
        // click that reaches nothing also fails.
        MPVPPlayerItem row = System.Array.Find(Object.FindObjectsOfType<MPVPPlayerItem>(), r => r.pInfo != null && r.pInfo.PlayerName == name);
        Assert.True(UICamera.Click(row.StartOption[0].gameObject));
    }

    [Fact]
    public void TheArenaFightWinsAPlaceAboveAndAPlaceBelowCannotBeChallenged()
    {
        Open("PanelArenaList");
        Assert.True(Servers.UntilScreen("Guard 5"));
        // The rank is read before the fight. A win must move it up by one, for example from 10 to
        // 9.
        int rank = int.Parse(Text("lableIndex"));
        Challenge("Guard 5"); // the lowest guard, power 60
        Assert.True(Servers.UntilScreen("Won against Guard 5"));
        Open("PanelArenaTop10");
        // The arena list is opened again, after another panel, before polling for rank - 1.
        Open("PanelArenaList");
        Assert.True(Servers.Until(() => Text("lableIndex") == (rank - 1).ToString()));

        Challenge("Guard 5"); // now below
        Assert.True(Servers.UntilScreen("You can only challenge players ranked above you"));
    }

    [Fact]
    public void ARaceAttemptIsSpentOnAFightAndOnlyThreeMoreCanBeBought()
    {
        Open("PanelRaceList");
        Assert.True(Servers.UntilScreen("Challenger 3"));
        // The row is selected by sending OnClick to it directly, and the fight is then started
        // from StartArenaNew.
        System.Array.Find(Object.FindObjectsOfType<MPVPPlayerItem>(), r => r.pInfo.PlayerName == "Challenger 3").SendMessage("OnClick");
        GameScene.Click("StartArenaNew");
        Assert.True(Servers.UntilScreen("Won against Challenger 3: score 1030"));
        // There are four buy attempts against a limit of three, so the last one must be refused
        // with the message checked below.
        for (int i = 0; i < 4; i++)
        {
            GameScene.Click("TimesLeftAdd");
            GameScene.Click("BTUse");
            // The wait's result is not asserted, because after a refused purchase BTUse is not
            // required to go away.
            Servers.Until(() => Player.FindObject("BTUse") == null, 300);
        }

        Assert.True(Servers.UntilScreen("No more race attempts can be bought today"));
        // The attempt count is expected to read 7 followed by a colour tag.
        Assert.True(Servers.Until(() => Text("lableTimesLeft").Contains("7[")));
    }

    [Fact]
    public void AnotherPlayersDetailsShowTheirPhotoAndAReportIsTakenOnce()
    {
        PlayerState other;
        // The second role is made directly in the server's state while holding its Sync lock,
        // instead of through a second client.
        lock (servers.Server.State.Sync)
        {
            other = servers.Server.State.CreateRole(servers.Server.State.CreateAccount(Servers.NewName(), "x", true, "test"), 1, Servers.NewName(), 0, 0, 0, 0);
        }
        // The photo is a one-byte file named after the player id under the server's icon folder.
        // The finally block removes it so later tests do not find it.
        string photo = Path.Combine(servers.Server.WwwRoot, "icon", other.PlayerId + "_1_0.jpg");
        Directory.CreateDirectory(Path.GetDirectoryName(photo));
        File.WriteAllBytes(photo, new byte[] { 1 });
        try
        {
            UIFactory.ShowPanelPlayerDetail(new ProtoGameRespon.HeadIconInfo { PlayerID = other.PlayerId, Name = other.Name }, UIFactory.Instance.ShowGameFrame);
            Assert.True(Servers.Until(() => Player.FindObject("BTTS") != null && Text("TxtName") == other.Name));
            GameScene.Click("BTTS");
            Assert.True(Servers.UntilScreen(other.Name + " reported"));
            // A second report of the same player must be refused.
            GameScene.Click("BTTS");
            Assert.True(Servers.UntilScreen("You have already reported " + other.Name));
        }
        finally
        {
            File.Delete(photo);
        }
    }

    [Fact]
    public void TheFullServerLevelRankingPutsAPlayerOfAnotherServerFirst()
    {
        PlayerState other;
        lock (servers.Server.State.Sync)
        {
            // The second argument is 2 here and 1 in the details test. Level 99 is what should put
            // this role in RankRow0, and RankRow1 must still exist, so the list holds at least two
            // rows.
            other = servers.Server.State.CreateRole(servers.Server.State.CreateAccount(Servers.NewName(), "x", true, "test"), 2, Servers.NewName(), 0, 0, 0, 0);
            other.MainHero.Level = 99;
        }
        Open("PanelRankListFullSever");
        GameScene.Click("2Rank");
        Assert.True(Servers.Until(() => Player.FindObject("RankRow0") != null && Text("RankRow0/lablePlayerName") == other.Name));
        Assert.Equal("Lv.99", Text("RankRow0/lablePlayerLevel"));
        Assert.NotNull(Player.FindObject("RankRow1"));
    }

    [Fact]
    public void ATapShowsTheIntrosCaptionWholeAndTheIntroCallsBackAtItsEnd()
    {
        bool ended = false;
        // The callback only sets a flag, which the test then waits on to see that the intro
        // reached its end.
        UIFactory.Instance.StartAnimation(() => ended = true);
        MUIStartAnimationPanel intro = Player.FindObject("PanelStartAnimation").GetComponent<MUIStartAnimationPanel>();
        Assert.True(Servers.Until(() => intro.Stage == "Txt"));
        GameScene.Click("PanelStartAnimation/ButtonNext");
        // The stage is checked right after the tap, with no waiting, and the first caption must
        // already be whole, after its five leading spaces.
        Assert.Equal("TxtDelay", intro.Stage);
        Assert.Equal("     " + Txt.GetString(intro.MyDesList[0]), intro.MyLableList[0].text);

        Assert.True(Servers.Until(() => ended));
        Assert.Null(Player.FindObject("PanelStartAnimation"));
    }

    [Fact]
    public void TheNoticeListsTheServersNoticesHelpHasItsRowsAndTheAgreementNeedsItsTick()
    {
        Open("PanelSystemSet");
        GameScene.Click("4Notice");
        Assert.True(Servers.UntilScreen("Welcome, " + UserConfig.RoleName));
        Assert.Equal("Gift codes", Text("Notice1/title"));

        Open("PanelHelp");
        Assert.True(Servers.UntilScreen("HelpInfo1")); // HelpRows rows
        GameScene.Click("PanelReadme"); // the map's building
        Assert.True(Servers.UntilScreen("Readme text 0")); // db/readme.db, entry IDReadme 0
        Open("PanelStatement");
        GameScene.Click("BTEnter");
        // Entering without the tick shows the tip and leaves IsShowStatement true. Only after
        // toggleAgree does entering clear it.
        Assert.True(Servers.UntilScreen("PanelStatementTip"));
        Assert.True(UserConfig.IsShowStatement);
        GameScene.Click("toggleAgree");
        GameScene.Click("BTEnter");
        Assert.False(UserConfig.IsShowStatement);
    }

    [Fact]
    public void SettingsTogglesAreKeptAndItsButtonsOpenTheirPanels()
    {
        Open("PanelSystemSet");
        GameScene.Click("toggleMusic");
        GameScene.Click("toggleSound");
        Assert.False(UserConfig.IsMusic);
        // GetBool is called with true as its default, so false here means the sound toggle saved
        // its value.
        Assert.False(MPrefs.GetBool("Sound", true));
        GameScene.Click("8BTAbout");
        Assert.True(Servers.UntilScreen("PanelTextInfo"));
        GameScene.Click("5Rewards");
        Assert.True(Servers.UntilScreen("PanelExchangeRewards"));
    }
}
