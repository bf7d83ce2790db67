using Android.OS;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// The pages of the menu and the about screen (KnowledgeCenterActivity, NewFeaturesActivity,
    /// ResourcesInSpanishActivity, TriggerProcessActivity), shown in a web view; the loader stays
    /// until CustomWebViewClient sees the page finish. Each screen names its title and address.
    /// </summary>
    public abstract class WebPageActivity : BaseActivity
    {
        readonly string _title, _url;

        protected WebPageActivity(string title, string url)
        {
            _title = title;
            _url = url;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_webview);
            SetSupportActionBar(FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.mToolbar));
            FindViewById<TextView>(Resource.Id.mTextViewToolbar).Text = _title;
            FindViewById<ImageView>(Resource.Id.mImageViewToolbarLeftSide).Click += (s, e) => OnBackPressed();

            var webView = FindViewById<WebView>(Resource.Id.webView);
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(new CustomWebViewClient());
            Progress.Show(this);
            webView.LoadUrl(_url);
        }
    }
}
