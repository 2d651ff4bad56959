// Stand-in of Unity's PlayerPrefs: kept in a text file (the path in the environment
// variable PLAYERPREFS, else playerprefs.txt in the working folder), one "type key value" a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds values in a dictionary loaded once from the tab-separated file; each changed Set
    /// rewrites the whole file at once, unlike Unity, which saves only on PlayerPrefs.Save or quit.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, object> Prefs => prefs ??= !File.Exists(path) ? new Dictionary<string, object>() :
            File.ReadAllLines(path).Select(line => line.Split('\t', 3)).ToDictionary(parts => parts[1], parts =>
                parts[0] == "int" ? int.Parse(parts[2]) : parts[0] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2]);

        internal static void Reload() => prefs = null;

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static int GetInt(string key) => Prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        public static float GetFloat(string key) => Prefs.TryGetValue(key, out object value) && value is float number ? number : 0f;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            if (Prefs.TryGetValue(key, out object old) && old.Equals(value)) return;
            Prefs[key] = value;
            File.WriteAllLines(path, Prefs.Select(pref => (pref.Value is int ? "int" : pref.Value is float ? "float" : "string")
                + "\t" + pref.Key + "\t" + Convert.ToString(pref.Value, CultureInfo.InvariantCulture)));
        }
    }
}
