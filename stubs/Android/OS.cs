// Stand-in for Android.OS (Bundle, Build.VERSION) and Android.Runtime (GeneratedEnumAttribute).
// Build.VERSION.SdkInt reads the phone's SDK level (StandIn.Phone.SdkInt).
using System;
using System.Collections.Generic;
using StandIn;

namespace Android.OS
{
    // A string-keyed bag of values (intent extras, saved state).
    public partial class Bundle
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public bool ContainsKey(string key) { lock (values) return values.ContainsKey(key); }
        public object Get(string key) { lock (values) return values.TryGetValue(key, out var v) ? v : null; }
        public string GetString(string key) => Get(key) as string;
        public string[] GetStringArray(string key) => Get(key) as string[];
        public int Size() { lock (values) return values.Count; }

        internal void Put(string key, object value) { lock (values) values[key] = value; }
    }

    public static partial class Build
    {
        public static partial class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)Phone.SdkInt;
        }
    }

    /// <summary>
    /// Only O is named here; a cast of another level, such as the default Phone.SdkInt of 29, has
    /// no named member, while the real enum names each level.
    /// </summary>
    public enum BuildVersionCodes
    {
        O = 26,
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public partial class GeneratedEnumAttribute : Attribute { }
}
