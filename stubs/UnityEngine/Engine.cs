// A stand-in for the Unity engine: the frame loop that Unity runs for the scene, and the static
// helpers that the scripts call. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's own part, which no script calls: it keeps the scene and runs its frames at a fixed
    /// step of game time.
    /// </summary>
    public static class Engine
    {
        public const int FramesPerSecond = 10;
        internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(Object obj, float time)> marked = new List<(Object, float)>();
        static int frame;

        /// <summary>Empties the scene and sets the clock and the level asked for back to the start.</summary>
        public static void Reset()
        {
            scene.Clear();
            marked.Clear();
            frame = 0;
            Time.time = 0;
            Application.loadedLevel = -1;
        }

        /// <summary>Keeps the object out of the scene, as a prefab: it does not run, and Instantiate copies it in.</summary>
        public static void Prefab(GameObject gameObject) => scene.Remove(gameObject);

        /// <summary>
        /// One frame: Start once for each enabled script that has not started, Update for every enabled
        /// script, then what Destroy marked and is due goes. A script's exception is logged and the frame
        /// goes on.
        /// </summary>
        public static void Step()
        {
            Time.time = frame++ / (float)FramesPerSecond;
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts.Where(script => script.enabled && !script.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(script => script.enabled && script.started))
            {
                Call(script, "Update");
            }
            foreach ((Object obj, float time) due in marked.Where(due => due.time <= Time.time).ToList())
            {
                marked.Remove(due);
                Remove(due.obj);
            }
        }

        /// <summary>Runs the frames of that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * FramesPerSecond); i++) Step();
        }

        internal static void MarkForDestroy(Object obj, float time) => marked.Add((obj, time));

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                scene.Remove(gameObject);
                foreach (Component component in gameObject.components) component.destroyed = true;
                gameObject.components.Clear();
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        static void Call(MonoBehaviour script, string methodName)
        {
            try
            {
                script.GetType().GetMethod(methodName, Methods, Type.EmptyTypes)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(script.gameObject.name + " " + script.GetType().Name + "." + methodName + ": " + e);
            }
        }
    }

    public static class Time
    {
        /// <summary>Seconds of game time at the start of this frame.</summary>
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        /// <summary>A whole number from min up to max, max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Application
    {
        /// <summary>The build index last asked for by LoadLevel; -1 until one is.</summary>
        public static int loadedLevel { get; internal set; } = -1;

        public static event Action quitting;

        /// <summary>Only records the level asked for: there are no other scenes here.</summary>
        public static void LoadLevel(int index) => loadedLevel = index;

        public static void Quit() => quitting?.Invoke();
    }
}
