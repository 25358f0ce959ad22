/*
 * Exercises the main menu the base constructor leaves open: the level list, buying levels with
 * soft currency, the shop, the window stack and the debug reset. Clicks go through Click, which
 * sends OnClick and runs a frame. Results are read back from labels, the loaded scene name, saved
 * values and the captured log.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LevelListShowsOneItemALevelRebuiltOnEachShow()
    {
        var panel = Find("LevelPanel");
        // Turning the panel off and on again shows the list is rebuilt on each show: still one
        // item per level, 3 in all, not doubled.
        panel.SetActive(false);
        panel.SetActive(true);

        var grid = Get<UIGrid>("Grid").transform;
        Assert.Equal(3, grid.childCount);
        for (var i = 0; i < 3; i++)
        {
            Assert.Equal("Level_00" + (i + 1), grid.GetChild(i).name);
            Assert.Equal("Level_00" + (i + 1), grid.GetChild(i).GetComponent<LevelItem>().label.text);
            // Items are stacked 200 units apart going down: y = 0, -200, -400.
            Near(new Vector3(0f, -200f * i, 0f), grid.GetChild(i).localPosition);
        }
    }

    [Fact]
    public void ClickingAnOpenedLevelPlaysIt()
    {
        Click("Level_001");

        Assert.Equal("Level_001", Application.loadedLevelName);
        Assert.Equal("Level_001", LevelListManager.Instance.CurrentLevel.LevelName);
        Assert.Equal("Level_001", GamePlayController.Instance.CurrentStats.LevelName);
    }

    [Fact]
    public void BuyingALevelTakesItsCostBuysItAndPlaysIt()
    {
        Persistent.SoftCurrency = 12;
        Click("Level_002");
        // 12 covers the cost of 10, so the cost label is white and buying leaves 12 - 10 = 2.
        Assert.Equal("10", Text("Cost"));
        Assert.Equal(Color.white, Get<UILabel>("Cost").color);

        Click("Buy");

        Assert.Equal(2, Persistent.SoftCurrency);
        Assert.Equal(2, LevelListManager.Instance.BoughtLevel);
        Assert.Equal("Level_002", Application.loadedLevelName);
    }

    [Fact]
    public void BuyingShortOfMoneyShowsNoMoneyAndTakesNothing()
    {
        Persistent.SoftCurrency = 3;
        Click("Level_002");
        // 3 is short of 10, so the label turns red. Buy then opens NoMoney without taking money or
        // loading the level.
        Assert.Equal(Color.red, Get<UILabel>("Cost").color);

        Click("Buy");

        Assert.NotNull(Find("NoMoney"));
        Assert.Equal(3, Persistent.SoftCurrency);
        Assert.Equal(1, LevelListManager.Instance.BoughtLevel);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void BalanceLabelFollowsTheSoftCurrency()
    {
        Assert.Equal("0", Text("SoftCurrency"));
        Persistent.SoftCurrency = 7;
        Assert.Equal("7", Text("SoftCurrency"));
    }

    [Fact]
    public void ShopPurchaseFailsUnpaidAndTheOkWindowClosesOnClick()
    {
        Assert.Equal("100", Text("Reward1"));
        Assert.Equal("200", Text("Reward2"));

        // No purchase is completed here, so the attempt ends as failed and the waiting window is
        // gone.
        Click("Coins1");

        Assert.Null(Find("Waiting"));
        Assert.Equal("Purchase failed!\nTry again", Text("Message"));
        Click("OkWindow");
        Assert.Null(Find("OkWindow"));
        Assert.Equal(0, Persistent.SoftCurrency);
    }

    [Fact]
    public void CompletedPurchaseAddsTheRewardAndLogsIt()
    {
        Click("Coins2");
        // Completing the coins_2 purchase pays its reward of 200 soft and 2 hard currency and logs
        // it once.
        Unibiller.CompletePurchase("coins_2");

        Assert.Equal(200, Persistent.SoftCurrency);
        Assert.Equal(2, Persistent.HardCurrency);
        Assert.Equal(1, Count("Flurry LogEvent BuyItemPassed item=coins_2"));
    }

    [Fact]
    public void ShowableWindowHidesThePanelBelowUntilItCloses()
    {
        WindowMaster.Instance.ShowOkWindow("Hello");
        // The level panel is hidden while the OK window shows, not destroyed, since it comes back
        // when the window closes.
        Assert.Null(Find("LevelPanel"));
        Assert.Equal("OkWindow", WindowManager.Peek.name);

        Click("OkWindow");
        Assert.NotNull(Find("LevelPanel"));

        // Loading a level leaves the window stack empty.
        Load("Level_001");
        Assert.Equal(0, WindowManager.Count);
    }

    [Fact]
    public void PopSkipsWindowsPushedOutOfTheStack()
    {
        var main = new GameObject("Main");
        WindowManager.Push(main);
        var child = new GameObject("Child");
        // Child goes in with false. After Top is popped, Peek is Main, not Child, and Main,
        // deactivated by hand before, is active again.
        WindowManager.Push(child, false);
        var top = new GameObject("Top");
        WindowManager.Push(top);
        main.SetActive(false);

        Assert.Same(top, WindowManager.Pop());
        Assert.Same(main, WindowManager.Peek);
        Assert.True(main.activeSelf);
    }

    [Fact]
    public void ResetProgressWipesEverySavedValue()
    {
        Persistent.SoftCurrency = 5;
        Persistent.HardCurrency = 5;
        LevelListManager.Instance.OpenedLevel = 2;

        Find("DebugReset").SendMessage("Reset");

        Assert.Equal(0, Persistent.SoftCurrency);
        Assert.Equal(0, Persistent.HardCurrency);
        // 1 is both the default and the starting value, so this passes once the saved openedLevel
        // is gone or back to 1. The PlayerPrefs file must also be empty.
        Assert.Equal(1, PlayerPrefs.GetInt("openedLevel", 1));
        Assert.Equal("", File.ReadAllText("PlayerPrefs.txt").Trim());
    }

    [Fact]
    public void WatermarkOpensTheSite()
    {
        Click("Watermark");
        // The click opens the site's address exactly once.
        Assert.Equal(1, Count("OpenURL http://www.game-site.example/"));
    }

    [Fact]
    public void TestConsoleCountsClicksAndPrints()
    {
        Click("TestButton");
        Click("TestButton");
        Find("TestScript").SendMessage("Print");

        // Each click adds a numbered line, Test1 then Test2, while Print logs one line of its own.
        Assert.Equal("Test1\nTest2", Text("ConsoleText"));
        Assert.Equal(1, Count("Print"));
    }
}
