// Stand-in for the Unity engine's Application, PlayerPrefs, Input, Time and WaitForSeconds: only
// the members that src/ and the host call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// The named scene is built at the end of this frame, after every object of the loaded
        /// one is destroyed.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.pendingScene = name;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opens URL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("The game quits");
            Engine.quitRequested = true;
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Input
    {
        public static bool GetKey(string name)
        {
            return Engine.heldKey == name;
        }
    }

    public static class Time
    {
        public static float timeSinceLevelLoad
        {
            get { return (Engine.frameCount - Engine.levelLoadFrame) / (float)Engine.FramesPerSecond; }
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
