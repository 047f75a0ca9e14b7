// Stand-in for the Xamarin.Essentials package: Preferences, kept in Platform.DataDirectory/preferences.json.
// Every call reads the file and every change rewrites it, so values survive a restart.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Only string values in the default store are kept here; Xamarin.Essentials also has typed Get
    /// and Set overloads and a shared-name argument.
    /// </summary>
    public static class Preferences
    {
        private static readonly object Sync = new object();

        private static string FilePath => Path.Combine(Platform.DataDirectory, "preferences.json");

        public static bool ContainsKey(string key)
        {
            lock (Sync)
                return Load().ContainsKey(key);
        }

        public static string Get(string key, string defaultValue)
        {
            lock (Sync)
            {
                string value;
                return Load().TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        /// <summary>A null value removes the key.</summary>
        public static void Set(string key, string value)
        {
            lock (Sync)
            {
                var values = Load();
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = value;
                Save(values);
            }
        }

        public static void Remove(string key)
        {
            lock (Sync)
            {
                var values = Load();
                if (values.Remove(key))
                    Save(values);
            }
        }

        private static Dictionary<string, string> Load()
        {
            if (!File.Exists(FilePath))
                return new Dictionary<string, string>();

            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                ?? new Dictionary<string, string>();
        }

        private static void Save(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
    }
}
