// Stand-in for UnityEngine's services: Time, Debug, PlayerPrefs, Application, WaitForSeconds and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Read once from Engine.FrameTime when the class loads, so it stays fixed unless
        /// reassigned, while Unity's deltaTime changes every frame.
        /// </summary>
        public static float deltaTime = Engine.FrameTime;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }

        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    // Kept in memory for as long as the player runs.
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key) { return values.ContainsKey(key) ? values[key] : 0; }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static string Dump()
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                pairs.Add(pair.Key + "=" + pair.Value);
            }
            return string.Join(" ", pairs);
        }
    }

    public static class Application
    {
        // What the Player Settings would hold; the host sets it.
        public static string bundleIdentifier = "";

        public static void LoadLevel(string name) { Engine.RequestLoad(name); }

        /// <summary>
        /// Only writes the URL to Engine.Out, where Unity would open it in the browser or store.
        /// </summary>
        public static void OpenURL(string url) { Engine.Out.WriteLine("open " + url); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress;
        public bool isDone;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation { scene = sceneName };
            Engine.asyncLoads.Add(operation);
            return operation;
        }
    }
}
