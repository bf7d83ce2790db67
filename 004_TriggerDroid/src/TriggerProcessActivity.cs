using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// How the Trigger process works.
    /// </summary>
    [Activity(Label = "TriggerProcessActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TriggerProcessActivity : AppCompatActivity
    {
    }
}
