/*
 * Walks a newly created role through the bag tutorial step by step, then restarts the game on the
 * same data to check that the tutorial does not return. A separate fact checks that the stored
 * learned steps match step ids exactly rather than by prefix.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The new-player tutorial of db/learn.db: open the bag, use an item, confirm.
/// </summary>
public class TutorialTests : IClassFixture<Servers>
{
    readonly Servers servers;

    public TutorialTests(Servers servers)
    {
        this.servers = servers;
        GameScene.Start();
        servers.PointGameHere();
        // Every fact starts with a newly created role, so the tutorial always begins from its
        // first step.
        Servers.NewRole();
    }

    [Fact]
    public void ANewRoleIsLedToOpenTheBagAndUseAnItemAndNotAgainOnTheNextStart()
    {
        Assert.True(Servers.UntilScreen("labelDesc: Tap the bag on the main screen to open it."));
        GameScene.Click("PanelEquipList"); // another building of the map: the step stays
        Assert.Contains("labelDesc: Tap the bag", Player.Screen());
        GameScene.Click("PanelBagToolsList");
        // Opening the bag should show five items and move the tip on to the Use step.
        Assert.True(Servers.UntilScreen("lableBagNums: 5"));
        Assert.Contains("labelDesc: Tap Use beside an item to use it.", Player.Screen());
        // Use is clicked on the second row of the bag list.
        GameScene.Click("goItem1/ButtonUse");
        Assert.True(Servers.UntilScreen("labelDesc: Well done"));
        GameScene.Click("Confim");
        Assert.Null(UIFactory.Instance.GetPanel(UIFactory.PanelNewFucntionTip));

        // The data path is kept across the quit and reset so the restart reads the saved tutorial
        // progress.
        string data = Application.persistentDataPath;
        EngineHost.Quit();
        EngineHost.Reset();
        Application.persistentDataPath = data;
        new Player(new StringWriter()).BuildScene();
        servers.PointGameHere();
        Assert.True(Servers.UntilScreen("StartGame"));
        GameScene.Click("StartGame");
        Assert.True(Servers.UntilScreen("PanelGameMain"));
        // Sixty frames give the tip time to appear if the finished step had not been saved.
        GameScene.Frames(60);
        Assert.DoesNotContain("PanelNewFucntionTip", Player.Screen());
    }

    [Fact]
    public void AStepLearnedIsNotTakenForAnotherWhoseIdItBeginsWith()
    {
        UserConfig.CleanLearnSpec();
        // Step 12 is recorded first. Step 1 must not count as learned just because 12 begins with
        // 1. Once step 1 is recorded as well, both are learned.
        UserConfig.UpdateLearnSpec("Learn", 12);
        Assert.False(UserConfig.IsLearnOver("Learn", 1));
        UserConfig.UpdateLearnSpec("Learn", 1);
        Assert.True(UserConfig.IsLearnOver("Learn", 1) && UserConfig.IsLearnOver("Learn", 12));
    }
}
