// Stand-in for Mono.Android's Android.Content.ContentResolver: queries against the content
// providers the apps reach. Contacts (content://com.android.contacts/...) and SMS
// (content://sms/...) answer from the rows the host gave (ActivityThread.Contacts / .Sms);
// file:// URIs answer their name and size and open the file; MediaStore inserts create files
// in the app's data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Database;
using Android.OS;
using Uri = Android.Net.Uri;

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        public const string SchemeContent = "content";
        public const string SchemeFile = "file";

        internal ContentResolver(Context context)
        {
        }

        /// <summary>
        /// The provider rows a URI names (and the single row when it ends in an _id), or null
        /// when no provider serves it.
        /// </summary>
        static List<Dictionary<string, string>> Table(Uri uri, out string id)
        {
            id = null;
            if (uri.Scheme != SchemeContent)
                return null;
            List<Dictionary<string, string>> table = uri.Authority == "sms" ? ActivityThread.Sms
                : uri.Authority == "com.android.contacts" ? ActivityThread.Contacts : null;
            string last = uri.LastPathSegment;
            if (table != null && last != null && last.All(char.IsDigit))
                id = last;
            return table;
        }

        public ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            if (uri.Scheme == SchemeFile)
            {
                var file = new FileInfo(uri.Path);
                if (!file.Exists)
                    return null;
                var row = new Dictionary<string, string>
                {
                    [Android.Provider.OpenableColumns.DisplayName] = file.Name,
                    [Android.Provider.OpenableColumns.Size] = file.Length.ToString(CultureInfo.InvariantCulture),
                };
                return new MatrixCursor(new[] { row }, projection);
            }
            List<Dictionary<string, string>> table = Table(uri, out string id);
            if (table == null)
                return null;
            List<Dictionary<string, string>> rows;
            lock (table)
                rows = table.Where(r => id == null || (r.TryGetValue("_id", out string v) && v == id)).ToList();
            if (uri.Authority == "sms" && uri.PathSegments.FirstOrDefault() is string box && box != id)
                rows = rows.Where(r => !r.TryGetValue("type", out string t) || t == SmsType(box)).ToList();
            rows = rows.Where(r => Matches(r, selection, selectionArgs)).ToList();
            rows = Sort(rows, sortOrder);
            return new MatrixCursor(rows, projection);
        }

        static string SmsType(string box)
        {
            switch (box)
            {
                case "inbox": return "1";
                case "sent": return "2";
                case "draft": return "3";
                default: return null;
            }
        }

        /// <summary>
        /// A where clause of "column = ?" / "column LIKE ?" terms joined by AND.
        /// </summary>
        static bool Matches(Dictionary<string, string> row, string selection, string[] args)
        {
            if (string.IsNullOrWhiteSpace(selection))
                return true;
            int arg = 0;
            foreach (string term in Regex.Split(selection, @"\s+AND\s+", RegexOptions.IgnoreCase))
            {
                // Only "column = value" and "column LIKE value" terms joined by AND are
                // understood, with an optional pair of parentheses around each term. Android hands
                // the whole selection to the provider, usually as an SQLite WHERE clause, but here
                // any other clause throws ArgumentException. For example, "address = ? AND body
                // LIKE ?" with args { "5", "%hi%" } keeps rows whose address is "5" and whose body
                // contains "hi" in any case.
                Match m = Regex.Match(term.Trim(), @"^\(?\s*(\w+)\s*(=|LIKE)\s*(\?|'[^']*')\s*\)?$", RegexOptions.IgnoreCase);
                if (!m.Success)
                    throw new ArgumentException("unsupported selection: " + selection);
                string value = m.Groups[3].Value == "?" ? args[arg++] : m.Groups[3].Value.Trim('\'');
                row.TryGetValue(m.Groups[1].Value, out string actual);
                if (m.Groups[2].Value == "=")
                {
                    if (actual != value)
                        return false;
                }
                else
                {
                    string pattern = "^" + Regex.Escape(value).Replace("%", ".*").Replace("_", ".") + "$";
                    if (actual == null || !Regex.IsMatch(actual, pattern, RegexOptions.IgnoreCase))
                        return false;
                }
            }
            return true;
        }

        static List<Dictionary<string, string>> Sort(List<Dictionary<string, string>> rows, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortOrder))
                return rows;
            string[] parts = sortOrder.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string column = parts[0];
            bool desc = parts.Length > 1 && parts[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
            Func<Dictionary<string, string>, string> key = r => r.TryGetValue(column, out string v) ? v : null;
            bool numeric = rows.All(r => key(r) == null || long.TryParse(key(r), out _));
            IOrderedEnumerable<Dictionary<string, string>> sorted = numeric
                ? (desc ? rows.OrderByDescending(r => long.TryParse(key(r), out long n) ? n : 0) : rows.OrderBy(r => long.TryParse(key(r), out long n) ? n : 0))
                : (desc ? rows.OrderByDescending(key, StringComparer.Ordinal) : rows.OrderBy(key, StringComparer.Ordinal));
            return sorted.ToList();
        }

        public Uri Insert(Uri url, ContentValues values)
        {
            if (url.ToString().StartsWith("content://media/"))
            {
                string dir = Path.Combine(ActivityThread.DataDir, "external", values.GetAsString(Android.Provider.MediaStore.IMediaColumns.RelativePath) ?? "");
                Directory.CreateDirectory(dir);
                string path = Path.Combine(dir, values.GetAsString(Android.Provider.MediaStore.IMediaColumns.DisplayName) ?? Guid.NewGuid().ToString("N"));
                File.WriteAllBytes(path, new byte[0]);
                return Uri.Parse("file://" + path);
            }
            List<Dictionary<string, string>> table = Table(url, out _);
            if (table == null)
                return null;
            lock (table)
            {
                var row = values.ToRow();
                string id = (table.Select(r => r.TryGetValue("_id", out string v) && long.TryParse(v, out long n) ? n : 0).DefaultIfEmpty(0).Max() + 1).ToString(CultureInfo.InvariantCulture);
                row["_id"] = id;
                table.Add(row);
                return Uri.WithAppendedPath(url, id);
            }
        }

        public int Update(Uri uri, ContentValues values, string where, string[] selectionArgs)
        {
            List<Dictionary<string, string>> table = Table(uri, out string id);
            if (table == null)
                return 0;
            lock (table)
            {
                var rows = table.Where(r => (id == null || (r.TryGetValue("_id", out string v) && v == id)) && Matches(r, where, selectionArgs)).ToList();
                foreach (var r in rows)
                {
                    foreach (var pair in values.ToRow())
                        r[pair.Key] = pair.Value;
                }
                return rows.Count;
            }
        }

        public int Delete(Uri url, string where, string[] selectionArgs)
        {
            if (url.Scheme == SchemeFile)
            {
                if (!File.Exists(url.Path))
                    return 0;
                File.Delete(url.Path);
                return 1;
            }
            List<Dictionary<string, string>> table = Table(url, out string id);
            if (table == null)
                return 0;
            lock (table)
                return table.RemoveAll(r => (id == null || (r.TryGetValue("_id", out string v) && v == id)) && Matches(r, where, selectionArgs));
        }

        public Stream OpenInputStream(Uri uri)
        {
            if (uri.Scheme == SchemeFile)
                return File.OpenRead(uri.Path);
            throw new FileNotFoundException("No content provider: " + uri);
        }

        public ParcelFileDescriptor OpenFileDescriptor(Uri uri, string mode)
        {
            if (uri.Scheme != SchemeFile)
                throw new FileNotFoundException("No content provider: " + uri);
            return new ParcelFileDescriptor(uri.Path);
        }

        public string GetType(Uri url)
        {
            if (url.Scheme == SchemeFile)
                return Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(Path.GetExtension(url.Path).TrimStart('.'));
            return url.Authority == "com.android.contacts" ? Android.Provider.ContactsContract.CommonDataKinds.Phone.ContentItemType : null;
        }
    }

    public class ContentValues : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Clear() => values.Clear();

        public void Put(string key, string value) => values[key] = value;

        public string GetAsString(string key) => values.TryGetValue(key, out object v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : null;

        internal Dictionary<string, string> ToRow()
        {
            return values.ToDictionary(p => p.Key, p => p.Value is bool b ? (b ? "1" : "0") : Convert.ToString(p.Value, CultureInfo.InvariantCulture));
        }
    }
}

namespace Android.OS
{
    /// <summary>
    /// An open file of a content URI (file:// here). It has no Java file descriptor.
    /// </summary>
    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(string path)
        {
            Path = path;
        }

        internal string Path { get; }

        /// <summary>
        /// Android returns the open file's descriptor here, but this stub always throws
        /// NotSupportedException, and its Close does nothing.
        /// </summary>
        public Java.IO.FileDescriptor FileDescriptor => throw new NotSupportedException("no Java file descriptors for " + Path);

        public void Close()
        {
        }
    }
}
