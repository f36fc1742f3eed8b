// Stand-in for the Unity engine: PlayerPrefs, written through to <persistentDataPath>/PlayerPrefs.json.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;
        static string loaded;

        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Data
        {
            get
            {
                if (loaded != File)
                {
                    loaded = File;
                    data = System.IO.File.Exists(loaded) ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(loaded)) : new();
                }
                return data;
            }
        }

        static string Get(string key, char type) => Data.TryGetValue(key, out var v) && v[0] == type ? v[2..] : null;

        /// <summary>
        /// Each changed value is written to the file at once through Save, whereas Unity keeps
        /// changes in memory until Save is called or the application quits.
        /// </summary>
        static void Set(string key, char type, string value)
        {
            value = type + ":" + value;
            if (Data.TryGetValue(key, out var old) && old == value) return;
            Data[key] = value;
            Save();
        }

        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is { } v ? int.Parse(v) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, 'f') is { } v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString());
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value);

        public static void DeleteKey(string key)
        {
            if (Data.Remove(key)) Save();
        }

        public static void Save() => System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Data));
    }
}
