// Stand-in for the Unity engine's services (not Unity itself): Time, in-memory PlayerPrefs,
// Debug.Log to the console, Resources.Load from the Resources folder beside the build, and audio
// with no device behind it. Only the members the game calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static float GetFloat(string key, float defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) ? (float)value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Finds path.* in the Resources folder beside the build: fonts only; null when there is none.
        /// </summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*") : new string[0];
            if (files.Length == 0 || Path.GetExtension(files[0]) != ".ttf")
            {
                return null;
            }
            return new Font { name = path };
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// There is no audio device here: nothing is heard.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }
}
