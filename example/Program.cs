/*
 * Drives the game from text commands on standard input, one per line. Main builds and loads the
 * scenes, runs one frame, then passes each non-blank line to Run until input ends or a line reads
 * "quit". Every frame is stepped by Host.Frame with the fixed FrameTime. click, send and load act
 * and then step one frame. drag and wait step their own frames, and show only prints.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Reads the player's input, one command a line, and runs the engine stand-in's frames.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds given to every Host.Frame call; Wait divides by it, so waiting 1 second runs 50
    /// frames.
    /// </summary>
    const float FrameTime = 0.02f;

    public static void Main()
    {
        Scenes.Start();
        Host.Frame(FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
                Run(words);
        }
        Host.Quit();
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                // Target prints a message and returns null when no active object has that name, so
                // ?. skips the message in that case.
                Target(words[1])?.SendMessage("OnClick");
                break;
            case "send":
                // The optional fourth word is typed by Argument, so "send Gate Open true" passes a
                // bool. Only a non-null result is printed.
                var result = Target(words[1])?.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
                if (result != null)
                    Console.WriteLine(result);
                break;
            case "drag":
                // Every word after "drag" must parse as an invariant-culture float, and at least
                // four are needed; the two-argument Vector3 constructor leaves z at 0.
                var p = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                Drag(new Vector3(p[0], p[1]), new Vector3(p[2], p[3]));
                // Drag has already stepped its frames, so return skips the shared frame at the end
                // of Run.
                return;
            case "wait":
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "load":
                Application.LoadLevel(words[1]);
                break;
            case "show":
                // Lists every GameObject without advancing a frame.
                foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
                {
                    var t = go.transform;
                    var label = go.GetComponent<UILabel>();
                    var panel = go.GetComponent<UIPanel>();
                    // Rotation and colour are compared by their printed strings, so differences
                    // too small to print are treated as identity or white and left out.
                    Console.WriteLine(Path(t) + " " + t.position
                        + (t.rotation.ToString() != Quaternion.identity.ToString() ? " rotation " + t.rotation : "")
                        + (label != null ? " \"" + label.text.Replace("\n", "\\n") + "\"" : "")
                        + (label != null && label.color.ToString() != Color.white.ToString() ? " " + label.color : "")
                        + (panel != null ? " alpha " + panel.alpha : ""));
                }
                return;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                return;
        }
        // One frame after click, send or load lets the action take effect before the next command
        // is read.
        Host.Frame(FrameTime);
    }

    public static void Wait(float seconds)
    {
        for (var i = 0; i < Math.Round(seconds / FrameTime); i++)
            Host.Frame(FrameTime);
    }

    /// <summary>
    /// Presses the mouse at from, moves it a pixel a frame to to, and releases it there.
    /// </summary>
    public static void Drag(Vector3 from, Vector3 to)
    {
        // The step count is the larger axis distance, truncated. From (0,0) to (10,3.5) gives 10
        // steps, so the mouse is pressed at 11 points including both ends; when both points are
        // equal it is pressed once, at to.
        var steps = (int)Math.Max(Math.Abs(to.x - from.x), Math.Abs(to.y - from.y));
        for (var i = 0; i <= steps; i++)
        {
            Host.Mouse(Vector3.Lerp(from, to, steps == 0 ? 1f : (float)i / steps), true);
            Host.Frame(FrameTime);
        }
        // The release is reported at the end point and gets one more frame.
        Host.Mouse(to, false);
        Host.Frame(FrameTime);
    }

    static GameObject Target(string name)
    {
        var go = GameObject.Find(name);
        if (go == null)
            Console.WriteLine("No active object " + name);
        return go;
    }

    static object Argument(string word)
    {
        bool flag;
        float number;
        if (bool.TryParse(word, out flag))
            return flag;
        // bool is tried first, so "true" is not kept as a string; "1.5" becomes a float and
        // anything else stays a string.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : (object)word;
    }

    static string Path(Transform t)
    {
        // Recurses up to the root and joins the names with slashes, e.g. "Windows/BuyWindow".
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
