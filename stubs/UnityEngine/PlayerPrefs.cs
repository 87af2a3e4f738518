/*
 * A stand-in for the Unity engine: PlayerPrefs. Int, float and string values are kept apart, so a
 * Get of another type answers the default. They live in playerprefs.txt in the working directory,
 * one "type<TAB>key<TAB>value" a line: read at start, written by Save() and when the program ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
    public static class PlayerPrefs {
        const string File = "playerprefs.txt";
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static PlayerPrefs() {
            if (System.IO.File.Exists(File)) {
                foreach (string line in System.IO.File.ReadAllLines(File)) {
                    string[] part = line.Split('\t');
                    if (part.Length < 3) continue;
                    if (part[0] == "int") values[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
                    else if (part[0] == "float") values[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
                    else values[part[1]] = part[2];
                }
            }
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save();
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }

        static T Get<T>(string key, T defaultValue) {
            object value;
            return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static void Save() {
            using (StreamWriter writer = new StreamWriter(File)) {
                foreach (KeyValuePair<string, object> pair in values) {
                    string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                    writer.WriteLine(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
