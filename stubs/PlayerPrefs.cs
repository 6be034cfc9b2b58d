// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, in memory, with an optional JSON file named by the host.
// Written from the callers in src/; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        static string path;

        static void Clear(string key) { ints.Remove(key); floats.Remove(key); strings.Remove(key); }
        public static void SetInt(string key, int value) { Clear(key); ints[key] = value; }
        public static void SetFloat(string key, float value) { Clear(key); floats[key] = value; }
        public static void SetString(string key, string value) { Clear(key); strings[key] = value ?? ""; }
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => ints.ContainsKey(key) || floats.ContainsKey(key) || strings.ContainsKey(key);
        public static void DeleteKey(string key) => Clear(key);
        public static void DeleteAll() { ints.Clear(); floats.Clear(); strings.Clear(); }

        public static void Load(string filePath)
        {
            path = filePath;
            DeleteAll();
            if (filePath == null || !File.Exists(filePath)) return;
            try
            {
                using var doc = JsonDocument.Parse(File.ReadAllText(filePath));
                var root = doc.RootElement;
                if (root.TryGetProperty("ints", out var e)) foreach (var p in e.EnumerateObject()) ints[p.Name] = p.Value.GetInt32();
                if (root.TryGetProperty("floats", out e)) foreach (var p in e.EnumerateObject()) floats[p.Name] = p.Value.GetSingle();
                if (root.TryGetProperty("strings", out e)) foreach (var p in e.EnumerateObject()) strings[p.Name] = p.Value.GetString();
            }
            catch (Exception ex) { DeleteAll(); Debug.LogWarning("PlayerPrefs: could not read " + filePath + ": " + ex.Message); }
        }

        /// <summary>
        /// Save writes nothing until Load has named a file, and nothing is saved on quit, unlike
        /// Unity, which keeps prefs in its own platform store.
        /// </summary>
        public static void Save()
        {
            if (path == null) return;
            var data = new SortedDictionary<string, object>
            {
                ["ints"] = new SortedDictionary<string, int>(ints),
                ["floats"] = new SortedDictionary<string, float>(floats),
                ["strings"] = new SortedDictionary<string, string>(strings),
            };
            File.WriteAllText(path, JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = true }));
        }

        internal static void ResetAll() { DeleteAll(); path = null; }
    }
}
