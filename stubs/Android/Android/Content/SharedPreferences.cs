// Stand-in for Android's SharedPreferences (Mono.Android's ISharedPreferences and its editor):
// named key/value stores persisted, in Android's own XML format, to
// <data folder>/shared_prefs/<name>.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Runtime;

namespace Android.Content
{
    public interface ISharedPreferences : IJavaObject
    {
        bool Contains(string key);

        string GetString(string key, string defValue);

        int GetInt(string key, int defValue);

        bool GetBoolean(string key, bool defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor Clear();

        bool Commit();

        void Apply();
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();

        readonly string file;
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        SharedPreferences(string file)
        {
            this.file = file;
            if (File.Exists(file))
                Load();
        }

        /// <summary>
        /// The store of this name in the current app's data folder (one instance per file, as on Android).
        /// </summary>
        public static SharedPreferences Get(string name)
        {
            string file = Path.Combine(ActivityThread.DataDir, "shared_prefs", name + ".xml");
            lock (open)
            {
                if (!open.TryGetValue(file, out SharedPreferences prefs))
                    open[file] = prefs = new SharedPreferences(file);
                return prefs;
            }
        }

        /// <summary>
        /// Forgets the open stores (a new app or data folder).
        /// </summary>
        public static void Reset()
        {
            lock (open)
                open.Clear();
        }

        void Load()
        {
            foreach (XElement e in XDocument.Load(file).Root.Elements())
            {
                string key = (string)e.Attribute("name");
                string value = (string)e.Attribute("value");
                // Other element kinds, such as string sets, are skipped, so they are not kept and
                // the next Commit rewrites the file without them, where Android keeps string sets.
                switch (e.Name.LocalName)
                {
                    case "string": map[key] = e.Value; break;
                    case "int": map[key] = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "long": map[key] = long.Parse(value, CultureInfo.InvariantCulture); break;
                    case "float": map[key] = float.Parse(value, CultureInfo.InvariantCulture); break;
                    case "boolean": map[key] = bool.Parse(value); break;
                }
            }
        }

        void Save()
        {
            var root = new XElement("map");
            foreach (var pair in map)
            {
                switch (pair.Value)
                {
                    case string s: root.Add(new XElement("string", new XAttribute("name", pair.Key), s)); break;
                    case int i: root.Add(new XElement("int", new XAttribute("name", pair.Key), new XAttribute("value", i))); break;
                    case long l: root.Add(new XElement("long", new XAttribute("name", pair.Key), new XAttribute("value", l))); break;
                    case float f: root.Add(new XElement("float", new XAttribute("name", pair.Key), new XAttribute("value", f.ToString(CultureInfo.InvariantCulture)))); break;
                    case bool b: root.Add(new XElement("boolean", new XAttribute("name", pair.Key), new XAttribute("value", b ? "true" : "false"))); break;
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var writer = new StreamWriter(file, false, new System.Text.UTF8Encoding(false)))
                new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root).Save(writer);
        }

        public bool Contains(string key)
        {
            lock (map)
                return map.ContainsKey(key);
        }

        T Get<T>(string key, T defValue)
        {
            lock (map)
            {
                if (!map.TryGetValue(key, out object value))
                    return defValue;
                if (value is T t)
                    return t;
            }
            // A value stored under another type fails as on Android (ClassCastException).
            throw new InvalidCastException("key " + key + " is not a " + typeof(T).Name);
        }

        public string GetString(string key, string defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            bool clear;

            public Editor(SharedPreferences prefs)
            {
                this.prefs = prefs;
            }

            ISharedPreferencesEditor Put(string key, object value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor Clear()
            {
                clear = true;
                return this;
            }

            public bool Commit()
            {
                lock (prefs.map)
                {
                    if (clear)
                        prefs.map.Clear();
                    foreach (var pair in changes)
                    {
                        if (pair.Value == null)
                            prefs.map.Remove(pair.Key);
                        else
                            prefs.map[pair.Key] = pair.Value;
                    }
                    changes.Clear();
                    clear = false;
                    // A failing write throws out of Commit instead of returning false as on
                    // Android.
                    prefs.Save();
                }
                return true;
            }

            public void Apply()
            {
                // Writes at once on the calling thread, where Android applies to memory and writes
                // the file in the background.
                Commit();
            }
        }
    }
}
