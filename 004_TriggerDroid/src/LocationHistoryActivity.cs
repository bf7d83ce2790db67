using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Work locations one employee reported.
    /// </summary>
    [Activity(Label = "LocationHistoryActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LocationHistoryActivity : AppCompatActivity
    {
    }
}
