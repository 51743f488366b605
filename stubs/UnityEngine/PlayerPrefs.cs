// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): not the engine. Kept in memory; Save() (and the end of the
// process) writes them to Host.PrefsFile as JSON when the host names one, and they are read from it when first used after.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        static Store store = new Store();
        static string readFrom;

        static PlayerPrefs() => AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save();

        static Store Data
        {
            get
            {
                if (Host.PrefsFile != null && Host.PrefsFile != readFrom)
                {
                    readFrom = Host.PrefsFile;
                    if (File.Exists(readFrom)) store = JsonSerializer.Deserialize<Store>(File.ReadAllText(readFrom), options);
                }
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            DeleteKey(key);
            store.ints[key] = value;
        }

        public static void SetString(string key, string value)
        {
            DeleteKey(key);
            store.strings[key] = value;
        }

        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || store.strings.ContainsKey(key);

        /// <summary>
        /// DeleteKey is private in this stub, but Unity makes it public.
        /// </summary>
        static void DeleteKey(string key)
        {
            Data.ints.Remove(key);
            store.strings.Remove(key);
        }

        public static void DeleteAll()
        {
            Data.ints.Clear();
            store.strings.Clear();
        }

        public static void Save()
        {
            // When Host.PrefsFile is null, nothing is written and values last only for the
            // process, while Unity always keeps them in the platform's store.
            if (Host.PrefsFile != null) File.WriteAllText(Host.PrefsFile, JsonSerializer.Serialize(Data, options));
        }

        internal static void Reset()
        {
            store = new Store();
            readFrom = null;
        }
    }
}
