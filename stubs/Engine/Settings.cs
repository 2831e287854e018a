// Stand-in for Unity's PlayerPrefs, Screen, QualitySettings and Application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>Saved settings, kept in a text file (PLAYERPREFS_PATH, else ~/.magicae-mundi/playerprefs.txt):
    /// one "key TAB f|s TAB value" a line, read on first use and written on every Set.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
                if (!string.IsNullOrEmpty(p))
                {
                    return p;
                }
                string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                return Path.Combine(home, ".magicae-mundi", "playerprefs.txt");
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    Load();
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
            Write();
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
            Write();
        }

        static void Load()
        {
            string path = FilePath;
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                {
                    continue;
                }
                string key = Unescape(parts[0]);
                string value = Unescape(parts[2]);
                float f;
                if (parts[1] == "f" && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                {
                    values[key] = f;
                }
                else if (parts[1] == "s")
                {
                    values[key] = value;
                }
            }
        }

        static void Write()
        {
            string path = FilePath;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                bool isFloat = kv.Value is float;
                string text = isFloat ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : (string)kv.Value;
                sb.Append(Escape(kv.Key)).Append('\t').Append(isFloat ? "f" : "s").Append('\t').Append(Escape(text)).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            string tmp = path + ".tmp";
            File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
            File.Move(tmp, path, true);
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>A display mode.</summary>
    public struct Resolution
    {
        public int width;
        public int height;
    }

    /// <summary>A stand-in display with a fixed list of modes.</summary>
    public static class Screen
    {
        static readonly Resolution[] modes =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
            new Resolution { width = 2560, height = 1440 },
        };

        static Resolution current = modes[2];

        /// <summary>The supported modes (a new array each call, as in Unity).</summary>
        public static Resolution[] resolutions { get { return (Resolution[])modes.Clone(); } }

        public static Resolution currentResolution { get { return current; } }

        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The change takes effect at once and accepts any size, even one not in the list;
            // Unity applies it when the current frame ends.
            current = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    /// <summary>Six quality levels, by index.</summary>
    public static class QualitySettings
    {
        static readonly string[] levelNames = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level = 5;

        public static string[] names { get { return (string[])levelNames.Clone(); } }

        public static int GetQualityLevel() { return level; }

        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            // Only the index is stored, so no settings change and applyExpensiveChanges is
            // ignored, whereas Unity applies the level's settings.
            level = Mathf.Clamp(index, 0, levelNames.Length - 1);
        }
    }

    public static class Application
    {
        /// <summary>The entry assembly's version, "major.minor.build".</summary>
        public static string version
        {
            get
            {
                // The entry assembly's version is used, whereas Unity returns the version set in
                // the Player Settings.
                Version v = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version;
                return v != null ? v.ToString(3) : "0.0.0";
            }
        }

        public static bool isPlaying { get { return true; } }

        /// <summary>Ends the run (the host stops).</summary>
        public static void Quit()
        {
            Engine.Quit();
        }
    }
}
