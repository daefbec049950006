// Stand-in for the Unity engine: value types, PlayerPrefs in memory, the simulated clock, Random
// and Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory for the process, unlike Unity, which saves prefs to disk.
        /// </summary>
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => prefs[key] = value;

        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetString(string key, string value) => prefs[key] = value;

        public static void DeleteKey(string key) => prefs.Remove(key);

        public static void DeleteAll() => prefs.Clear();
    }

    /// <summary>
    /// The clock moves only as EngineHost.Run plays frames.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1f;

        public static float realtimeSinceStartup => (float)EngineHost.realtime;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Resources
    {
        /// <summary>
        /// Loads path.png from the Resources folder beside the program; null when absent.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            // Only checks that the file exists and returns an empty object named after the path,
            // where Unity loads the asset itself.
            return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = path } : null;
        }
    }
}
