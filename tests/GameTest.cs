/*
 * Test parallelization is off because the constructor swaps the process-wide Console output and
 * resets shared static state, which concurrent tests would clash on. Click and Load each run one
 * 0.02 s frame after acting.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from wiped PlayerPrefs and a fresh main menu, built as the start builds it; the log is
/// kept to read.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Kept so Dispose can restore the console the test runner had.
    /// </summary>
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Host.Quit();
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
        Scenes.Start();
        Host.Frame(0.02f);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Get<T>(string name) where T : Component
    {
        return Find(name).GetComponent<T>();
    }

    protected static string Text(string name)
    {
        return Get<UILabel>(name).text;
    }

    protected static void Click(string name)
    {
        Find(name).SendMessage("OnClick");
        Host.Frame(0.02f);
    }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Host.Frame(0.02f);
    }

    protected int Count(string text)
    {
        // Counts matching lines, not occurrences, over everything logged since the constructor.
        return log.ToString().Split('\n').Count(line => line.Contains(text));
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        // The tolerance is a distance of 0.01, so (1,0,0) against (1.005,0,0) passes.
        Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
    }
}
