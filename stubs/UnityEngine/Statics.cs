// Stand-in for the Unity engine (UnityEngine): input, time, random numbers, the log, the
// application and resources. The host (Host.cs) sets what the device would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random(1);

        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);

        /// <summary>The upper end excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Addresses and quit requests are recorded, never acted on.</summary>
    public static class Application
    {
        internal static readonly List<string> openedUrls = new List<string>();
        internal static bool quitRequested;

        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("Quit");
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>The prefab the host registered under that path, else null.</summary>
        public static Object Load(string path) => prefabs.TryGetValue(path, out var prefab) ? prefab : null;
    }
}
