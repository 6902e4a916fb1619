/*
 * Starts the whole game twice on one fresh data folder and drives it through the Player's text
 * commands. The first start runs from the account screen through registration, server choice and
 * role creation to the main frame. The second start must go straight to the main frame.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : IClassFixture<Servers>
{
    readonly Servers servers;

    public StartTests(Servers servers)
    {
        this.servers = servers;
    }

    /// <summary>
    /// Resets the engine and sets the data path before the scene is built, so a restart on the same
    /// folder reads what the earlier run saved.
    /// </summary>
    Player Start(string data)
    {
        EngineHost.Reset();
        Application.persistentDataPath = data;
        Player player = new Player(new StringWriter());
        player.BuildScene();
        servers.PointGameHere(); // what server.txt does, on this test's ports
        return player;
    }

    static void Until(Player player, string text)
    {
        // Waits up to 200 rounds of 15 frames (3000 frames). On failure it reports the missing
        // text along with the full screen.
        for (int i = 0; i < 200 && !Player.Screen().Contains(text); i++)
        {
            player.Do("frames 15");
        }
        Assert.True(Player.Screen().Contains(text), "not on the screen: " + text + "\n" + Player.Screen());
        player.Do("frames 2"); // the new screen's Start wires its buttons
    }

    [Fact]
    public void TheFirstStartGoesFromTheUpdateChecksToTheMainScreenAndTheNextStraightToTheRole()
    {
        // One temporary folder serves both starts, so the second one finds the login and role the
        // first one saved.
        string data = Directory.CreateTempSubdirectory("start").FullName;
        Player player = Start(data);
        Until(player, "PanelAccount");
        player.Do("click StartGame");
        Until(player, "PanelLogin");
        player.Do("click BTRegistQuick");
        Until(player, "BTOK");
        player.Do("click BTOK");
        Until(player, "PanelServerList");
        player.Do("click goItem0");
        Until(player, "PanelCreatPlayer");
        player.Do("click CreatPlayer");
        // Clicking CreatPlayer before typing a name is expected to bring up the empty-name notice.
        Until(player, "InputNull"); // an empty name is refused
        player.Do("type inputName " + Servers.NewName());
        player.Do("click CreatPlayer");
        Until(player, "PanelGameFrame");
        player.Run(new StringReader("quit"));

        // The same data folder is reused. The old player is discarded after its quit command.
        player = Start(data);
        Until(player, "PanelAccount");
        player.Do("click StartGame");
        Until(player, "PanelGameFrame");
        Assert.DoesNotContain("PanelLogin", Player.Screen());
        Assert.DoesNotContain("PanelCreatPlayer", Player.Screen());
        Assert.DoesNotContain("EnterGame", Player.Screen()); // the loading screen is closed
        player.Run(new StringReader("quit"));
    }
}
