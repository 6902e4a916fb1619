/*
 * Exercises the UI layer in the running scene: panels opened and looked up through UIFactory,
 * clicks routed by object name, confirm alerts, the label colour preset, the float text font
 * choice, the wait bar and list rows. GameScene.Start runs before each test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UICoreTests
{
    public UICoreTests()
    {
        GameScene.Start();
    }

    [Fact]
    public void InitPanelOpensAPanelWithTheWidgetsItsScriptUses()
    {
        GameObject go = UIFactory.Instance.InitPanel("PanelLogin");

        MUILoginPanel login = go.GetComponent<MUILoginPanel>();
        Assert.NotNull(login.inputUser);
        Assert.NotNull(login.BTGuestLoginName);
        // GetPanel finds, by the panel's name, the same script instance that InitPanel created.
        Assert.Same(login, UIFactory.Instance.GetPanel("PanelLogin"));
        Assert.True(go.activeInHierarchy);
    }

    [Fact]
    public void AClickOnANamedButtonReachesTheScreensHandleClick()
    {
        UIFactory.Instance.InitPanel("PanelLogin");
        GameScene.Frames();

        GameScene.Click("BTRegist"); // MUILoginPanel.HandleClick opens the register screen and closes itself

        Assert.NotNull(UIFactory.Instance.GetPanel("PanelRegister"));
        // Once the login panel has closed, its button can no longer be found.
        Assert.Null(Player.FindObject("BTLogin"));
    }

    [Fact]
    public void AnAlertsOkCallsTheGivenDelegateAndClosesTheAlert()
    {
        int ok = 0, cancel = 0;
        // Separate counters show that only the OK delegate ran, and that it ran just once.
        UIFactory.Instance.AlertConfirmInfo("Title", "Sure?", "OK", "Cancel", () => ok++, () => cancel++);
        GameScene.Frames();

        GameScene.Click("BTOK");
        GameScene.Frames();

        Assert.Equal(1, ok);
        Assert.Equal(0, cancel);
        Assert.Null(Player.FindObject("BTOK"));
    }

    [Fact]
    public void TheYellowLabelPresetColoursTheLabel()
    {
        GameObject go = new GameObject("LabelYellow");
        UILabel label = go.AddComponent<UILabel>();
        MLableType preset = go.AddComponent<MLableType>();
        preset.LableColor = MLableType.mColor.yellow;

        preset.lableType = MLableType.mType.None;

        // Yellow is expected as RGB 255, 153, 51, each divided by 255.
        Assert.Equal(new[] { 1f, 153 / 255f, 51 / 255f }, new[] { label.color.r, label.color.g, label.color.b });
    }

    [Fact]
    public void AFloatTextMessageWithoutASignTakesTheTextFontNotTheNumberFont()
    {
        FactoryNGUI factory = FactoryNGUI.GetInstance();
        UIFont[] fonts = factory.fontNums;
        // Seven fresh fonts stand in for the factory's fonts so each index can be told apart by
        // reference. The saved array is restored before the asserts, so a failing assert leaves
        // nothing behind.
        factory.fontNums = new UIFont[7];
        for (int i = 0; i < factory.fontNums.Length; i++) factory.fontNums[i] = new GameObject("Font" + i).AddComponent<UIFont>();
        UIFloatText floatText = new GameObject("FloatText").AddComponent<UIFloatText>();
        floatText.uLabel = floatText.gameObject.AddComponent<UILabel>();

        floatText.Text = "Miss";
        UIFont shown = floatText.uLabel.font;
        floatText.Text = "-20";
        UIFont[] set = factory.fontNums;
        factory.fontNums = fonts;

        // Unsigned text such as "Miss" takes font 5, while a signed number such as "-20" takes
        // font 6.
        Assert.Same(set[5], shown);
        Assert.Same(set[6], floatText.uLabel.font);
    }

    [Fact]
    public void TheWaitBarShowsAndHides()
    {
        UIFactory.Instance.ShowWaitBar("Wait");
        Assert.NotNull(Player.FindObject("LabelWait"));
        // Clicks are disabled while the wait bar shows, and hiding the bar turns them back on.
        Assert.False(UIFactory.Instance.EnableAllClick);

        UIFactory.Instance.HiddenWaitBar();
        Assert.Null(Player.FindObject("LabelWait"));
        Assert.True(UIFactory.Instance.EnableAllClick);
    }

    [Fact]
    public void AListFillsOneRowPerItem()
    {
        MServerInfo first = new MServerInfo("One", "", "1", 1), second = new MServerInfo("Two", "Hero", "1", 2);
        MUIServerPanel.ShowServerPanel(new List<object> { first, second });
        GameScene.Frames();

        MUIServerPanel panel = (MUIServerPanel)UIFactory.Instance.GetPanel("PanelServerList");
        Assert.Equal(2, panel.listUI.listItem.Count);
        // Rows keep the order of the items, and each row's label shows the server's first
        // constructor argument.
        Assert.Equal("Two", ((MServerItem)panel.listUI.listItem[1]).lableName.text);
    }
}
