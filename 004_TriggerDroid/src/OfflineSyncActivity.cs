using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Sparks and evaluations saved offline (OfflineSyncFragment).
    /// </summary>
    [Activity(Label = "OfflineSyncActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class OfflineSyncActivity : AppCompatActivity
    {
    }
}
