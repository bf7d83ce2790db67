// Stand-in for Mono.Android's Android.Webkit: a WebView keeps the URL (or HTML) it was asked to
// load and tells its WebViewClient the page finished (nothing is fetched or rendered); the MIME
// type map knows the common extensions.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Webkit
{
    public class WebView : FrameLayout
    {
        WebViewClient client = new WebViewClient();

        public WebView(Context context)
            : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public string Url { get; private set; }

        internal string Html { get; private set; }

        public WebSettings Settings { get; } = new WebSettings();

        public void SetWebViewClient(WebViewClient client)
        {
            this.client = client ?? new WebViewClient();
        }

        public void LoadUrl(string url)
        {
            Url = url;
            Html = null;
            WebViewClient c = client;
            new Handler().Post(() => c.OnPageFinished(this, url));
        }

        public void LoadData(string data, string mimeType, string encoding)
        {
            LoadDataWithBaseURL(null, data, mimeType, encoding, null);
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Url = baseUrl ?? "about:blank";
            Html = data;
            WebViewClient c = client;
            string url = Url;
            new Handler().Post(() => c.OnPageFinished(this, url));
        }
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return false;
        }
    }

    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
    }

    public class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// Only these extensions are known here, so any other extension or MIME type gives null,
        /// whereas Android's map covers many more.
        /// </summary>
        static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["pdf"] = "application/pdf",
            ["doc"] = "application/msword",
            ["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            ["xls"] = "application/vnd.ms-excel",
            ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            ["ppt"] = "application/vnd.ms-powerpoint",
            ["pptx"] = "application/vnd.openxmlformats-officedocument.presentationml.presentation",
            ["txt"] = "text/plain",
            ["csv"] = "text/csv",
            ["html"] = "text/html",
            ["htm"] = "text/html",
            ["png"] = "image/png",
            ["jpg"] = "image/jpeg",
            ["jpeg"] = "image/jpeg",
            ["gif"] = "image/gif",
            ["zip"] = "application/zip",
            ["mp4"] = "video/mp4",
            ["mp3"] = "audio/mpeg",
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public string GetExtensionFromMimeType(string mimeType)
        {
            return mimeType == null ? null : types.FirstOrDefault(p => p.Value == mimeType.ToLowerInvariant()).Key;
        }

        public string GetMimeTypeFromExtension(string extension)
        {
            return extension != null && types.TryGetValue(extension, out string type) ? type : null;
        }

        public static string GetFileExtensionFromUrl(string url)
        {
            string path = url ?? "";
            int q = path.IndexOfAny(new[] { '?', '#' });
            if (q >= 0)
                path = path.Substring(0, q);
            int slash = path.LastIndexOf('/');
            // Any file name is accepted here, while Android's version returns an empty string when
            // the name holds characters outside a small allowed set, such as a space.
            string name = path.Substring(slash + 1);
            int dot = name.LastIndexOf('.');
            return dot < 0 ? "" : name.Substring(dot + 1);
        }
    }
}
