// Stand-in for Mono.Android's Android.OS.Bundle: a string-keyed map of values (extras,
// fragment arguments, analytics parameters).
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle b)
        {
            if (b != null)
                PutAll(b);
        }

        public int Size() => map.Count;

        public bool IsEmpty => map.Count == 0;

        public ICollection<string> KeySet() => map.Keys.ToList();

        public bool ContainsKey(string key) => map.ContainsKey(key);

        public void Remove(string key) => map.Remove(key);

        public void Clear() => map.Clear();

        public void PutAll(Bundle bundle)
        {
            foreach (var pair in bundle.map)
                map[pair.Key] = pair.Value;
        }

        internal object Get(string key) => map.TryGetValue(key, out object value) ? value : null;

        internal void Put(string key, object value) => map[key] = value;

        T Get<T>(string key, T defaultValue) => map.TryGetValue(key, out object value) && value is T t ? t : defaultValue;

        public void PutString(string key, string value) => map[key] = value;
        public void PutInt(string key, int value) => map[key] = value;
        public void PutLong(string key, long value) => map[key] = value;
        public void PutBoolean(string key, bool value) => map[key] = value;
        public void PutDouble(string key, double value) => map[key] = value;
        public void PutFloat(string key, float value) => map[key] = value;
        public void PutStringArray(string key, string[] value) => map[key] = value;
        public void PutIntArray(string key, int[] value) => map[key] = value;
        public void PutBundle(string key, Bundle value) => map[key] = value;
        public void PutStringArrayList(string key, IList<string> value) => map[key] = value;

        public string GetString(string key) => Get<string>(key, null);
        public string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public long GetLong(string key) => Get(key, 0L);
        public long GetLong(string key, long defaultValue) => Get(key, defaultValue);
        public bool GetBoolean(string key) => Get(key, false);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public double GetDouble(string key) => Get(key, 0d);
        public double GetDouble(string key, double defaultValue) => Get(key, defaultValue);
        public float GetFloat(string key) => Get(key, 0f);
        public float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public string[] GetStringArray(string key) => Get<string[]>(key, null);
        public int[] GetIntArray(string key) => Get<int[]>(key, null);
        public Bundle GetBundle(string key) => Get<Bundle>(key, null);
        public IList<string> GetStringArrayList(string key) => Get<IList<string>>(key, null);

        public override string ToString()
        {
            return "Bundle[{" + string.Join(", ", map.Select(p => p.Key + "=" + p.Value)) + "}]";
        }
    }
}
