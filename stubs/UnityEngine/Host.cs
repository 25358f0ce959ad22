// Not Unity's API: the host side of the engine stand-in, for the start and the tests. It plays the part of
// Unity's player loop: registers scene builders, runs one frame, sets the mouse and quits.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static void AddScene(string name, Action build)
        {
            Application.scenes[name] = build;
        }

        /// <summary>
        /// One frame: Start where it has not run, Update, coroutines, then LateUpdate, for the enabled
        /// components of active objects.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            var behaviours = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();
            foreach (var behaviour in behaviours.Where(Live))
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            foreach (var behaviour in behaviours.Where(Live))
                behaviour.Call("Update");
            Coroutine.Run();
            foreach (var behaviour in behaviours.Where(Live))
                behaviour.Call("LateUpdate");
            Input.wasPressed = Input.pressed;
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.awoken && behaviour.on && behaviour.gameObject.activeInHierarchy;
        }

        public static void Mouse(Vector3 position, bool pressed)
        {
            Input.mousePosition = position;
            Input.pressed = pressed;
        }

        /// <summary>
        /// Sends OnApplicationQuit, then destroys every object, kept ones too.
        /// </summary>
        public static void Quit()
        {
            foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
                go.SendMessage("OnApplicationQuit");
            foreach (var root in Transform.roots.ToArray())
                Object.Destroy(root.gameObject);
        }
    }
}
