using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;
using Xunit;

public class NetworkTests : IClassFixture<Servers>
{
    readonly Servers servers;

    public NetworkTests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
    }

    /// <summary>
    /// Guest account, login with its server list, a wrong password, a role made over HTTP, then
    /// the socket login (1001) and the player data (1005) in the store.
    /// </summary>
    [Fact]
    public void TheSessionRunsFromAGuestAccountToThePlayerDataInTheStore()
    {
        Servers.GuestAccount();
        string user = UserConfig.UserName, pwd = UserConfig.UserPwd;

        bool listed = false;
        MUserService.Instance.UserLogin(user, "wrong" + pwd, () => listed = true);
        Assert.True(Servers.UntilScreen("password"));
        Assert.False(listed);

        MUserService.Instance.UserLogin(user, pwd, () => listed = true);
        Assert.True(Servers.Until(() => listed));
        Assert.Equal(2, MUserService.Instance.ListServerInfo.Count);

        UserConfig.SelectServer((MServerInfo)MUserService.Instance.ListServerInfo[0]);
        MUserService.Instance.UserLogin();
        Assert.True(Servers.UntilScreen("PanelCreatPlayer"));
        GameScene.Click("CreatPlayer");
        Assert.True(Servers.UntilScreen("InputNull")); // an empty name is refused by the panel
        Player.FindObject("inputName").GetComponent<UIInput>().value = Servers.NewName();
        GameScene.Click("CreatPlayer");

        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo != null && MDBFactory.Instance.BagXiake != null));
        Assert.True(UserConfig.RoleID > 0);
        Assert.Equal(300, MDBFactory.Instance.PlayerInfo.Gold);
    }

    /// <summary>
    /// A chat message goes out on the socket and, after a new socket login, comes back in the
    /// channel's list with its sender.
    /// </summary>
    [Fact]
    public void AChatMessageIsSentAndListedBack()
    {
        Servers.NewRole();
        bool sent = false, listed = false;
        ChatSendRequest send = new ChatSendRequest { chatSend = ChatInfo.CreatInfo(0, "hello from the test", 0, "World") };
        send.ProtoCMD = (int)ProtoErrorCode.ServerCommand.CHAT_SEND;
        MSocketService.Instance.SendProBuf(send, r => sent = true);
        Assert.True(Servers.Until(() => sent));

        MSocketService.Instance.Close();
        ProtoGameRespon.MPlayerInfo before = MDBFactory.Instance.PlayerInfo;
        MUserService.Instance.PlayerLogin();
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo != before));
        MSocketService.Instance.SendChatListRequest(0, r => listed = true);
        Assert.True(Servers.Until(() => listed));

        Assert.Contains(MDBFactory.Instance.listChatRespon.GetChatList(0).Cast<ChatInfo>(), c => c.Content == "hello from the test" && c.SenderName == UserConfig.RoleName);
    }
}
