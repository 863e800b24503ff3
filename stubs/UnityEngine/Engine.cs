// Stands in for the Unity engine: the host side that holds the running scene's objects and runs
// one physics step at a time, with the time, input, quitting and resources the scripts read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static int steps;

        /// <summary>
        /// An object outside the running scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// One physics step in Unity's order: Start, FixedUpdate, invokes and coroutines, then
        /// the destroyed objects leave and the time moves on.
        /// </summary>
        public static void Step()
        {
            SceneManager.Load();
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.enabled && behaviour.started == false)
                {
                    behaviour.started = true;
                    behaviour.Message("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.enabled && behaviour.started)
                {
                    behaviour.Message("FixedUpdate");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.RunInvokesAndCoroutines();
            }
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            steps++;
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime => fixedDeltaTime;
        public static float time => Engine.steps * fixedDeltaTime;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();

        /// <summary>
        /// Host side: the keys, and mouse buttons as "mouse 0", held from now on.
        /// </summary>
        public static void Hold(params string[] names)
        {
            held.Clear();
            held.UnionWith(names);
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetMouseButton(int button) => held.Contains("mouse " + button);
        public static bool anyKey => held.Count > 0;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Resources
    {
        /// <summary>
        /// A Texture named after path when Resources/path.* lies beside the program; no picture
        /// data is read.
        /// </summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0)
            {
                return new Texture { name = path };
            }
            return null;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
