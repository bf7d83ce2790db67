using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// What is new in the app.
    /// </summary>
    [Activity(Label = "NewFeaturesActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class NewFeaturesActivity : AppCompatActivity
    {
    }
}
