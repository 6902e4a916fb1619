/*
 * Plays chat, friends, mail and gang as several roles of one server that take turns on one client.
 * Role makes a fresh role and returns its account, password and name; LoginAs later logs one of
 * those roles back in. Leave runs before every switch, closing leftover panels and the socket so
 * the next role starts on a new connection. A message, friendship or gang change made by one role
 * is then checked on another role's screens. NewGang writes a gang into the server's state under
 * its lock, and LoginAs then brings it to the client.
 */
using System.Linq;
using GameServer;
using Xunit;

/// <summary>
/// Chat, friends, mail and gang, opened from the game frame's menu and played by two or three
/// roles of one server, one after another on the same client.
/// </summary>
public class ChatFriendMailAndGangTests : IClassFixture<Servers>
{
    /// <summary>
    /// Used by NewGang to reach the server's state.
    /// </summary>
    readonly Servers servers;

    public ChatFriendMailAndGangTests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
    }

    /// <summary>A new role on the main screen; its account and name.</summary>
    static string[] Role()
    {
        // Closing first gives each new role its own connection.
        Leave();
        Servers.NewRole();
        Assert.True(Servers.UntilScreen("BTFriend"));
        // Read after NewRole, so they describe the role just made.
        return new[] { UserConfig.UserName, UserConfig.UserPwd, UserConfig.RoleName };
    }

    /// <summary>Closes the open panels and the socket.</summary>
    static void Leave()
    {
        foreach (string panel in new[] { "PanelAlertMenu", "PanelNewMail", "PaneChatList", "PanelFriendList", "PanelServerList", "PanelGangMember", "PanelGangSH" }) UIFactory.Instance.DestoryPanel(panel);
        MSocketService.Instance.Close();
    }

    /// <summary>Logs another role in on a new socket.</summary>
    static void LoginAs(string[] role)
    {
        Leave();
        bool listed = false;
        // The credentials login fills the server list asynchronously; the callback sets the flag
        // the next line waits on.
        MUserService.Instance.UserLogin(role[0], role[1], () => listed = true);
        Assert.True(Servers.Until(() => listed));
        // Picks the first listed server.
        UserConfig.SelectServer((MServerInfo)MUserService.Instance.ListServerInfo[0]);
        // The old PlayerInfo reference is kept to tell when new data replaces it.
        ProtoGameRespon.MPlayerInfo before = MDBFactory.Instance.PlayerInfo;
        MUserService.Instance.UserLogin();
        // Waits for both a live connection and the expected role name, so an earlier role's state
        // is not mistaken for this one.
        Assert.True(Servers.Until(() => MSocketService.Instance.IsConnected && UserConfig.RoleName == role[2]));
        // The result is not asserted, so this wait may time out without failing the test.
        Servers.Until(() => MDBFactory.Instance.PlayerInfo != before, 300); // the player data (1005) is not asked again after a gang confirmation
        Assert.True(Servers.UntilScreen("BTFriend"));
    }

    static void Say(string text)
    {
        UIInput input = Player.FindObject("inputMsg").GetComponent<UIInput>();
        input.value = text;
        GameScene.Click("SendChat");
        Assert.True(Servers.Until(() => input.value == "")); // the reply clears the input
    }

    [Fact]
    public void AChatMessageIsListedForAnotherPlayerWhoAnswersPrivately()
    {
        // Role is called twice, so b is the role left logged in.
        string[] a = Role(), b = Role();
        GameScene.Click("BTChat");
        Assert.True(Servers.UntilScreen("PaneChatList"));
        GameScene.Click("SendChat");
        Assert.True(Servers.UntilScreen("InputNull")); // an empty message is not sent
        Say("hello from b");
        Say("and again");
        Assert.True(Servers.UntilScreen("and again"));

        LoginAs(a);
        GameScene.Click("BTChat");
        Assert.True(Servers.UntilScreen("and again"));
        Assert.Contains("hello from b", Player.Screen());
        // The sender's name is listed with the messages.
        Assert.Contains(b[2], Player.Screen());
        GameScene.Click("goItem0/Player"); // the sender's menu: private chat
        GameScene.Click("PanelAlertMenu/listMenu/grid/goItem1");
        // Choosing private chat fills the target with the sender's name.
        Assert.Equal(b[2], Player.FindObject("inputTarget").GetComponent<UILabel>().text);
        Say("hi b, privately");

        LoginAs(b);
        GameScene.Click("BTChat");
        // The private-messages tab, where b finds a's reply.
        GameScene.Click("2ChatFriends");
        Assert.True(Servers.UntilScreen("hi b, privately"));
    }

    [Fact]
    public void FriendsAreInvitedGiftedAndDeletedAndTheGiftIsTaken()
    {
        // c is left logged in, so a and b appear among its suggestions.
        string[] a = Role(), b = Role(), c = Role();
        GameScene.Click("BTFriend");
        Assert.True(Servers.UntilScreen("StartInvation"));
        Assert.Contains("[ffffff]" + a[2], Player.Screen());
        Assert.Contains("[ffffff]" + b[2], Player.Screen());
        // The number of suggested players, which becomes the friend count once all are invited; it
        // depends on how many roles the server holds by now.
        int n = Player.FindObject("Suggest").GetComponent<MUIFriendsList>().listFriends.listItem.Count;
        GameScene.Click("Suggest/StartAllInvation");
        GameScene.Click("Friends/Refrensh");
        // n friends out of at most 50.
        Assert.True(Servers.UntilScreen(n + "/50"));
        GameScene.Click("Friends/SendAllGifts");
        Assert.True(Servers.UntilScreen("Sent a gift to " + n + " friend(s)"));
        GameScene.Click("Friends/SendAllGifts");
        // A second round of gifts on the same day is refused.
        Assert.True(Servers.UntilScreen("You already sent a gift to every friend today"));
        GameScene.Click("Friends/listFriends/grid/goItem0/StartOperation");
        GameScene.Click("PanelAlertMenu/listMenu/grid/goItem1"); // delete
        // Deleting one friend leaves n − 1.
        Assert.True(Servers.UntilScreen((n - 1) + "/50"));

        LoginAs(a);
        GameScene.Click("BTFriend");
        Assert.True(Servers.UntilScreen("GetGifts"));
        // a sees c's gift, with c's name in green.
        Assert.Contains(Txt.GetGreenTxt(c[2]), Player.Screen());
        GameScene.Click("Gifts/listFriends/grid/goItem0/buttonGet/GetGifts");
        Assert.True(Servers.UntilScreen("Collected 1 gift(s): energy +2"));
    }

    [Fact]
    public void TheFriendsMenuOpensTheMailWriterForTheFriend()
    {
        Role();
        // The second role is the one left logged in.
        Role();
        GameScene.Click("BTFriend");
        Assert.True(Servers.UntilScreen("StartInvation"));
        GameScene.Click("Suggest/listFriends/grid/goItem0/buttonInvation/StartInvation");
        // Confirms the invite.
        GameScene.Click("BTOK");
        GameScene.Click("Friends/Refrensh");
        Assert.True(Servers.UntilScreen("1/50"));
        GameScene.Click("Friends/listFriends/grid/goItem0/StartOperation");
        GameScene.Click("PanelAlertMenu/listMenu/grid/goItem0"); // mail
        Assert.True(Servers.UntilScreen("PanelNewMail"));
        string target = Player.FindObject("inputTarget").GetComponent<UIInput>().value;
        // The writer's target is a non-empty name contained in the friend row's label.
        Assert.NotEmpty(target);
        Assert.Contains(target, Player.FindObject("Friends/listFriends/grid/goItem0/lableName").GetComponent<UILabel>().text);
    }

    static MGangMemberItem MemberRow(string name)
    {
        // First throws if no row carries the given name.
        GameScene.Frames(2); // the rows' Start wires their buttons
        return Player.FindObject("PanelGangMember").GetComponent<MUIGangMemberTab>().MyList.listItem.Cast<MGangMemberItem>().First(m => m.MyGangMemberInfo.Name == name);
    }

    /// <summary>
    /// No code sends the gang's create and join requests, so the gang is made in the stand-in's
    /// state: the role made last leads it, the two named join with their titles (0: asks to join).
    /// </summary>
    void NewGang(string second, int secondTitle, string third, int thirdTitle)
    {
        // The gang leader is whichever role is logged in.
        ServerState st = servers.Server.State;
        // Held while the gang and its memberships are written.
        lock (st.Sync)
        {
            PlayerState leader = st.FindPlayer(UserConfig.RoleID);
            // Ids start at 900 and grow with the number of gangs, so each gang in the shared state
            // gets a new id; the name comes from the leader's id.
            Gang g = new Gang { Id = 900 + st.Gangs.Count, ServerId = leader.ServerId, Name = "Gang" + leader.PlayerId };
            st.Gangs[g.Id] = g;
            // Title 1 is given to the leader.
            st.JoinGang(g, leader, 1);
            foreach (var m in new[] { (second, secondTitle), (third, thirdTitle) })
            {
                PlayerState member = st.FindPlayerByName(g.ServerId, m.Item1);
                // Title 0 only queues the player as an applicant; any other title joins the player
                // directly.
                if (m.Item2 == 0) g.Applicants.Add(member.PlayerId);
                else st.JoinGang(g, member, m.Item2);
            }
        }
    }

    [Fact]
    public void TheGangLeaderTakesInPromotesAndKicksAndAMemberQuitsToTheMainScreen()
    {
        // a is made last, so it leads; b joins with title 3 and c only asks to join.
        string[] c = Role(), b = Role(), a = Role();
        NewGang(b[2], 3, c[2], 0);
        LoginAs(a);
        GameScene.Click("BTGangSH");
        Assert.True(Servers.UntilScreen("TxtName: " + c[2]));
        GameScene.Click("goItem0/BTYes");
        Assert.True(Servers.UntilScreen(c[2] + " joined the gang"));
        GameScene.Click("BTGangMember");
        // Leader, b and the newly taken-in c.
        Assert.True(Servers.UntilScreen("3/20"));
        UICamera.Click(MemberRow(c[2]).BTGangWu);
        GameScene.Click("PanelAlertMenu/listMenu/grid/goItem1"); // vice leader
        GameScene.Click("BTOK");
        // Title 2 after the vice-leader choice.
        Assert.True(Servers.Until(() => MemberRow(c[2]).MyGangMemberInfo.GangTitleID == 2));
        UICamera.Click(MemberRow(c[2]).BTGangWu);
        GameScene.Click("PanelAlertMenu/listMenu/grid/goItem3"); // kick
        GameScene.Click("BTOK");
        // Kicking c leaves two members.
        Assert.True(Servers.UntilScreen("2/20"));

        LoginAs(b);
        GameScene.Click("BTGangSH");
        Assert.True(Servers.UntilScreen("Only the leader and vice leaders see the join requests")); // a member may not
        GameScene.Click("BTGangMember");
        Assert.True(Servers.UntilScreen("TxtName: " + b[2]));
        UICamera.Click(MemberRow(b[2]).BTGangWu);
        GameScene.Click("PanelAlertMenu/listMenu/grid/goItem0"); // quit
        GameScene.Click("BTOK");
        // Quitting clears the gang id and shows the leave message.
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.GangID == 0 && Player.Screen().Contains("You left")));
        // The member is sent back to the main screen.
        Assert.True(UIFactory.Instance.GetPanel("PanelGameMain").gameObject.activeInHierarchy);
        Assert.Null(UIFactory.Instance.GetPanel("PanelGangMember"));
    }

    [Fact]
    public void TheLeaderDemotesAndHandsOverAndTheNewLeaderDisbandsTheGang()
    {
        string[] c = Role(), b = Role(), a = Role();
        // b joins as title 2 and c as title 3.
        NewGang(b[2], 2, c[2], 3);
        LoginAs(a);
        GameScene.Click("BTGangMember");
        Assert.True(Servers.UntilScreen("3/20"));
        UICamera.Click(MemberRow(b[2]).BTGangWu);
        GameScene.Click("PanelAlertMenu/listMenu/grid/goItem2"); // back to member
        GameScene.Click("BTOK");
        // Title 3 after the demotion.
        Assert.True(Servers.Until(() => MemberRow(b[2]).MyGangMemberInfo.GangTitleID == 3));
        UICamera.Click(MemberRow(c[2]).BTGangWu);
        GameScene.Click("PanelAlertMenu/listMenu/grid/goItem2"); // hand the lead over
        GameScene.Click("BTOK");
        Assert.True(Servers.UntilScreen(c[2] + " now leads the gang"));
        // a no longer leads once the lead is handed over.
        Assert.False(MDBFactory.Instance.IsGangBoss);

        LoginAs(c);
        GameScene.Click("BTGangMember");
        Assert.True(Servers.UntilScreen("TxtName: " + c[2]));
        UICamera.Click(MemberRow(c[2]).BTGangWu);
        GameScene.Click("PanelAlertMenu/listMenu/grid/goItem0"); // disband
        GameScene.Click("BTOK");
        // Disbanding clears the gang id and closes the member panel.
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.GangID == 0 && UIFactory.Instance.GetPanel("PanelGangMember") == null));
        Assert.True(UIFactory.Instance.GetPanel("PanelGameMain").gameObject.activeInHierarchy);

        LoginAs(b);
        GameScene.Click("BTGangMember");
        // b, still a member when the gang was disbanded, now belongs to none.
        Assert.True(Servers.UntilScreen("You are not in a gang"));
    }
}
