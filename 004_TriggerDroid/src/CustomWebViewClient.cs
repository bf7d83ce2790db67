/*
 * Keeps link navigation inside the WebView it is attached to, and calls Progress.Dismiss when a
 * page finishes loading.
 */
using Android.Webkit;

namespace Trigger.Droid
{
    public class CustomWebViewClient : WebViewClient
    {
        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            Progress.Dismiss();
        }
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            view.LoadUrl(request.Url.ToString());
            return false;
        }
    }
}
