/*
 * Shows a portrait-only "about" screen: a toolbar with a back arrow, a fixed HTML description
 * rendered into a text view, and a button that opens the assessment process screen. OnCreate loads
 * the layout, then configures the toolbar, then wires the click handlers, and finally parses the
 * HTML and puts it into the text view. The back-arrow field is the only state shared between
 * methods. It is set during toolbar setup and read when the handlers are attached.
 */
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Java.Lang;
using Google.Android.Material.Button;
using Android.Content;

namespace Trigger.Droid
{
    /// <summary>
    /// The screen is locked to portrait and is not an app entry point, so it is reached only
    /// through an Intent from another activity.
    /// </summary>
    [Activity(Label = "AboutUsActivity",Theme = "@style/MyTheme", MainLauncher = false, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]

    public class AboutUsActivity : BaseActivity
    {
        /// <summary>
        /// Stays null until UIReferenceToolBar runs; UIClickEvents dereferences it, so it must be
        /// assigned first.
        /// </summary>
        private ImageView _backArrowImageView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be inflated before any FindViewById call below, or those lookups
            // return null.
            SetContentView(Resource.Layout.activity_about);
            UIReferenceToolBar();
            // Runs after UIReferenceToolBar because it attaches a handler to _backArrowImageView.
            // Reversing the two calls would throw a NullReferenceException.
            UIClickEvents();
            ISpanned _aboutContent;
            // On API 24 and above, the overload taking a flags argument is used, with ModeLegacy
            // keeping the older parsing behaviour. Earlier versions only have the single-argument
            // overload.
            if (Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
            {
                _aboutContent = Html.FromHtml(@"<html><body>
 <p>Belratix is a best in breed HR technology solution that specializes in performance management and development. Belratix was founded to provide an <b>effective</b> and <b>efficient</b> way to manage performance and development while improving employee engagement. Belratix utilizes data science and artificial intelligence to recognize employee patterns, predict employee outcomes, and better guide management responses.</p>
 <p>Belratix improves management effectiveness using data driven insights gathered and pushed from the App. Our App provides talent evaluation and development that’s efficient and effective with the power to transform workplace performance and engagement – regardless of where the employee is working either in office, remote or both.</p> 
 <p>Belratix provides a modern approach to PM that takes into account that the nature of work has changed where goals tend to be more agile and most companies are aspiring to shift to a more frequent goal setting and feedback model.</p> </body></html>", FromHtmlOptions.ModeLegacy);
            }
            else
            {
                _aboutContent = Html.FromHtml(@"<html><body>
 <p>Belratix is a best in breed HR technology solution that specializes in performance management and development. Belratix was founded to provide an <b>effective</b> and <b>efficient</b> way to manage performance and development while improving employee engagement. Belratix utilizes data science and artificial intelligence to recognize employee patterns, predict employee outcomes, and better guide management responses.</p>
 <p>Belratix improves management effectiveness using data driven insights gathered and pushed from the App. Our App provides talent evaluation and development that’s efficient and effective with the power to transform workplace performance and engagement – regardless of where the employee is working either in office, remote or both.</p> 
 <p>Belratix provides a modern approach to PM that takes into account that the nature of work has changed where goals tend to be more agile and most companies are aspiring to shift to a more frequent goal setting and feedback model.</p> </body></html>");
            }
            // The Spannable buffer type keeps the bold spans produced from the <b> tags.
            FindViewById<TextView>(Resource.Id.tvAboutContent).SetText(_aboutContent, TextView.BufferType.Spannable);
        }

        /// <summary>
        /// method to init toolbar
        /// </summary>
        private void UIReferenceToolBar()
        {
            //Toolbar Initialization
            var toolBarAbout = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbarAbout);
            // Makes this toolbar act as the activity's action bar.
            SetSupportActionBar(toolBarAbout);

            var toolBarLayout = FindViewById<RelativeLayout>(Resource.Id.toolBarLayout);
            // The toolbar is recoloured in code, white background with black title text, so this
            // screen does not depend on colours set in the layout.
            toolBarLayout.SetBackgroundColor(Colors.GetColor(this, Resource.Color.colorWhite));
            var tvToolBarText = FindViewById<TextView>(Resource.Id.tvTriggerAssessment);
            tvToolBarText.SetTextColor(Colors.GetColor(this, Resource.Color.colorBlack));
            // The title is set here and replaces whatever text the layout gives this view.
            tvToolBarText.Text = "About Belratix";

            _backArrowImageView = FindViewById<ImageView>(Resource.Id.ivLeft);
        }

        /// <summary>
        /// method to init click events
        /// </summary>
        private void UIClickEvents()
        {
            _backArrowImageView.Click += (s, e) =>
            {

                // Tapping the arrow behaves like the system back button and normally closes this
                // screen.
                OnBackPressed();
            };
            // Although the id is btnLogin, this button opens the assessment process screen.
            var processButton = FindViewById<MaterialButton>(Resource.Id.btnLogin);
            processButton.Click += (s, e) => {
                // This screen is not finished, so pressing back on the process screen returns
                // here.
                StartActivity(new Intent(this, typeof(TriggerProcessActivity)));
            };
        }
    }
}
