using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// How the Trigger process works (the app tips pages), shown in a web view from
    /// ApiConstant.TipsUrl; the loader stays until CustomWebViewClient sees the page finish.
    /// </summary>
    [Activity(Label = nameof(TriggerProcessActivity), MainLauncher = (false), Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TriggerProcessActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_webview);
            SetSupportActionBar(FindViewById<Toolbar>(Resource.Id.mToolbar));
            FindViewById<TextView>(Resource.Id.mTextViewToolbar).Text = "Trigger Process";
            FindViewById<ImageView>(Resource.Id.mImageViewToolbarLeftSide).Click += (s, e) => OnBackPressed();

            var webView = FindViewById<WebView>(Resource.Id.webView);
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(new CustomWebViewClient());
            Progress.Show(this);
            webView.LoadUrl(ApiConstant.TipsUrl);
        }
    }
}
