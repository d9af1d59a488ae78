// Stand-in for Plugin.Settings (CrossSettings.Current, ISettings): only the overloads this app calls.
// Values are kept in Settings.json under the local application data folder, read at first use and
// rewritten on every update, so they survive a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// Serves every typed get and set through one string dictionary behind a lock. Values are
    /// written with invariant culture, and dates in round-trip "o" form, then read back with
    /// TryParse, so a missing key or text that does not parse as the asked type gives the caller's
    /// default.
    /// </summary>
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool GetValueOrDefault(string key, bool defaultValue);
        int GetValueOrDefault(string key, int defaultValue);
        DateTime GetValueOrDefault(string key, DateTime defaultValue);

        bool AddOrUpdateValue(string key, string value);
        bool AddOrUpdateValue(string key, bool value);
        bool AddOrUpdateValue(string key, int value);
        bool AddOrUpdateValue(string key, DateTime value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly Lazy<ISettings> settings = new Lazy<ISettings>(() => new FileSettings());

        public static ISettings Current => settings.Value;
    }

    class FileSettings : ISettings
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly object gate = new object();
        readonly string path;
        readonly Dictionary<string, string> values;

        public FileSettings()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            Directory.CreateDirectory(folder);
            path = Path.Combine(folder, "Settings.json");
            values = File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }

        string Get(string key)
        {
            lock (gate) return values.TryGetValue(key, out var v) ? v : null;
        }

        bool Set(string key, string value)
        {
            lock (gate)
            {
                values[key] = value;
                File.WriteAllText(path, JsonConvert.SerializeObject(values, Formatting.Indented));
            }
            return true;
        }

        public string GetValueOrDefault(string key, string defaultValue) => Get(key) ?? defaultValue;

        public bool GetValueOrDefault(string key, bool defaultValue) =>
            bool.TryParse(Get(key), out var v) ? v : defaultValue;

        public int GetValueOrDefault(string key, int defaultValue) =>
            int.TryParse(Get(key), NumberStyles.Integer, Inv, out var v) ? v : defaultValue;

        public DateTime GetValueOrDefault(string key, DateTime defaultValue) =>
            DateTime.TryParse(Get(key), Inv, DateTimeStyles.RoundtripKind, out var v) ? v : defaultValue;

        public bool AddOrUpdateValue(string key, string value) => Set(key, value);
        public bool AddOrUpdateValue(string key, bool value) => Set(key, value.ToString(Inv));
        public bool AddOrUpdateValue(string key, int value) => Set(key, value.ToString(Inv));
        public bool AddOrUpdateValue(string key, DateTime value) => Set(key, value.ToString("o", Inv));
    }
}
