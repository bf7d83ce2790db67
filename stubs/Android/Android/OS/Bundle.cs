// Stand-in for Mono.Android's Android.OS.Bundle: a string-keyed map of values (extras,
// fragment arguments, analytics parameters).
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        /// <summary>
        /// Any null key makes these puts and gets throw ArgumentNullException, while Android's
        /// Bundle accepts null as a key.
        /// </summary>
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public bool IsEmpty => map.Count == 0;

        internal object Get(string key) => map.TryGetValue(key, out object value) ? value : null;

        internal void Put(string key, object value) => map[key] = value;

        T Get<T>(string key, T defaultValue) => map.TryGetValue(key, out object value) && value is T t ? t : defaultValue;

        public void PutString(string key, string value) => map[key] = value;
        public void PutInt(string key, int value) => map[key] = value;

        public string GetString(string key) => Get<string>(key, null);
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public string[] GetStringArray(string key) => Get<string[]>(key, null);

        public override string ToString()
        {
            return "Bundle[{" + string.Join(", ", map.Select(p => p.Key + "=" + p.Value)) + "}]";
        }
    }
}
