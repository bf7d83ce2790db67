// Part of the stand-in for Android's resource system: maps the app's resource ids (the int
// constants of its Resource class, e.g. Resource.Layout.main) to their names by reflection over
// the app assembly, and reads the app's Resources/ folder copied beside it (layout/*.xml and
// values/*.xml: strings, colours, dimensions, integers, bools, string arrays) and the manifest beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Android.Content.Res
{
    internal static class ResourceTable
    {
        static readonly object sync = new object();
        static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
        static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static readonly Dictionary<string, string[]> arrays = new Dictionary<string, string[]>();
        static readonly Dictionary<string, XDocument> layouts = new Dictionary<string, XDocument>(StringComparer.OrdinalIgnoreCase);
        static int nextId = 0x0f000000;

        /// <summary>
        /// The app's Resources folder (beside the app assembly).
        /// </summary>
        public static string ResourcesDir { get; private set; }

        /// <summary>
        /// The app's manifest (Properties/AndroidManifest.xml beside the Resources folder), or null.
        /// </summary>
        public static XElement Manifest { get; private set; }

        public static void Load(Assembly app, string resourcesDir)
        {
            lock (sync)
            {
                names.Clear();
                ids.Clear();
                values.Clear();
                arrays.Clear();
                layouts.Clear();
                Type[] types;
                try
                {
                    types = app.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type resource in types.Where(t => t.Name == "Resource" && !t.IsNested))
                {
                    foreach (Type kind in resource.GetNestedTypes())
                    {
                        string key = Kind(kind.Name);
                        foreach (FieldInfo field in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
                        {
                            if (field.FieldType != typeof(int))
                                continue;
                            Add(key, field.Name, (int)field.GetValue(null));
                        }
                    }
                }
                ResourcesDir = resourcesDir ?? Path.Combine(Path.GetDirectoryName(app.Location) ?? ".", "Resources");
                string manifest = Path.Combine(ResourcesDir, "..", "Properties", "AndroidManifest.xml");
                Manifest = File.Exists(manifest) ? XDocument.Load(manifest).Root : null;
                // Only the unqualified values folder is read; qualified ones such as values-de are
                // ignored, where Android picks them by the device configuration.
                string valuesDir = Path.Combine(ResourcesDir, "values");
                if (Directory.Exists(valuesDir))
                {
                    foreach (string file in Directory.GetFiles(valuesDir, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                        LoadValues(XDocument.Load(file));
                }
            }
        }

        /// <summary>
        /// The resource type key of a Resource nested class (Dimension -> dimen, Animation -> anim ...).
        /// </summary>
        static string Kind(string className)
        {
            switch (className.ToLowerInvariant())
            {
                case "dimension": return "dimen";
                case "animation": return "anim";
                case "boolean": return "bool";
                case "animator": return "animator";
                default: return className.ToLowerInvariant();
            }
        }

        static void Add(string kind, string name, int value)
        {
            if (!names.TryGetValue(kind, out var byValue))
                names[kind] = byValue = new Dictionary<int, string>();
            if (!ids.TryGetValue(kind, out var byName))
                ids[kind] = byName = new Dictionary<string, int>();
            if (!byValue.ContainsKey(value))
                byValue[value] = name;
            if (!byName.ContainsKey(name))
                byName[name] = value;
        }

        static void LoadValues(XDocument doc)
        {
            foreach (XElement e in doc.Root.Elements())
            {
                string name = (string)e.Attribute("name");
                if (name == null)
                    continue;
                string kind = e.Name.LocalName;
                if (kind == "item")
                    kind = (string)e.Attribute("type") ?? "item";
                switch (kind)
                {
                    case "string-array":
                    case "integer-array":
                    case "array":
                        arrays["array/" + name] = e.Elements("item").Select(i => Unescape(i.Value)).ToArray();
                        break;
                    case "string":
                        values["string/" + name] = Unescape(InnerText(e));
                        break;
                    case "color":
                    case "dimen":
                    case "integer":
                    case "bool":
                        values[kind + "/" + name] = e.Value.Trim();
                        break;
                }
            }
        }

        static string InnerText(XElement e)
        {
            // Styling tags inside a string (<b>, <i> ...) keep only their text.
            return string.Concat(e.Nodes().Select(n => n is XElement x ? x.Value : n is XText t ? t.Value : ""));
        }

        /// <summary>
        /// Android resource string escapes: \n, \t, \', \", \\ and surrounding quotes.
        /// </summary>
        static string Unescape(string s)
        {
            s = s.Trim();
            // Only quotes around the whole string are removed and inner runs of whitespace are
            // kept, where Android collapses whitespace runs outside quotes.
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                s = s.Substring(1, s.Length - 2);
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    b.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
                else
                {
                    b.Append(s[i]);
                }
            }
            return b.ToString();
        }

        /// <summary>
        /// The name of a resource id of the given kind ("layout", "id", "string" ...), or null.
        /// </summary>
        public static string Name(string kind, int value)
        {
            lock (sync)
                return names.TryGetValue(kind, out var byValue) && byValue.TryGetValue(value, out string name) ? name : null;
        }

        /// <summary>
        /// The id name of a view id, or null.
        /// </summary>
        public static string IdName(int id)
        {
            return Name("id", id);
        }

        /// <summary>
        /// The value of a named resource; an id the Resource class lacks ("@+id/x" new in a
        /// layout, or a value only Resources/values defines, as aapt numbers it) gets a fresh one.
        /// </summary>
        public static int Id(string kind, string name)
        {
            lock (sync)
            {
                if (ids.TryGetValue(kind, out var byName))
                {
                    if (byName.TryGetValue(name, out int value))
                        return value;
                    foreach (var pair in byName)
                    {
                        // When the exact name is missing, a name differing only in case matches,
                        // where Android resource names are case-sensitive.
                        if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
                            return pair.Value;
                    }
                }
                if (kind != "id" && !values.ContainsKey(kind + "/" + name))
                    return 0;
                int id = nextId++;
                Add(kind, name, id);
                return id;
            }
        }

        /// <summary>
        /// The value of a resource reference such as "@string/x", "@color/y", "@+id/z"; 0 if it is none.
        /// </summary>
        public static int Reference(string value)
        {
            if (value == null || !value.StartsWith("@") || value.StartsWith("@android:"))
                return 0;
            string body = value.TrimStart('@', '+');
            int slash = body.IndexOf('/');
            if (slash < 0)
                return 0;
            return Id(body.Substring(0, slash), body.Substring(slash + 1));
        }

        static string Value(string kind, int id)
        {
            string name = Name(kind, id);
            if (name == null)
                throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            lock (sync)
            {
                if (values.TryGetValue(kind + "/" + name, out string value))
                    return value;
            }
            throw new Resources.NotFoundException(kind + "/" + name);
        }

        public static string GetString(int id)
        {
            string kind = Name("string", id) != null ? "string" : Name("color", id) != null ? "color" : "string";
            if (kind == "color")
                return "#" + ((uint)GetColor(id)).ToString("x8");
            return ResolveText(Value("string", id));
        }

        public static string[] GetStringArray(int id)
        {
            string name = Name("array", id);
            lock (sync)
            {
                if (name != null && arrays.TryGetValue("array/" + name, out string[] items))
                    return items.Select(ResolveText).ToArray();
            }
            throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        public static int GetColor(int id)
        {
            return ParseColor(Value("color", id));
        }

        public static float GetDimension(int id, float density)
        {
            return ParseDimension(Value("dimen", id), density);
        }

        /// <summary>
        /// Text of a layout or value attribute: "@string/x" is looked up, anything else is literal.
        /// </summary>
        public static string ResolveText(string value)
        {
            if (value != null && value.StartsWith("@string/"))
                return GetString(Reference(value));
            return value;
        }

        /// <summary>
        /// A colour literal (#RGB, #ARGB, #RRGGBB, #AARRGGBB) or a reference to a colour resource.
        /// </summary>
        public static int ParseColor(string value)
        {
            if (value.StartsWith("@color/"))
                return GetColor(Reference(value));
            if (value.StartsWith("@android:color/"))
            {
                switch (value.Substring(15))
                {
                    case "white": return unchecked((int)0xffffffff);
                    case "black": return unchecked((int)0xff000000);
                    case "transparent": return 0;
                    // Every other system colour name gives this grey, where Android has a distinct
                    // value for each.
                    default: return unchecked((int)0xff808080);
                }
            }
            string hex = value.TrimStart('#');
            if (hex.Length == 3 || hex.Length == 4)
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            if (hex.Length == 6)
                hex = "ff" + hex;
            return unchecked((int)uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }

        public static float ParseDimension(string value, float density)
        {
            if (value.StartsWith("@dimen/"))
            {
                string name = value.Substring(7);
                lock (sync)
                    value = values.TryGetValue("dimen/" + name, out string v) ? v : "0";
            }
            string number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            float n = number.Length == 0 ? 0 : float.Parse(number, CultureInfo.InvariantCulture);
            string unit = value.Substring(number.Length);
            // Every unit other than px, including sp, pt, in and mm, is multiplied by the one
            // density, where Android scales sp by the font scale and pt, in and mm by the screen's
            // dpi.
            return unit == "px" ? n : n * density;
        }

        /// <summary>
        /// The parsed layout XML of a Resource.Layout id.
        /// </summary>
        public static XDocument Layout(int id)
        {
            string name = Name("layout", id);
            if (name == null)
                throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            return Layout(name);
        }

        public static XDocument Layout(string name)
        {
            lock (sync)
            {
                if (layouts.TryGetValue(name, out XDocument doc))
                    return doc;
                string dir = Path.Combine(ResourcesDir ?? "Resources", "layout");
                string file = Directory.Exists(dir)
                    ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
                    : null;
                if (file == null)
                    throw new Resources.NotFoundException("layout/" + name + " (no file in " + dir + ")");
                doc = XDocument.Load(file);
                layouts[name] = doc;
                return doc;
            }
        }
    }
}
