using System;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The stand-in servers, started in-process on free loopback ports for one test class, and the
/// steps a test takes through the game's own start code.
/// </summary>
public class Servers : IDisposable
{
    public readonly StandInServer Server = new StandInServer(null);
    static int names;

    public Servers()
    {
        Server.Start(0, 0);
    }

    public void Dispose()
    {
        Server.Stop();
    }

    /// <summary>
    /// Points the game at the stand-ins, as server.txt does for a normal start.
    /// </summary>
    public void PointGameHere()
    {
        MUrl.SetLocalHost("127.0.0.1", Server.HttpPort, Server.SocketPort);
        MSysUpdate.FirstURL = MUrl.UpdateIP;
    }

    public static string NewName()
    {
        return "Hero" + (++names) + DateTime.Now.Ticks % 10000;
    }

    /// <summary>
    /// Steps frames (with real time for the network) until the screen shows the text.
    /// </summary>
    public static bool Until(Func<bool> condition, int frames = 3000)
    {
        for (int i = 0; i < frames && !condition(); i++)
        {
            EngineHost.Step(1f / 30f);
            System.Threading.Thread.Sleep(1);
        }
        return condition();
    }

    public static bool UntilScreen(string text, int frames = 3000)
    {
        return Until(() => Player.Screen().Contains(text), frames);
    }

    /// <summary>
    /// Raises the player's hero to level by play: experience scrolls bought one at a time in the
    /// bag and used there (a stack of two asks the count); the bag closes after.
    /// </summary>
    public static void LevelTo(int level)
    {
        GameScene.Click("PanelBagToolsList");
        while (MDBFactory.PlayerLevel < level)
        {
            int have = MDBFactory.Instance.GetItemNumsBag(708);
            Assert.True(Until(() => ScrollRow() != null));
            GameScene.Click(ScrollRow() + "/ButtonBuy");
            Assert.True(Until(() => MDBFactory.Instance.GetItemNumsBag(708) == have + 1));
            GameScene.Click(ScrollRow() + "/ButtonUse");
            Player.FindObject("inputTxt").GetComponent<UIInput>().value = "1";
            GameScene.Click("BTOperation");
            Assert.True(Until(() => MDBFactory.Instance.GetItemNumsBag(708) == have));
        }
        UIFactory.Instance.DestoryPanel("PanelBagToolsList");
    }

    static string ScrollRow()
    {
        MBagItem row = System.Linq.Enumerable.FirstOrDefault(Player.FindObject("PanelBagToolsList").GetComponentsInChildren<MBagItem>(), r => r.itemInfo != null && r.itemInfo.IDItem == 708);
        return row == null ? null : "PanelBagToolsList/ListBag/grid/" + row.name;
    }

    /// <summary>
    /// A new guest account through the login panel, as the guest button does it.
    /// </summary>
    public static void GuestAccount()
    {
        UIFactory.Instance.InitPanel("PanelLogin");
        GameScene.Frames();
        GameScene.Click("BTRegistQuick");
        GameScene.Click("BTOK");
        Assert.True(UntilScreen("PanelServerList"));
    }

    /// <summary>
    /// A guest account with a new role on the first server, logged in on the socket.
    /// </summary>
    public static void NewRole()
    {
        GuestAccount();
        UserConfig.SelectServer((MServerInfo)MUserService.Instance.ListServerInfo[0]);
        MUserService.Instance.UserLogin();
        Assert.True(UntilScreen("PanelCreatPlayer"));
        Player.FindObject("inputName").GetComponent<UIInput>().value = NewName();
        ProtoGameRespon.MPlayerInfo before = MDBFactory.Instance.PlayerInfo;
        GameScene.Click("CreatPlayer");
        Assert.True(Until(() => MDBFactory.Instance.PlayerInfo != before && MSocketService.Instance.IsConnected));
    }
}
