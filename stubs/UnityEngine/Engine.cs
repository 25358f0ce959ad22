// Stand-in for the Unity engine (UnityEngine), not the engine: time, log, saved values, scenes, the mouse
// and the camera. PlayerPrefs live in PlayerPrefs.txt in the working folder, so they survive a restart;
// OpenURL prints the address and opens nothing; one screen pixel is one world unit from the camera.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FileName)
                        ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
                        : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        /// <summary>
        /// Writes the file on every SetInt and DeleteAll, whereas Unity keeps changes in memory and
        /// writes them to disk at quit or on PlayerPrefs.Save.
        /// </summary>
        static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Application
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static string loadedLevelName { get; private set; }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(Environment.CurrentDirectory, "StreamingAssets"); }
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then sends
        /// OnLevelWasLoaded.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded");
                return;
            }
            foreach (var root in Transform.roots.ToArray())
                if (!root.gameObject.keep)
                    Object.Destroy(root.gameObject);
            loadedLevelName = name;
            GameObject.Build(build);
            foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
                go.SendMessage("OnLevelWasLoaded", scenes.Keys.ToList().IndexOf(name));
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Input
    {
        internal static bool pressed;
        internal static bool wasPressed;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2 always read false here, unlike in Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed && !wasPressed;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && pressed;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !pressed && wasPressed;
        }
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first Camera among active objects and does not check the MainCamera tag or
        /// whether the camera is enabled, both of which Unity's Camera.main requires.
        /// </summary>
        public static Camera main
        {
            get { return (Camera)Object.FindObjectOfType(typeof(Camera)); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + position;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    public class Rigidbody : Component
    {
    }

    public class Collider : Component
    {
    }

    public class PhysicMaterial : Object
    {
    }

    public class AudioClip : Object
    {
    }
}
