/*
 * Plays the first level, opened from the main menu in the constructor, and checks the HUD, the
 * finish judgement and the scene's mechanisms. Tests poke objects with SendMessage or direct
 * calls, advance time with Program.Wait, and compare positions, states and log lines. A TestScript
 * object set as a listener with methodName Print turns each notification into a Print line in the
 * captured log, which Count tallies.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    public LevelTests()
    {
        Find("Level_001").SendMessage("OnClick");
    }

    [Fact]
    public void StartRaisesOnStartedOnceAndTheHudFollowsTime()
    {
        // The handler is subscribed after the constructor, yet one start is counted, so the start
        // is raised during the wait. After 1.3 s the clock shows 0:01.
        var started = 0;
        GameInitializer.Instance.OnStarted += stats => started++;
        Program.Wait(1.3f);

        Assert.Equal(1, started);
        Assert.Equal("Time: 0:01", Text("Time"));
        Assert.Equal("Score: 0", Text("Score"));
        // Carriage returns are stripped so the check holds with either line ending.
        Assert.Equal("Min Score: 0\nMax Time: 30\n", Text("TaskList").Replace("\r", ""));

        Find("TaskView").SendMessage("Hide");
        Program.Wait(0.5f);
        // Half a second after Hide, the task view's panel is fully transparent.
        Assert.Equal(0f, Get<UIPanel>("TaskView").alpha);
    }

    [Fact]
    public void FinishJudgesTheTasksOnceOpensTheNextLevelAndShowsTheResult()
    {
        Program.Wait(1f);
        var game = GameInitializer.Instance;
        // Both the trigger and the direct Finish call reach the finish. The result is still logged
        // once, so a second finish is ignored.
        Find("Finish").SendMessage("OnTriggerEnter");
        game.Finish();
        Host.Frame(0.02f);

        Assert.Equal("FinishMenu", Application.loadedLevelName);
        Assert.Equal(1, Count("Flurry LogEvent PassLevel level=Level_001, win=True"));
        // Winning level 1 opens level 2 and writes it to the PlayerPrefs file.
        Assert.Equal(2, LevelListManager.Instance.OpenedLevel);
        Assert.Contains("openedLevel=2", File.ReadAllText("PlayerPrefs.txt"));
        Assert.StartsWith("Total score: 0", Text("StatsText"));
        // Green markup marks a passed task: 0.98 s against the 30 s limit.
        Assert.Contains("[00FF00]Time: 0.98/30.00[-]", Text("StatsText"));
        Assert.Equal("Level_001 [00FF00]WIN![-]", Text("Result"));
    }

    [Fact]
    public void AFailedTaskFailsTheLevelWithoutProgress()
    {
        Host.Frame(0.02f);
        // 31 s is past the 30 s limit, so the time task fails. The results show red markup and
        // FAIL, and OpenedLevel stays at 1.
        GamePlayController.Instance.CurrentStats.Time = 31f;
        Find("Finish").SendMessage("OnTriggerEnter");

        Assert.Equal(1, Count("win=False"));
        Assert.Equal(1, LevelListManager.Instance.OpenedLevel);
        Assert.Contains("[FF0000]Time: 31.00/30.00[-]", Text("StatsText"));
        Assert.Equal("Level_001 [FF0000]FAIL[-]", Text("Result"));
    }

    [Fact]
    public void ButtonPressesOnceMovesAndOpensTheGateAfterItsDelay()
    {
        var printer = new GameObject("Printer").AddComponent<TestScript>();
        var gate = Get<GateLevelObject>("Gate");
        // Pointing the gate's listeners at the printer makes its notification show up as Print
        // lines.
        gate.listeners = new[] { printer.gameObject };
        gate.methodName = "Print";

        // The button is hit twice, but the final count of one Print shows it acts only once.
        Find("Button").SendMessage("OnCollisionEnter");
        Find("Button").SendMessage("OnCollisionEnter");
        Program.Wait(0.4f);
        // The gate is still closed 0.4 s after the press because it waits out its delay. By 1.6 s
        // it is open at y = 4, and the button has sunk to y = -0.25.
        Assert.Equal(new Vector3(10f, 0f, 0f), gate.Position);
        Program.Wait(1.2f);

        Near(new Vector3(5f, -0.25f, 0f), Find("Button").transform.position);
        Near(new Vector3(10f, 4f, 0f), gate.Position);
        Assert.Equal(1, Count("Print"));
    }

    [Fact]
    public void GateClosesAndChangesBackAndForth()
    {
        var gate = Find("Gate");
        // Each 1.1 s wait covers one full move. (10,0,0) is closed and (10,4,0) is open, and each
        // Change goes to the other one.
        gate.SendMessage("Open");
        Program.Wait(1.1f);
        gate.SendMessage("Close");
        Program.Wait(1.1f);
        Near(new Vector3(10f, 0f, 0f), gate.transform.position);

        gate.SendMessage("Change");
        Program.Wait(1.1f);
        Near(new Vector3(10f, 4f, 0f), gate.transform.position);
        gate.SendMessage("Change");
        Program.Wait(1.1f);
        Near(new Vector3(10f, 0f, 0f), gate.transform.position);
    }

    [Fact]
    public void RotorSpinsAboutItsAxisAndSlowsToAStopWhenOff()
    {
        var rotor = Get<RotorLevelObject>("Rotor");
        var blades = Get<RotateController>("Blades");
        rotor.SendMessage("RotateRight");
        Program.Wait(1.5f);

        // After 1.5 s turning right, the blades' Progress is at 1 and their rotation is about y
        // only.
        Assert.Equal(ERotorState.RotateRight, rotor.state);
        Assert.Equal(1f, blades.Progress);
        var turn = blades.transform.localRotation;
        Assert.True(turn.y != 0f && turn.x == 0f && turn.z == 0f);

        rotor.SendMessage("ChangeRotate");
        Host.Frame(0.02f);
        // ChangeRotate flips from right to left within one frame.
        Assert.Equal(ERotorState.RotateLeft, rotor.state);

        // A RotateRight sent while turning left ends in Off. After 3 s Progress is back to 0 and
        // the RotateController is disabled.
        rotor.SendMessage("RotateRight");
        Program.Wait(3f);
        Assert.Equal(ERotorState.Off, rotor.state);
        Assert.Equal(0f, blades.Progress);
        Assert.False(blades.enabled);
    }

    [Fact]
    public void RotorToTurnsByItsOffsetAndBackNotifyingOnCompletion()
    {
        Find("Timer").SetActive(false);
        var rotorTo = Get<RotorToLevelObject>("RotorTo");
        rotorTo.listeners = new[] { new GameObject("Printer").AddComponent<TestScript>().gameObject };
        rotorTo.methodName = "Print";

        rotorTo.Change();
        Program.Wait(1.1f);
        // Turning the forward axis (0,0,1) to (1,0,0) is a quarter turn about y, and one Print
        // follows it. The second Change turns the axis back to (0,0,1).
        var turned = rotorTo.transform.rotation * new Vector3(0f, 0f, 1f);
        Near(new Vector3(1f, 0f, 0f), turned);
        Assert.Equal(1, Count("Print"));

        rotorTo.Change();
        Program.Wait(1.1f);
        Near(new Vector3(0f, 0f, 1f), rotorTo.transform.rotation * new Vector3(0f, 0f, 1f));
    }

    [Fact]
    public void TimerNotifiesOnceOrInALoopWhileOn()
    {
        var printer = new GameObject("Printer").AddComponent<TestScript>().gameObject;
        var loop = Get<TimerLevelObject>("Timer");
        loop.listeners = new[] { printer };
        loop.methodName = "Print";
        // This second timer is built in code with a 1 s interval, and both timers notify the same
        // printer.
        var once = new GameObject("Once").AddComponent<TimerLevelObject>();
        once.interval = 1f;
        once.listeners = new[] { printer };
        once.methodName = "Print";

        Program.Wait(4.1f);
        // After 4.1 s the two timers have printed 3 times in total.
        Assert.Equal(3, Count("Print"));

        // Change switches the looping timer off, and the 4 s that follow add no Print, so the
        // total stays at 3.
        loop.SendMessage("Change");
        Program.Wait(4f);
        Assert.Equal(3, Count("Print"));
    }

    [Fact]
    public void CameraFollowsBehindAndAboveItsTargetAndTurnsToIt()
    {
        Program.Wait(3f);

        var camera = Find("Camera").transform;
        // After 3 s the camera sits at (0,4,-3). Its forward axis points along (0,-1,1)
        // normalized, which is 45 degrees downward.
        Near(new Vector3(0f, 4f, -3f), camera.position);
        Near(new Vector3(0f, -1f, 1f).normalized, camera.rotation * new Vector3(0f, 0f, 1f));
    }
}
