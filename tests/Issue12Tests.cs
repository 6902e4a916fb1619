using System;
using System.Linq;
using System.Reflection;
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

    /// <summary>
    /// With the default channel, every connector's calls run on the inert Android bridge; no buy
    /// pays; a refused login message does nothing, and the OPPO and vivo SDKs' login messages log
    /// in through the account server as the channel's users.
    /// </summary>
    [Fact]
    public void ChannelLoginMessagesLogInThroughTheAccountServerAndNoConnectorPays()
    {
        Assert.Equal(UIPropties.VersionChannel.SELDERIOANDROID, SelmelinUI.BVersion);
        MDBFactory.Instance.PlayerInfo = new ProtoGameRespon.MPlayerInfo();
        foreach (MethodInfo m in typeof(SdkConectorOppo).Assembly.GetTypes().Where(t => t.Name.StartsWith("SdkConector"))
            .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
            .Where(m => !m.IsSpecialName && m.GetParameters().All(p => p.ParameterType == typeof(string) || p.ParameterType.IsPrimitive)))
        {
            m.Invoke(null, m.GetParameters().Select(p => p.ParameterType == typeof(string) ? (object)"6" : Convert.ChangeType(6, p.ParameterType)).ToArray());
        }
        string paid = null;
        bool iapPaid = false;
        PublicSdkManager.Instance.BuyNow("o1", "p1", "Gold", "6", "6", 1, "", "n1", "", "", "", "", r => paid = r);
        IAPScript.Instance.BuyNow("p1", 1, 6, r => iapPaid = true);
        GameScene.Frames(5);
        Assert.Equal("0", paid);
        Assert.False(iapPaid);

        UIFactory.Instance.InitPanel("PanelAccount");
        try
        {
            oppoCallbackMessage oppo = new GameObject("oppoSDKObserver").AddComponent<oppoCallbackMessage>();
            oppo.OnOppoSdkCallback("{\"callbackType\":\"Login\",\"code\":0,\"data0\":\"u1\",\"data1\":\"t1\",\"data2\":\"s1\"}");
            GameScene.Frames(30);
            Assert.NotEqual("OPPO_t1", UserConfig.UserName);
            oppo.OnOppoSdkCallback("{\"callbackType\":\"Login\",\"code\":1,\"data0\":\"u1\",\"data1\":\"t1\",\"data2\":\"s1\"}");
            Assert.True(Servers.Until(() => UserConfig.UserName == "OPPO_t1" && UserConfig.ServerID > 0));

            new GameObject("vivoSDKObserver").AddComponent<VivoCallbackMessage>()
                .OnVivoGameSdkCallback("{\"callbackType\":\"Login\",\"code\":0,\"data0\":\"v7\",\"data1\":\"tok\"}");
            Assert.True(Servers.Until(() => UserConfig.UserName == "VIVO_v7"));
        }
        finally
        {
            SelmelinUI.BVersion = UIPropties.VersionChannel.SELDERIOANDROID;
        }
    }
}
