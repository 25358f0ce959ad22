/*
 * Builds every scene's objects in code. Start registers one builder method per scene name with
 * Host, then loads the loader scene and the main menu. Each builder creates GameObjects through
 * Make and Add, sets public fields directly and other fields through Set by reflection, and links
 * components to each other. The three level scenes share one builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the objects each scene holds, their fields set as the scene would set them. Prefabs stay under
/// an inactive holder, so they never wake themselves.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The scene name under which the designer builder is registered.
    /// </summary>
    public const string LevelDesigner = "LevelDesigner";

    /// <summary>
    /// Registers every scene, loads the managers, then the main menu.
    /// </summary>
    public static void Start()
    {
        Host.AddScene(Constants.Scenes.LOADER_SCENE, Managers);
        Host.AddScene(Constants.Scenes.MAIN_MENU, MainMenu);
        Host.AddScene(Constants.Scenes.FINISH_LEVEL, FinishMenu);
        Host.AddScene(LevelDesigner, Designer);
        // Registers Level_001 to Level_003, the same names NewLevel stores as levelName, all built
        // by Level.
        for (var i = 1; i <= 3; i++)
            Host.AddScene("Level_00" + i, Level);
        // The loader scene is loaded first so the managers exist before the main menu.
        // GamePlayController's Awake calls DontDestroyOnLoad on the Managers object.
        Application.LoadLevel(Constants.Scenes.LOADER_SCENE);
        Application.LoadLevel(Constants.Scenes.MAIN_MENU);
    }

    static void Managers()
    {
        var go = new GameObject("Managers");
        go.AddComponent<FlurryInitilizer>().androidFlurryKey = "example-key";
        // Three levels, numbered 1 to 3, built by NewLevel.
        go.AddComponent<LevelListManager>().levelList = Enumerable.Range(1, 3).Select(NewLevel).ToList();
        go.AddComponent<GamePlayController>();

        var sounds = go.AddComponent<SoundPool>();
        var group = new SoundPool.SoundGroup();
        group.Clips.Add(new AudioClip { name = "hit1" });
        group.Clips.Add(new AudioClip { name = "hit2" });
        // These four SoundPool fields are set by reflection. Each enum list is paired with a list
        // of the same length: Click with the clip "click", and Hit with a group holding hit1 and
        // hit2.
        Set(sounds, "soundType", new List<ESound> { ESound.Click });
        Set(sounds, "sounds", new List<AudioClip> { new AudioClip { name = "click" } });
        Set(sounds, "soundGroupType", new List<ESoundGroup> { ESoundGroup.Hit });
        Set(sounds, "soundGroups", new List<SoundPool.SoundGroup> { group });

        var modules = go.AddComponent<ModuleOptionsPull>();
        modules.defaultDeflector = new DefaultDeflectorOptions { mass = 1f, drag = 0.5f, angularDrag = 0.25f, physicsMaterial = new PhysicMaterial() };
        // The rotation curve rises to 2 at time 1, while the move curve rises to 1.
        modules.jetEngine = new JetEngineOptions { mass = 2f, accelerationCurveMove = AnimationCurve.Linear(0f, 0f, 1f, 1f), accelerationCurveRotation = AnimationCurve.Linear(0f, 0f, 1f, 2f) };
        modules.epicEngine = new EpicEngineOptions { mass = 3f, maxSpeed = 40f, accelerationCurveMove = AnimationCurve.Linear(0f, 0f, 1f, 1f) };
        modules.accelerator = new AcceleratorOptions { mass = 0.5f, power = 10f, workToSpeed = 5f };

        go.AddComponent<WindowManager>();
    }

    static Level NewLevel(int number)
    {
        // Cost grows by COST_FOR_NEXT_LEVEL per level, so level 1 costs BASE_COST_LEVEL; the int
        // cast drops any fraction.
        var level = new Level { cost = (int)(Constants.Levels.BASE_COST_LEVEL + Constants.Levels.COST_FOR_NEXT_LEVEL * (number - 1)) };
        Set(level, "levelName", "Level_00" + number);
        return level;
    }

    static void MainMenu()
    {
        // An inactive holder keeps the LevelItem template, which the dialog receives as
        // levelScrollItemPrefab.
        var prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        var item = Add<LevelItem>("LevelItem", prefabs);
        item.label = Add<UILabel>("Label", item);

        var levels = Make("LevelPanel");
        levels.AddComponent<Showable>();
        var dialog = levels.AddComponent<SelectLevelDialog>();
        dialog.levelScrollItemPrefab = item.gameObject;
        dialog.uiPanel = levels.AddComponent<UIPanel>();
        dialog.dragPanel = Add<UIDraggablePanel>("Scroll", levels);
        // The grid is a child of the Scroll object.
        dialog.grid = Add<UIGrid>("Grid", dialog.dragPanel);

        // The soft-currency label is a root object, not a child of Currency.
        Add<CurrencyController>("Currency").currency = Add<UILabel>("SoftCurrency");

        var master = Add<WindowMaster>("Windows");
        var buy = Add<WindowBuyLevel>("BuyWindow", master);
        buy.gameObject.AddComponent<Showable>();
        // The buy window's text, button and NoMoney fields are set by reflection. NoMoney and then
        // the window itself are deactivated, so both start hidden.
        Set(buy, "text", Add<UILabel>("Cost", buy));
        Set(buy, "buyButton", Make("Buy", buy));
        var noMoney = Make("NoMoney", buy);
        Set(buy, "noMoney", noMoney);
        noMoney.SetActive(false);
        buy.gameObject.SetActive(false);
        var ok = Add<OkWindow>("OkWindow", master);
        ok.gameObject.AddComponent<Showable>();
        ok.label = Add<UILabel>("Message", ok);
        ok.gameObject.SetActive(false);
        // The master's two window fields are set by reflection after the windows are built.
        Set(master, "windowBuyLevel", buy);
        Set(master, "okWindow", ok);

        var shop = Add<ShopInAppController>("Shop");
        var items = new List<GameObject>();
        for (var i = 1; i <= 2; i++)
        {
            var inApp = Add<InAppItem>("Coins" + i, shop);
            inApp.inAppID = "coins_" + i;
            // Item i gets Price(100 * i, i), so Coins1 gets Price(100, 1) and Coins2 gets
            // Price(200, 2).
            inApp.reward = new Price(100 * i, i);
            Set(inApp, "labelCurrencyReal", Add<UILabel>("Price" + i, inApp));
            Set(inApp, "labelReward", Add<UILabel>("Reward" + i, inApp));
            items.Add(inApp.gameObject);
        }
        // The shop receives the two item GameObjects, in creation order.
        Set(shop, "items", items);
        var waiter = Add<MoneyWaiter>("MoneyWaiter", shop);
        Set(waiter, "waitGO", Make("Waiting", waiter));
        Add<MoneyManager>("MoneyManager", shop).moneyWaiter = waiter;

        Add<Watermark>("Watermark");
        Add<DebugResetProgress>("DebugReset");
        // A console label for the test button and test script.
        var console = Add<UITextList>("TestConsole");
        console.textLabel = Add<UILabel>("ConsoleText", console);
        Add<TestButton>("TestButton").console = console;
        Add<TestScript>("TestScript");
    }

    static void Level()
    {
        var game = Add<GameInitializer>("Game");
        var tasks = Add<LevelPool>("Tasks");
        // The task fields are set by reflection: minScore 0 and maxTime 30.
        Set(tasks.gameObject.AddComponent<TaskScore>(), "minScore", 0);
        Set(tasks.gameObject.AddComponent<TaskTime>(), "maxTime", 30f);

        var taskView = Add<TaskViewController>("TaskView");
        taskView.questList = Add<UILabel>("TaskList", taskView);
        taskView.panel = taskView.gameObject.AddComponent<UIPanel>();
        var hud = Add<StatsViewController>("HUD");
        hud.gameInitializer = game;
        hud.timeLabel = Add<UILabel>("Time", hud);
        hud.scoreLabel = Add<UILabel>("Score", hud);

        // Start sits at the origin and Finish 20 units along x. The Collider on Finish is what its
        // OnTriggerEnter, which calls GameInitializer.Instance.Finish, relies on.
        Add<StartObject>("Start").Position = Vector3.zero;
        var finish = Add<FinishObject>("Finish");
        finish.Position = new Vector3(20f, 0f, 0f);
        finish.gameObject.AddComponent<Collider>();

        // The gate, at x = 10, has an offset of 4 up and a duration of 1 second.
        var gate = Add<GateLevelObject>("Gate");
        gate.Position = new Vector3(10f, 0f, 0f);
        gate.duration = 1f;
        gate.offset = new Vector3(0f, 4f, 0f);
        // The button sends "Open" to the gate through NotifyListners, which sends methodName to
        // each listener; delaySend is 0.5.
        var button = Add<ButtonLevelObject>("Button");
        button.Position = new Vector3(5f, 0f, 0f);
        button.offset = new Vector3(0f, -0.25f, 0f);
        button.delaySend = 0.5f;
        button.listeners = new[] { gate.gameObject };
        button.methodName = "Open";

        var rotorTo = Add<RotorToLevelObject>("RotorTo");
        rotorTo.Position = new Vector3(15f, 0f, 0f);
        rotorTo.duration = 1f;
        rotorTo.offset = new Vector3(0f, 90f, 0f);
        // In Loop mode the timer, with an interval of 2, sends "Change" to RotorTo, whose offset
        // is 90 about y over 1 second.
        var timer = Add<TimerLevelObject>("Timer");
        timer.interval = 2f;
        timer.mode = TimerLevelObject.ETimerLevelObjectMode.Loop;
        timer.listeners = new[] { rotorTo.gameObject };
        timer.methodName = "Change";

        var rotor = Add<RotorLevelObject>("Rotor");
        rotor.Position = new Vector3(12f, 2f, 0f);
        rotor.speedRotation = 180f;
        rotor.speedChange = 1f;
        // The rotor's controller is the Blades child.
        rotor.controller = Add<RotateController>("Blades", rotor);

        var hull = Add<HullController>("Hull");
        hull.transform.position = new Vector3(0f, 1f, 0f);
        // The camera object follows the hull, which starts 1 unit up.
        var follow = Add<SmoothFollow2>("Camera");
        follow.target = hull.transform;
        follow.gameObject.AddComponent<Camera>();
    }

    static void FinishMenu()
    {
        var stats = Add<StatsController>("Stats");
        stats.statsLabel = Add<UILabel>("StatsText", stats);
        stats.resultLabel = Add<UILabel>("Result", stats);
    }

    static void Designer()
    {
        var designer = Add<LevelDesigner>("LevelDesigner");
        // Level objects are parented under "Level", which gets the UniqueIdentifier Id "Level".
        designer.sceneParent = Make("Level").transform;
        designer.sceneParent.gameObject.AddComponent<UniqueIdentifier>().Id = "Level";
        // MainCamera carries a Camera component. SceneCamera, at z = -10, is only a transform
        // moved by CameraTool.
        Add<Camera>("MainCamera");
        var sceneCamera = Make("SceneCamera");
        sceneCamera.transform.position = new Vector3(0f, 0f, -10f);

        var prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        // The spawn, start and finish templates sit under the inactive holder.
        Add<SpawnTool>("SpawnTool").prefab = Add<LevelObject>("Block", prefabs);
        Add<RemoveTool>("RemoveTool");
        var startFinish = Add<StartFinishTool>("StartFinishTool");
        startFinish.prefabStart = Make("Start", prefabs);
        startFinish.prefabStart.AddComponent<StartObject>();
        startFinish.prefabFinish = Make("Finish", prefabs);
        startFinish.prefabFinish.AddComponent<FinishObject>();
        var cameraTool = Add<CameraTool>("CameraTool");
        cameraTool.mainCamera = sceneCamera.transform;
        cameraTool.positionDeltaSpeed = 2f;

        var palitra = Add<PalitraController>("Palitra");
        palitra.palitra = Make("Palette", palitra);
        // Builds one group per PalitraType in enum order, so each group's index equals the enum
        // value, and one PalitraTool per type; the palette is hidden once built.
        var types = (PalitraType[])Enum.GetValues(typeof(PalitraType));
        palitra.objectsGroup = types.Select(type => Make(type + "Group", palitra.palitra)).ToArray();
        foreach (var type in types)
            Add<PalitraTool>(type + "Tool").palitraType = type;
        palitra.palitra.SetActive(false);
    }

    /// <summary>
    /// A null parent leaves the object at the root. A parent that is neither a GameObject nor a
    /// Component throws InvalidCastException.
    /// </summary>
    static GameObject Make(string name, Object parent = null)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent is GameObject ? ((GameObject)parent).transform : ((Component)parent).transform;
        return go;
    }

    static T Add<T>(string name, Object parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    static void Set(object target, string field, object value)
    {
        // GetField returns null for an unknown name or a private field declared on a base class,
        // so SetValue then throws NullReferenceException. A value of the wrong type throws
        // ArgumentException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
