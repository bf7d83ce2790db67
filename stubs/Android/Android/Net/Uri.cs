// Stand-in for Mono.Android's Android.Net.Uri: an immutable URI reference (content://, file://,
// http(s)://, mailto: ...).
using System.Collections.Generic;
using System.Linq;

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string value;

        Uri(string value)
        {
            this.value = value;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public static Uri WithAppendedPath(Uri baseUri, string pathSegment)
        {
            return new Uri(baseUri.value.TrimEnd('/') + "/" + pathSegment);
        }

        public string Scheme
        {
            get
            {
                // Any colon counts, even one after a slash; Android takes a scheme only from a
                // colon before any '/', '?' or '#'.
                int colon = value.IndexOf(':');
                return colon > 0 ? value.Substring(0, colon) : null;
            }
        }

        string Rest => Scheme == null ? value : value.Substring(Scheme.Length + 1);

        public string Authority
        {
            get
            {
                string rest = Rest;
                if (!rest.StartsWith("//"))
                    return null;
                rest = rest.Substring(2);
                int end = rest.IndexOfAny(new[] { '/', '?', '#' });
                return end < 0 ? rest : rest.Substring(0, end);
            }
        }

        /// <summary>
        /// The path comes back as written, while Android's getPath, and its path segments, decode
        /// percent escapes such as %20.
        /// </summary>
        public string Path
        {
            get
            {
                string rest = Rest;
                if (rest.StartsWith("//"))
                    rest = rest.Substring(2 + (Authority ?? "").Length);
                int end = rest.IndexOfAny(new[] { '?', '#' });
                return end < 0 ? rest : rest.Substring(0, end);
            }
        }

        public IList<string> PathSegments => (Path ?? "").Split('/').Where(s => s.Length > 0).ToList();

        public string LastPathSegment => PathSegments.LastOrDefault();

        public Uri NormalizeScheme()
        {
            string scheme = Scheme;
            return scheme == null || scheme == scheme.ToLowerInvariant() ? this : new Uri(scheme.ToLowerInvariant() + value.Substring(scheme.Length));
        }

        public override string ToString()
        {
            return value;
        }

        public override bool Equals(object obj)
        {
            return obj is Uri other && other.value == value;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }
    }
}
