/*
 * Checks managers and data reached from the main menu without loading a level: level progress and
 * lookup, scene-name remapping, sounds, module data and analytics events. Persistence is tested by
 * quitting the host and starting again. This skips the PlayerPrefs wipe the base constructor does,
 * so saved values must come back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ManagerTests : GameTest
{
    static LevelListManager Levels
    {
        get { return LevelListManager.Instance; }
    }

    [Fact]
    public void ProgressMovesOneStepAndSurvivesARestart()
    {
        Levels.OpenedLevel = 3;
        // With OpenedLevel set to 3, buying the third level (index 2) leaves both counters at 1.
        // Buying the second level (index 1) after setting OpenedLevel to 2 is the step that holds.
        Levels.BuyLevel(Levels.Levels[2]);
        Assert.Equal(1, Levels.OpenedLevel);
        Assert.Equal(1, Levels.BoughtLevel);
        Levels.OpenedLevel = 2;
        Levels.BuyLevel(Levels.Levels[1]);
        Persistent.SoftCurrency = 9;

        // Quit followed by Start reloads saved state as a restart would, and the values 2, 2 and 9
        // must survive it.
        Host.Quit();
        Scenes.Start();

        Assert.Equal(2, Levels.OpenedLevel);
        Assert.Equal(2, Levels.BoughtLevel);
        Assert.Equal(9, Persistent.SoftCurrency);
        Assert.True(Levels.Levels[1].Opened && Levels.Levels[1].Bought);
        Assert.False(Levels.Levels[2].Opened || Levels.Levels[2].Bought);
    }

    [Fact]
    public void LevelsAreFoundByNameAndOrder()
    {
        var second = Levels.GetLevel("Level_002");
        // Index is 1-based, giving 2 for Level_002, while GetLevelIndex returns the 0-based list
        // position. A level not in the list gives -1.
        Assert.Equal(2, second.Index);
        Assert.Equal(1, Levels.GetLevelIndex(second));
        Assert.Equal(-1, Levels.GetLevelIndex(new Level()));

        Levels.CurrentLevel = second;
        Assert.True(Levels.HasNextLevel());
        Assert.Equal("Level_003", Levels.NextLevel.LevelName);
        Levels.CurrentLevel = Levels.GetLevel("Level_003");
        // Level_003 is the last level, so there is no next one and NextLevel is null.
        Assert.False(Levels.HasNextLevel());
        Assert.Null(Levels.NextLevel);
    }

    [Theory]
    [InlineData("Level_007", "Level_008")]
    [InlineData("Level_008", "Level_010")]
    [InlineData("Level_002", "Level_002")]
    public void LevelNamesRemapToTheirScenes(string name, string scene)
    {
        var level = new Level();
        // The name is a private field, so it is set by reflection for each case. A name without a
        // remap maps to itself, as Level_002 does.
        typeof(Level).GetField("levelName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(level, name);
        Assert.Equal(scene, level.GetLevelName());
    }

    [Fact]
    public void SoundPoolGivesTheListedClipOrOneOfTheGroup()
    {
        Assert.Equal("click", SoundPool.GetAudioClip(ESound.Click).name);
        // Sixty random draws are taken from the Hit group, and the set must hold both clips and
        // nothing else. If each draw picks either clip with equal chance, missing one has
        // probability 2 × 0.5^60.
        var names = new HashSet<string>(Enumerable.Range(0, 60).Select(i => SoundPool.GetAudioClip(ESoundGroup.Hit).name));
        Assert.Equal(new HashSet<string> { "hit1", "hit2" }, names);
    }

    [Fact]
    public void ModuleDataComesFromTheOptionsAndTheDefaultHull()
    {
        var options = ModuleOptionsPull.Instance;
        Assert.Equal(0.5f, options.DefaultDeflectorData.Drag);
        Assert.Equal(0.25f, options.DefaultDeflectorData.AngularDrag);
        Assert.Equal(40f, options.EpicEngineData.MaxSpeed);
        Assert.Equal(10f, options.AcceleratorData.power);
        Assert.Equal(2f, options.JetEngineData.AccelerationCurveRotation.Evaluate(1f));

        var hull = PlayerProfile.CurrentHullData;
        Assert.Same(hull, PlayerProfile.CurrentHullData);
        // The cached hull, the same instance twice, holds the epic engine at 0.5 and the default
        // deflector at 1.0. Their 1.5 is the whole sum, so any further modules add no mass.
        Assert.Equal(0.5f, ((EpicEngineData)hull.Modules[0]).Mass);
        Assert.Equal(1f, ((DefaultDeflectorData)hull.Modules[1]).Mass);
        Assert.Equal(1.5f, hull.Modules.Sum(module => module.Mass));
    }

    [Fact]
    public void JetEngineControllerGoesOnAChildOfTheHull()
    {
        var hull = new GameObject("Hull").AddComponent<HullController>();
        var parent = new GameObject("Ship").AddComponent<CachedMonoBehaviour>();
        var engine = ModuleOptionsPull.Instance.JetEngineData;

        // The controller is placed on a child of the hull and linked to the given parent
        // behaviour. It gets a data object of its own, not the same instance, with Mass 2.
        engine.InitializeController(hull, parent);

        Assert.Same(engine.Controller, hull.mainEngin);
        Assert.Same(hull.transform, hull.mainEngin.transform.parent);
        Assert.Same(parent, hull.mainEngin.parentCachedMonoBehaviour);
        Assert.NotSame(engine, hull.mainEngin.ParentData);
        Assert.Equal(2f, hull.mainEngin.ParentData.Mass);
    }

    [Fact]
    public void AnalyticsSessionGetsEveryEvent()
    {
        FlurryManager.BuyItem("coins_1");
        FlurryManager.BuyItemPassed("coins_1");
        FlurryManager.PassLevel("Level_001", false);
        FlurryManager.WatchedVideo(true);
        // Quitting ends the analytics session, which writes the EndSession line checked below.
        Host.Quit();

        var text = log.ToString();
        Assert.Contains("Flurry StartSession key=example-key", text);
        Assert.Contains("Flurry LogEvent BuyItem item=coins_1", text);
        Assert.Contains("Flurry LogEvent BuyItemPassed item=coins_1", text);
        Assert.Contains("Flurry LogEvent PassLevel level=Level_001, win=False", text);
        Assert.Contains("Flurry LogEvent WatchedVideo skipped=True", text);
        Assert.Contains("Flurry EndSession", text);
    }
}
