// Stand-in for the Unity engine's static services: time, random numbers, the pointer, PlayerPrefs
// (kept in a file that the host names, as a device keeps them), and plain settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // the upper bound is left out
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Input
    {
        internal static bool mouseDown;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, float> values;
        static string file;

        // the host names the file; what is in it is read at once
        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values = new Dictionary<string, float>();
                if (file != null && File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int eq = line.LastIndexOf('=');
                        values[line.Substring(0, eq)] = float.Parse(line.Substring(eq + 1), CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        static Dictionary<string, float> Values => values ?? (values = new Dictionary<string, float>());

        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out float value) ? value : defaultValue;

        // written through at once, as a device keeps them when the app is closed
        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            if (file == null)
            {
                return;
            }
            var lines = new List<string>();
            foreach (KeyValuePair<string, float> pair in Values)
            {
                lines.Add(pair.Key + "=" + pair.Value.ToString("R", CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(file, lines);
        }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }

        // stand-in for the browser: the address is printed
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class Screen
    {
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
    }
}
